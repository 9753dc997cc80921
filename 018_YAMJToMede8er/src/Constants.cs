namespace YAMJ_To_Mede8er
{
    class Constants
    {
        /// <summary>
        /// File names looked up inside the skin folder.
        /// </summary>
        public const string DetailXslFile = "detail.xsl";
        public const string SkinPropertiesFile = "skin.properties";
    }
}
