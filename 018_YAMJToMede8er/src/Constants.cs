namespace YAMJ_To_Mede8er
{
    class Constants
    {
        /// <summary>
        /// File names looked up inside the skin folder.
        /// </summary>
        public const string DetailXslFile = "detail.xsl";
        public const string SkinPropertiesFile = "skin.properties";

        public static class Yamj
        {
            public static class PropertyNames
            {
                /// <summary>
                /// YAMJ property keys that are read but not shown in the property grid.
                /// </summary>
                public static readonly System.Collections.Generic.List<string> NonBrowsableProperties = new System.Collections.Generic.List<string>();
            }
        }
    }
}
