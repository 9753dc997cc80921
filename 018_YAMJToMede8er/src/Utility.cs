using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using YAMJ_To_Mede8er.Properties;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web;
using System.Drawing.Imaging;
using System.Collections;

namespace YAMJ_To_Mede8er
{
    class Utility
    {
        /// <summary>
        /// Combines relative path with absolute path making sure there aren't multiple path separators between them.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string BuildPath(string folderPath, string fileName)
        {
            // An empty folderPath throws here, since Substring gets a start of -1. Only a
            // backslash counts as a trailing separator, so "C:\jukebox" and "C:\jukebox\" both
            // give "C:\jukebox\poster.jpg".
            return string.Format("{0}{1}{2}", folderPath,
                folderPath.Substring(folderPath.Length - 1) != "\\" ? "\\" : "", fileName);
        }

        /// <summary>
        /// Saves an Image packing with the specified encoding level (0-100)
        /// </summary>
        /// <param name="image">Image to save</param>
        /// <param name="fileName">file to save jpeg to</param>
        /// <param name="quality">level of image detail on a scale of 0 - 100</param>
        /// <returns></returns>
        public static void SaveImageToJpeg(Image image, String fileName, int quality)
        {
            SaveImageToJpeg(image, fileName, quality, false);            
        }

        /// <summary>
        /// Saves an Image packing with the specified encoding level (0-100)
        /// </summary>
        /// <param name="image">Image to save</param>
        /// <param name="fileName">file to save jpeg to</param>
        /// <param name="quality">level of image detail on a scale of 0 - 100</param>
        /// <param name="dispose">automatically dispose the image if we don't need it</param>
        /// <returns></returns>
        public static void SaveImageToJpeg(Image image, String fileName, int quality, bool dispose)
        {
            System.Drawing.Imaging.Encoder encoder1 = System.Drawing.Imaging.Encoder.Quality;

            EncoderParameters paramsi = new EncoderParameters(1);
            // The quality parameter must be an Int64 value for the Quality encoder, hence the cast
            // from int.
            paramsi.Param[0] = new EncoderParameter(encoder1, (long)quality);
            // The encoder is chosen by the file extension, so a ".png" name yields PNG output even
            // though the method name says JPEG.
            ImageCodecInfo jgpEncoder = GetEncoderInfoForFileName(fileName);
            if (jgpEncoder != null)
            {
                try
                {
                    Logger.WriteLine("Saving image - " + fileName);
                    // FileMode.Create truncates any existing file, so a failed save can leave an
                    // empty or partial file behind.
                    using (FileStream imageStream = new FileStream(fileName, FileMode.Create))
                    {
                        image.Save(imageStream, jgpEncoder, paramsi);
                        imageStream.Flush();
                    }                    
                }
                catch(Exception ex)
                {
                    // Failures are logged and swallowed; callers get no signal that the file was
                    // not written.
                    Logger.WriteLine("*** Error saving image *** - " + ex.Message);
                }
            }
            else
            {
                Logger.WriteLine("*** Couldn't get image encoder for file - " + fileName);
            }

            // Disposal happens whether or not the save succeeded, so the caller must not use the
            // image afterwards when dispose is true.
            if (dispose && image != null)
            {
                image.Dispose();
                // This clears only the local copy of the reference; the caller's variable still
                // points at the disposed image.
                image = null;
            }
        }

        /// <summary>
        /// Gets the encoder information for a particular mimeType (example: e.g. "image/jpeg" or  "image/gif")
        /// </summary>
        /// <param name="mimeType"></param>
        /// <returns></returns>
        public static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                {
                    return encoders[j];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the Encoders for specific files which has specific extensions, not mimeTypes
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static ImageCodecInfo GetEncoderInfoForFileName(string fileName)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            string ext = Path.GetExtension(fileName);
            for (j = 0; j < encoders.Length; ++j)
            {
                // FilenameExtension holds an upper-case list such as "*.JPG;*.JPEG;*.JPE;*.JFIF",
                // so the extension is upper-cased before a substring match. A file with no
                // extension gives "", which matches the first encoder.
                if (encoders[j].FilenameExtension.Contains(ext.ToUpper()))
                {
                    return encoders[j];
                }
            }
            return null;
        }

        /// <summary>
        /// Get details out of the Yamj file, mainly interested in the location of poster file, and where the movie itself is located.
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public static YamjFile GetFileDetails(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                return null;
            }

            YamjFile details = new YamjFile();
            XmlNode node = null;

            node = xmlDoc.SelectSingleNode("/details/movie/title");
            if (node != null && node.FirstChild != null)
            {
                // An empty element such as <title/> leaves its value unset, here and in the reads
                // below.
                details.Title = node.FirstChild.Value;
            }

            node = xmlDoc.SelectSingleNode("/details/movie/details");
            if (node != null && node.FirstChild != null)
            {
                // The stored values are percent-encoded, so they are decoded before use as file
                // names.
                details.DetailsFile = HttpUtility.UrlDecode(node.FirstChild.Value);
            }

