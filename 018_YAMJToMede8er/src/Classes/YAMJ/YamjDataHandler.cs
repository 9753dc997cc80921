using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Web;

namespace YAMJ_To_Mede8er.Classes.YAMJ
{
    /// <summary>
    /// Loads CompleteMovies.xml from a library folder and keeps each non-extra movie whose detail
    /// xml file exists next to it.
    /// </summary>
    public class YamjDataHandler
    {
        /// <summary>
        /// fired after all data for the YAMJ library is loaded
        /// </summary>
        public event EventHandler YamjDataRefreshed;
        /// <summary>
        /// invoke the YamjDataRefreshed event.
        /// </summary>
        private void OnYamjDataRefreshed()
        {
            // Copying to a local first means a handler removed between the null check and the call
            // cannot cause a null invocation.
            EventHandler newEvent = YamjDataRefreshed;
            if (newEvent != null)
            {
                newEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// full path to the YAMJ files
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// dataloaded from the YAMJ files
        /// </summary>
        public List<YamjFile> YamjData { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public YamjDataHandler()
        {
            Path = string.Empty;
            YamjData = new List<YamjFile>();
        }

        /// <summary>
        /// refreshes all the library data based on the YAMJ files in the path provided
        /// </summary>
        /// <param name="path"></param>
        public void RefreshData(string path)
        {
            // Cleared before the folder check, so a missing folder leaves an empty list and still
            // raises the event, while Path keeps its previous value.
            YamjData.Clear();

            if (Directory.Exists(path))
            {
                Path = path;
                LoadMoviesInfo();
            }

            OnYamjDataRefreshed();
        }

        private void LoadMoviesInfo()
        {
            string xmlPath = System.IO.Path.Combine(Path, "CompleteMovies.xml");

            if (File.Exists(xmlPath))
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xDoc.XmlResolver = null;

                xDoc.Load(xmlPath);

                // Every movies element directly under the jukebox root is handled as one movie.
                XmlNodeList movieNodes = xDoc.SelectNodes("/jukebox/movies");

                foreach (XmlNode mn in movieNodes)
                {
                    bool isExtra = false;

                    foreach (XmlAttribute attr in mn.Attributes)
                    {
                        // Name and value are matched case-insensitively; with no such attribute
                        // the movie counts as not an extra.
                        if (attr.Name.ToUpper() == "ISEXTRA")
                        {
                            isExtra = attr.Value.ToUpper() == "TRUE";
                        }
                    }

                    if (!isExtra)
                    {
                        YamjFile data = GetMovieDetails(mn);

                        if (data != null)
                        {
                            YamjData.Add(data);
                        }
                    }
                }
            }
        }

        private YamjFile GetMovieDetails(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return null;
            }
            //create the movieData object to store our movie details
            YamjFile data = new YamjFile();
            //temp XmlNode
            XmlNode nodeCheck = null;
            //Get title
            nodeCheck = xmlNode.SelectSingleNode("title");
            if (nodeCheck != null && nodeCheck.FirstChild != null)
            {
                data.Title = nodeCheck.FirstChild.Value;
            }

            //Get poster
            nodeCheck = xmlNode.SelectSingleNode("posterFile");
            if (nodeCheck != null && nodeCheck.FirstChild != null)
            {
                // Paths are stored URL-encoded, so "%20" becomes a space; UrlDecode also turns '+'
                // into a space.
                data.PosterFile = HttpUtility.UrlDecode(nodeCheck.FirstChild.Value);
            }

            //Get thumbnail
            nodeCheck = xmlNode.SelectSingleNode("thumbnail");
            if (nodeCheck != null && nodeCheck.FirstChild != null)
            {
                data.Thumbnail = HttpUtility.UrlDecode(nodeCheck.FirstChild.Value);
            }

            //Get back cover
            nodeCheck = xmlNode.SelectSingleNode("detailPosterFile");
            if (nodeCheck != null && nodeCheck.FirstChild != null)
            {
                data.DetailPosterFile = HttpUtility.UrlDecode(nodeCheck.FirstChild.Value);
            }

            //get first movie file and grab first movie file, not supporting more than one disk at this point
            nodeCheck = xmlNode.SelectSingleNode("files");
            if (nodeCheck != null)
            {
                // Only the first child of files is used, so multi-part movies keep just their
                // first part.
                nodeCheck = nodeCheck.FirstChild;

                if (nodeCheck != null)
                {
                    nodeCheck = nodeCheck.SelectSingleNode("fileURL");

                    if (nodeCheck != null)
                    {
                        Uri localFilePath = new Uri(HttpUtility.UrlDecode(nodeCheck.FirstChild.Value));
                        string movieFile = string.Empty;
                        string movieFolder = string.Empty;
                        DetermineMovieFileAndFolder(localFilePath.LocalPath, out movieFile, out movieFolder);
                        data.MovieFileName = movieFile;
                        data.MovieFolder = movieFolder;
                    }
                }
            }

            //get path of the info file

            nodeCheck = xmlNode.SelectSingleNode("baseName");
            if (nodeCheck != null)
            {
                // For example, baseName "Alien" gives Path\Alien.xml.
                data.XmlFilePath = System.IO.Path.Combine(Path, nodeCheck.FirstChild.Value) + ".xml";
            }

            // A movie without its detail file is dropped from the list.
            if (File.Exists(data.XmlFilePath))
            {
                return data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// For a file, gives its name and containing folder. For a disc folder, gives the folder's
        /// own name and the folder itself, stepping above VIDEO_TS: "D:\Movies\Alien\VIDEO_TS\"
        /// gives "Alien" and "D:\Movies\Alien".
        /// </summary>
        private void DetermineMovieFileAndFolder(string fullPath, out string movieFileName, out string movieFolder)
        {
            movieFileName = System.IO.Path.GetFileName(fullPath);
            movieFolder = System.IO.Path.GetDirectoryName(fullPath);

            //check if movie is a folder or a file
            try
            {
                FileAttributes attr = File.GetAttributes(fullPath);

                //detect whether its a directory or file
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    //remove any trailing slashs
                    if (fullPath.LastIndexOf('\\') == fullPath.Length - 1)
                    {
                        // Without this the last segment after the separator would be empty.
                        fullPath = fullPath.Substring(0, fullPath.Length - 1);
                    }

                    // Only backslash separators are recognised.
                    int seperatorIndex = fullPath.LastIndexOf('\\');

                    //test if last folder is a VIDEO_TS folder if so get one folder up
                    if ("VIDEO_TS" == fullPath.Substring(seperatorIndex + 1))
                    {
                        fullPath = fullPath.Substring(0, seperatorIndex);
                        seperatorIndex = fullPath.LastIndexOf('\\');
                    }

                    movieFileName = fullPath.Substring(seperatorIndex + 1);
                    movieFolder = fullPath;
                }
            }
            catch (Exception ex)
            {
                //if file not found exception just use the values already set
                if (!(ex is FileNotFoundException || ex is DirectoryNotFoundException))
                {
                    // Other errors propagate; a path that does not exist keeps the plain file name
                    // and folder set above.
                    throw;
                }
            }
        }
    }
}
