using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace YAMJ_To_Mede8er
{
    public partial class frmProcessing : Form
    {
        /// <summary>
        /// Shared by the worker thread and the UI thread. It is only read after the constructor
        /// sets it.
        /// </summary>
        Options _options;
        /// <summary>
        /// Titles started so far. It is only changed on the UI thread, in the ProcessingFile branch
        /// of ProgressChanged, so the label shows a 1-based index.
        /// </summary>
        int _titleCount;
        /// <summary>
        /// Total number of titles. The worker sets it before the first title is reported, and it is
        /// the divisor for the progress bar.
        /// </summary>
        int _numTitles;
        IEnumerable<YamjFile> _yamjFileList;

        /// <summary>
        /// Kind of update the worker sends. ReportProgress is always called with 0 percent, so this
        /// status carries all the meaning.
        /// </summary>
        enum ProgressStatus
        {
            ReadingXmlFiles,
            ProcessingFile,
            ProcessingFileComplete,
        }

        /// <summary>
        /// Payload passed as UserState. ProgressData holds the title for ProcessingFile and is left
        /// unset for the other statuses.
        /// </summary>
        struct ProgressMessage
        {
            public ProgressStatus Status;
            public object ProgressData;
        }

        /// <summary>
        /// Constructor for the Jukebox processing frmProssing
        /// </summary>
        /// <param name="options"></param>
        /// <param name="yamjFileList"></param>
        public frmProcessing(Options options, IEnumerable<YamjFile> yamjFileList)
        {
            InitializeComponent();
            _options = options;
            _titleCount = 0;
            _numTitles = 0;
            _yamjFileList = yamjFileList;
        }

        /// <summary>
        /// frmProcessing form shown event. Kick off the background thread to generate
        /// the image files. Not on Load: Mono raises Load while the window handle is still being
        /// created, before the form records its UI thread, so InvokeRequired said false on the
        /// worker and its first log lines went into loggingBox1 from the worker thread, racing the
        /// UI thread (the run then failed before writing its images, or the dialog was torn down).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmProcessing_Shown(object sender, EventArgs e)
        {
            lblProcessing.Text = string.Empty;
            btnClose.Text = "Cancel";
            // Removing before adding keeps a single subscription if Shown runs again. Removing a
            // handler that is not attached has no effect.
            Logger.NewLogMessage -= new Logger.NewLogMessageHandler(HandleLogMessage);
            Logger.NewLogMessage += new Logger.NewLogMessageHandler(HandleLogMessage);
            Logger.LogCleared -= new EventHandler(LogCleared);
            Logger.LogCleared += new EventHandler(LogCleared);
            // The worker starts only after the log handlers are attached, so the first lines from
            // DoWork reach the box.
            backgroundWorker1.RunWorkerAsync();
        }

        private void LogCleared(object sender, EventArgs e)
        {
            // Logger raises its events on whichever thread logs, mostly the worker. Invoke blocks
            // that thread until the UI thread has run the handler.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(LogCleared), sender, e);
                return;
            }

            loggingBox1.Clear();
        }

        private void HandleLogMessage(object sender, LoggerEventArgs e)
        {
            // Same marshalling as LogCleared: control updates must run on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Logger.NewLogMessageHandler(HandleLogMessage), sender, e);
                return;
            }

            loggingBox1.AddText(e.Message);
        }

        /// <summary>
        /// backgroundWorker1 do work event handler. Run the process jukebox in the
        /// background.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Clearing first empties the box through LogCleared before this run's lines arrive.
            Logger.Clear();
            Logger.WriteLine("Starting to process jukebox in " + _options.JukeboxFolder);
            ProcessJukebox(_options, _yamjFileList);
        }

        /// <summary>
        /// backgroundWorker1 ProgessChanged event handler. Update the GUI as the image files
        /// are created
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only the three Report methods call ReportProgress, and each passes a
            // ProgressMessage, so the cast holds.
            ProgressMessage message = (ProgressMessage)e.UserState;

            if (message.Status == ProgressStatus.ProcessingFile)
            {
                string title = message.ProgressData.ToString();
                // Pre-increment makes the first title read 1/N. The count advances when a title
                // starts, so the completion update that follows uses the same count.
                lblProcessing.Text = string.Format("Processing {0}/{1}: {2}", ++_titleCount, _numTitles, title);
            }
            else if (message.Status == ProgressStatus.ProcessingFileComplete)
            {
                // Float math, e.g. Maximum 100, 8 titles, 3 done: 100/8*3 = 37.5, shown as 37.
                // Integer 100/8 = 12 would end at 96. This only runs after a title, so _numTitles
                // is never zero here.
                progressBar1.Value = (int)((float)progressBar1.Maximum / (float)_numTitles * _titleCount);
            }
            else if (message.Status == ProgressStatus.ReadingXmlFiles)
            {
                lblProcessing.Text = "Reading YAMJ data";
                progressBar1.Value = progressBar1.Minimum;
            }
        }

        /// <summary>
        /// backgroundWorker1 RunWorkerCompleted event handler. Final cleanup before
        /// exiting.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the loop ends for any reason, including cancellation. From then on, the
            // button closes the form with OK.
            lblProcessing.Text = e.Error != null ? "Error!" : "Complete!";
            btnClose.Text = "Done";
            btnClose.Focus();
            Logger.WriteLine(e.Error != null ? "Error: " + e.Error.ToString() : "Complete!");
        }

        /// <summary>
        /// Process the xml files from YAMJ and generate the image files for the Mede8er.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="yamjFileList"></param>
        void ProcessJukebox(Options options, IEnumerable<YamjFile> yamjFileList)
        {
            // Runs on the worker thread. The transformer and the renderer are each built once and
            // reused for every title.
            Logger.WriteLine("Creating XSLT transformer");

            // Create the XSLT to use to transform the XML
            using (XmlTransformer xmlTransform = new XmlTransformer(Utility.BuildPath(options.SkinFolder, "detail.xsl")))
            {
                // Read the skin properties so we can add any XSLT parameters
                NameValueCollection skinParameters = ReadSkinProperties(Utility.BuildPath(options.SkinFolder, "skin.properties"));

                Logger.WriteLine("Settting XSLT parameters");

                // Each skin property becomes an XSLT parameter of the same name, set before any
                // file is transformed.
                foreach (string key in skinParameters.AllKeys)
                {
                    // add any custom defined XSLT parameters
                    xmlTransform.SetXslParameter(key, skinParameters[key]);
                }

                ReportXmlProgress();

                Logger.Write("Reading xml files - ");

                // Counted before the loop so the label and bar have a total. Count() walks the
                // sequence, and the loop walks it again.
                _numTitles = yamjFileList.Count();

                Logger.Write(string.Format("{0} {1} found{2}", _numTitles, (_numTitles != 1 ? "files" : "file"), Environment.NewLine));

                // Create the HTML to Image utility
                using (HtmlToImage htmlToImage = new HtmlToImage(_options.JukeboxFolder, _options.ImageWidth, _options.ImageHeight))
                {
                    // Processing all the movies/series in the jukebox
                    foreach (YamjFile file in yamjFileList)
                    {
                        // Cancellation is checked only between titles, so a title already started
                        // runs to the end.
                        if (backgroundWorker1.CancellationPending)
                        {
                            break;
                        }

                        ProcessXmlFile(options, file, xmlTransform, htmlToImage);
                    }
                }
            }
        }

        /// <summary>
        /// Read the custom key/value pairs of the skin properties
        /// </summary>
        /// <param name="propertiesPath"></param>
        /// <returns></returns>
        private NameValueCollection ReadSkinProperties(string propertiesPath)
        {
            Logger.WriteLine("Reading skin properties - " + propertiesPath);
            NameValueCollection skinProperties = Utility.ReadSkinProperties(propertiesPath);
            Logger.WriteLine(string.Format("Read {0} {1}", skinProperties.Count, (skinProperties.Count != 1 ? "properties" : "property")));
            return skinProperties;
        }

        /// <summary>
        /// Process a single YAMJ xml file. This file is for a single movie or sereis.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="yamjFile"></param>
        /// <param name="xmlTransform"></param>
        /// <param name="htmlToImage"></param>
        private void ProcessXmlFile(Options options, YamjFile yamjFile, XmlTransformer xmlTransform, HtmlToImage htmlToImage)
        {
            Logger.WriteLine("Processing title - " + yamjFile.Title);
            // Start and completion are always reported as a pair, even when the transform yields
            // nothing, so the bar still advances.
            ReportFileProgress(yamjFile);

            Logger.WriteLine("\tTransforming xml");

            // Transform the yamj xml file to an HTML document
            StringBuilder responseData = xmlTransform.ProcessXmlFile(yamjFile.XmlFilePath);

            // A null or empty transform result skips both images for this title.
            if (responseData != null)
            {
                if (responseData.Length > 0)
                {
                    // Ok, we've got some HTML. Let's transform it into an image
                    string outputFile = Utility.BuildPath(yamjFile.MovieFolder, options.ImageFileName);

                    Logger.WriteLine("\tGenerating " + options.ImageFileName);
                    GenerateImageFile(outputFile, responseData.ToString(), htmlToImage);

                    // Create our cover image
                    string coverImageFile = GetCoverImage(options, yamjFile);
                    // No cover is written when the cover type is not recognised or the chosen path
                    // is empty.
                    if (!string.IsNullOrEmpty(coverImageFile))
                    {
                        Logger.WriteLine("\tGenerating " + options.CoverImageFileName);
                        GenerateCoverImage(options.JukeboxFolder, coverImageFile, yamjFile.MovieFolder, options.CoverImageFileName);
                    }
                }
            }

            ReportFileProgressComplete();
            Logger.WriteLine("File complete");
        }

        /// <summary>
        /// Process a movie node and get file paths
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="xmlNode"></param>
        private void ProcessXmlNodeAttributes(List<XmlNode> nodeList, XmlNode xmlNode)
        {
            if (xmlNode.Attributes != null)
            {
                // Matches a TVID attribute in any letter case. Each node is added to the list at
                // most once.
                bool found = false;

                foreach (XmlAttribute attr in xmlNode.Attributes)
                {
                    if (attr.Name.ToUpper() == "TVID")
                    {
                        found = true;
                    }
                }

                if (found && !nodeList.Contains(xmlNode))
                {
                    nodeList.Add(xmlNode);
                }
            }
        }

        /// <summary>
        /// Process xml nodes for file path elements used to generate the
        /// browser command file.
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="xmlNode"></param>
        private void ProcessXmlNode(List<XmlNode> nodeList, XmlNode xmlNode)
        {
            // Process all sibling nodes
            while (xmlNode != null)
            {
                ProcessXmlNodeAttributes(nodeList, xmlNode);

                // Process all child nodes
                if (xmlNode.HasChildNodes)
                {
                    // Each child call also walks that child's later siblings, so those are visited
                    // again. The Contains check keeps the list free of duplicates.
                    foreach (XmlNode childNode in xmlNode.ChildNodes)
                    {
                        ProcessXmlNode(nodeList, childNode);
                    }
                }

                xmlNode = xmlNode.NextSibling;
            }
        }

        /// <summary>
        /// Generate the command file used by the Mede8er browser
        /// </summary>
        /// <param name="options"></param>
        /// <param name="yamjFile"></param>
        private void GenerateCommandFile(Options options, YamjFile yamjFile)
        {
            // Both the details path and the movie folder are needed; without either, no command
            // file is written.
            if (string.IsNullOrEmpty(yamjFile.DetailsFile)
                || string.IsNullOrEmpty(yamjFile.MovieFolder))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Utility.BuildPath(options.JukeboxFolder, yamjFile.DetailsFile));

            List<XmlNode> nodeList = new List<XmlNode>();

            // Select the root node
            XmlNode rootNode = xmlDoc.SelectSingleNode("/");

            // Process all xml nodes looking for the play and link elements
            ProcessXmlNode(nodeList, rootNode);

            // Create out command file
            string cmdFile = Utility.BuildPath(yamjFile.MovieFolder, "Mede8er.cmd");

            // FileMode.Create replaces an existing file. An empty node list still leaves an empty
            // file.
            using (FileStream fs = new FileStream(cmdFile, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    foreach (XmlNode xn in nodeList)
                    {
                        string tvid = string.Empty;
                        string href = string.Empty;

                        foreach (XmlAttribute xa in xn.Attributes)
                        {
                            switch (xa.Name.ToUpper())
                            {
                                case "TVID":
                                    // Upper-casing lets the PLAY case match however the source
                                    // spells it.
                                    tvid = xa.Value.ToUpper();
                                    break;

                                case "HREF":
                                    href = HttpUtility.UrlDecode(xa.Value);
                                    break;
                            }
                        }

                        switch (tvid)
                        {
                            case "PLAY":
                                Uri uri = new Uri(href);
                                href = Path.GetFileName(uri.LocalPath);
                                break;
                        }

                        // Written as "TVID href", and only when both values are present.
                        if (!string.IsNullOrEmpty(tvid) && !string.IsNullOrEmpty(href))
                        {
                            sw.WriteLine(string.Format(@"{0} {1}", tvid, href));
                        }
                    }

                    sw.Flush();
                }
            }
        }

        /// <summary>
        /// Based on the cover image type from user settings, use the proper image
        /// path from yamj xml file.
        /// </summary>
        /// <param name="options"></param>
        /// <param name="fileDetails"></param>
        /// <returns></returns>
        private string GetCoverImage(Options options, YamjFile fileDetails)
        {
            // The key must match one of these exactly, including case. Any other key returns null,
            // which skips the cover.
            switch (options.CoverImage.Key)
            {
                case "thumbnail":
                    return fileDetails.Thumbnail;
                case "posterFile":
                    return fileDetails.PosterFile;
                case "detailPosterFile":
                    return fileDetails.DetailPosterFile;
            }

            return null;
        }

        /// <summary>
        /// Report the current movie/series progress
        /// </summary>
        /// <param name="fileDetails"></param>
        private void ReportFileProgress(YamjFile fileDetails)
        {
            ProgressMessage message = new ProgressMessage();
            message.Status = ProgressStatus.ProcessingFile;
            message.ProgressData = fileDetails.Title;
            // The percentage is always 0; the bar is computed from the counts in ProgressChanged.
            backgroundWorker1.ReportProgress(0, message);
        }

        /// <summary>
        /// Report our current movie/series processing is complete
        /// </summary>
        private void ReportFileProgressComplete()
        {
            ProgressMessage message = new ProgressMessage();
            message.Status = ProgressStatus.ProcessingFileComplete;
            backgroundWorker1.ReportProgress(0, message);
        }

        /// <summary>
        /// Report the xml file parsing progress.
        /// </summary>
        private void ReportXmlProgress()
        {
            ProgressMessage message = new ProgressMessage();
            message.Status = ProgressStatus.ReadingXmlFiles;
            backgroundWorker1.ReportProgress(0, message);
        }

        /// <summary>
        /// Generate the cover image used by the Mede8er browser
        /// </summary>
        /// <param name="jukeboxFolder"></param>
        /// <param name="coverImageFile"></param>
        /// <param name="filePath"></param>
        /// <param name="coverImageFileName"></param>
        private void GenerateCoverImage(string jukeboxFolder, string coverImageFile, string filePath, string coverImageFileName)
        {
            // The cover path is relative to the jukebox folder. The output goes into the movie
            // folder.
            string coverImageFilePath = Utility.BuildPath(jukeboxFolder, coverImageFile);
            string outputFilePath = Utility.BuildPath(filePath, coverImageFileName);

            // Image.FromFile keeps the source file locked until the image is disposed.
            // Read through a stream: Mono's Image.FromFile hands the backslash path to the native
            // library, which does not map it.
            using (FileStream stream = File.OpenRead(coverImageFilePath))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
            {
                Utility.SaveImageToJpeg(image, outputFilePath, _options.ImageQuality, false);
            }
        }

        /// <summary>
        /// Generate the movie details image. This is essentially a dump of the
        /// XSLT HTML to image.
        /// </summary>
        /// <param name="imagePath"></param>
        /// <param name="html"></param>
        /// <param name="htmlToImage"></param>
        private void GenerateImageFile(string imagePath, string html, HtmlToImage htmlToImage)
        {
            // Create our image canvas
            using (Bitmap bitmap = new Bitmap(_options.ImageWidth, _options.ImageHeight))
            {
                // Create our HTML image
                using (Image image = htmlToImage.GenerateImageFromDocumentText(html))
                {
                    // If we get null, just save the blank canvas.
                    if (image != null)
                    {
                        // The watermark goes onto the rendered page before it is scaled for
                        // overscan.
                        Utility.WatermarkImage(image, _options.WatermarkX, _options.WatermarkY, _options.WatermarkWidth, _options.WatermarkHeight);

                        // Draw our image onto our canvas.
                        using (Graphics canvas = Graphics.FromImage(bitmap))
                        {
                            // Add a background to the image
                            canvas.FillRectangle(Brushes.Black, 0, 0, bitmap.Width, bitmap.Height);

                            // Calculate our image position based on our overscan calculations
                            float overscanRatio = (float)(100 - _options.OverscanAdjustment) / 100;
                            // OverscanAdjustment is a percentage of shrink. For example, 5 on a
                            // 1280x720 render gives 0.95, so 1216x684, centred at (32,18).
                            int width = (int)((float)image.Width * overscanRatio);
                            int height = (int)((float)image.Height * overscanRatio);
                            int x = (bitmap.Width - width) / 2;
                            int y = (bitmap.Height - height) / 2;

                            canvas.DrawImage(image, x, y, width, height);
                        }
                    }
                }

                // Save out jpeg
                Utility.SaveImageToJpeg(bitmap, imagePath, _options.ImageQuality);
            }
        }

        /// <summary>
        /// btnClose button click event handler. Cancel if the background
        /// worker thread is still running.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // While the worker runs, the button closes the form as Cancel and FormClosing stops
            // the worker. Once the worker is done, it closes as OK.
            if (backgroundWorker1.IsBusy)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// frmProcessing FormClosing event handler. Cancel the background thread if
        /// it is still running.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmProcessing_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing waits until the worker has stopped, so the worker makes no more updates to
            // the form's controls after it is gone.
            if (backgroundWorker1.IsBusy)
            {
                // Cancel the background worker thread and wait for it to finish
                backgroundWorker1.CancelAsync();

                while (backgroundWorker1.IsBusy)
                {
                    // Pumping messages lets the worker's pending Invoke and progress callbacks
                    // finish. Without it, a worker blocked in Invoke would never end and this loop
                    // would never exit.
                    Application.DoEvents();
                }
            }
        }

        private void frmProcessing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Logger's events are static, so they keep this form referenced and keep calling it
            // until the handlers are detached.
            Logger.NewLogMessage -= new Logger.NewLogMessageHandler(HandleLogMessage);
            Logger.LogCleared -= new EventHandler(LogCleared);
        }
    }
}