            node = xmlDoc.SelectSingleNode("/details/movie/posterFile");
            if (node != null && node.FirstChild != null)
            {
                details.PosterFile = HttpUtility.UrlDecode(node.FirstChild.Value);
            }

            node = xmlDoc.SelectSingleNode("/details/movie/thumbnail");
            if (node != null && node.FirstChild != null)
            {
                details.Thumbnail = HttpUtility.UrlDecode(node.FirstChild.Value);
            }
            
            node = xmlDoc.SelectSingleNode("/details/movie/detailPosterFile");
            if (node != null && node.FirstChild != null)
            {
                details.DetailPosterFile = HttpUtility.UrlDecode(node.FirstChild.Value);
            }

            node = xmlDoc.SelectSingleNode("/details/movie/files");
            if (node != null)
            {
                // Only the first child of files is read, so only the first video location of a
                // movie is used.
                node = node.FirstChild;
                if (node != null)
                {
                    node = node.SelectSingleNode("fileURL");
                    if (node != null)
                    {
                        // fileURL must be an absolute URI; a relative value makes the Uri
                        // constructor throw, which aborts the whole read.
                        Uri tmpUri = new Uri(node.FirstChild.Value);
                        details.MovieFileName = Path.GetFileName(tmpUri.LocalPath);
                        details.MovieFolder = Path.GetDirectoryName(tmpUri.LocalPath);
                    }
                }
            }
            return details;
        }

        /// <summary>
        /// Loop through xml files in folder, yield return all details of each one.
        /// </summary>
        /// <param name="jukeboxFolder"></param>
        /// <returns></returns>
        public static IEnumerable<YamjFile> GetXmlFiles(string jukeboxFolder)
        {
            // Every file is loaded before the first item is yielded, so a malformed XML file
            // throws before any result is returned.
            ArrayList tmpList = new ArrayList();

            // Get a list of the XML details for all the movies.
            foreach (string d in Directory.GetFiles(jukeboxFolder, "*.xml"))
            {
                string dpath = Path.GetFullPath(d);

                XmlDocument tmpXmlDoc = new XmlDocument();
                // Clearing the resolver stops Load from fetching external DTDs or entities.
                tmpXmlDoc.XmlResolver = null;
                tmpXmlDoc.Load(dpath);

                XmlNode node = tmpXmlDoc.SelectSingleNode("/details");
                if (node != null)
                {   // If it has the root node of details it's a Yamj file                                        
                    YamjFile details = GetFileDetails(tmpXmlDoc);
                    if (details != null)
                    {
                        details.XmlFilePath = dpath;
                        tmpList.Add(details);
                    }
                }
            }

            foreach (YamjFile yamjFile in tmpList)
            {
                yield return yamjFile;
            }
        }

        /// <summary>
        /// Reads a property file into a name value collection, returns it
        /// </summary>
        /// <param name="propertiesPath"></param>
        /// <returns></returns>
        public static NameValueCollection ReadSkinProperties(string propertiesPath)
        {
            NameValueCollection output = new NameValueCollection();
            if (File.Exists(propertiesPath))
            {
                using (StreamReader sr = new StreamReader(propertiesPath))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Blank lines and lines starting with '#' are comments in the properties
                        // format.
                        if (line.Length != 0 && line[0] != '#')
                        {
                            // Splitting at most into two keeps any '=' that appears inside the
                            // value.
                            String[] tokens = line.Split(new char[] { '=' }, 2);
                            if (tokens.Length < 2)
                            {
                                continue;
                            }
                            // Add appends rather than replaces, so a repeated key ends up with its
                            // values joined by commas.
                            output.Add(tokens[0], tokens[1]);
                        }
                    }
                }
            }
            return output;
        }
        /// <summary>
        /// Convert relative references to file in the html file relative to the folderPath,
        /// building an absolute URI.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="html"></param>
        public static void FixupPaths(string path, ref StringBuilder html)
        {
            // The trailing slash makes the path a folder URI, so AbsoluteUri ends in '/' and can
            // be prefixed directly to relative links.
            Uri tmpUri = new Uri(path + "/");

            // Fix links to the css folder
            html.Replace(@"<link rel=""StyleSheet"" type=""text/css"" href=""", @"<link rel=""StyleSheet"" type=""text/css"" href=""" + tmpUri.AbsoluteUri);
            
            // Fix url of img links
            html.Replace(@"src=""", @"src=""" + tmpUri.AbsoluteUri);

            // Fix url of background css image urls
            html.Replace(@"background=""", @"background=""" + tmpUri.AbsoluteUri);
        }

        /// <summary>
        /// Draw the mede8er logo over the movie poster!
        /// </summary>
        /// <param name="destImage"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param> 
        public static void WatermarkImage(Image destImage, int x, int y, int width, int height)
        {
            using (Bitmap frontImage = new Bitmap(Resources.Mede8er_logo_sm))
            {                
                using (Graphics g = Graphics.FromImage(destImage))
                {
                    // The logo is stretched to the given rectangle, drawn in place over destImage.
                    g.DrawImage(frontImage, x, y, width, height);                    
                }
            }
        }
    }
}
