namespace YAMJ_To_Mede8er
{
    /// <summary>
    /// Represents a single YAMJ file object which can be for a series
    /// or a movie.
    /// </summary>
    public class YamjFile
    {
        /// <summary>
        /// Plain data holder. Any property may be null: callers check DetailsFile, MovieFolder and
        /// the chosen cover path for null or empty before use.
        /// </summary>
        private string _detailsFile;
        private string _xmlFilePath;
        private string _movieFileName;
        private string _movieFolder;
        private string _title;
        private string _detailPosterFile;
        private string _thumbnail;
        private string _posterFile;

        /// <summary>
        /// Path to the xml.details file relative to the jukebox root
        /// </summary>
        public string DetailsFile
        {
            get { return _detailsFile; }
            set { _detailsFile = value; }
        }

        /// <summary>
        /// Full path to the yamj xml file
        /// </summary>
        public string XmlFilePath
        {
            get { return _xmlFilePath; }
            set { _xmlFilePath = value; }
        }

        /// <summary>
        /// Filename of the movie
        /// </summary>
        public string MovieFileName
        {
            get { return _movieFileName; }
            set { _movieFileName = value; }
        }

        /// <summary>
        /// Folder of the movie or series
        /// </summary>
        public string MovieFolder
        {
            get { return _movieFolder; }
            set { _movieFolder = value; }
        }

        /// <summary>
        /// Title of the movie or series
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Movie detail poster path relative to the jukebox root
        /// </summary>
        public string DetailPosterFile
        {
            get { return _detailPosterFile; }
            set { _detailPosterFile = value; }
        }

        /// <summary>
        /// Thumbnail path relative to the jukebox root
        /// </summary>
        public string Thumbnail
        {
            get { return _thumbnail; }
            set { _thumbnail = value; }
        }

        /// <summary>
        /// Poster path relative to the jukebox root
        /// </summary>
        public string PosterFile
        {
            get { return _posterFile; }
            set { _posterFile = value; }
        }

        public YamjFile()
        {
        }

        /// <summary>
        /// ToString function used to display the Title
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Falls back to UNKNOWN for a null or empty Title, so a list never shows a blank
            // entry.
            if (!string.IsNullOrEmpty(Title))
            {
                return Title;
            }

            return "UNKNOWN";
        }
    }
}
