using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace YAMJ_To_Mede8er.Tests
{
    public class JukeboxTests
    {
        static readonly string Skin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "skin");

        /// <summary>A jukebox folder with a details XML and a poster for each title, and one XML that is not a title.</summary>
        static string MakeJukebox(params string[] titles)
        {
            // "N" gives the Guid without hyphens.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string jukebox = Path.Combine(root, "Jukebox");
            Directory.CreateDirectory(jukebox);
            foreach (string title in titles)
            {
                string movieFolder = Path.Combine(root, "Movies", title);
                Directory.CreateDirectory(movieFolder);
                // 40×60 marks the poster, so a cover of that size later shows that it came from
                // the poster.
                using (var poster = new Bitmap(40, 60)) poster.Save(Path.Combine(jukebox, title + "_poster.png"));
                // fileURL is a file URI; the read takes the movie's folder and file name back from
                // it.
                File.WriteAllText(Path.Combine(jukebox, title + ".xml"),
                    "<details><movie><title>" + title + "</title><plot>Plot of " + title + "</plot><details>" + title + ".html</details>"
                    + "<posterFile>" + title + "_poster.png</posterFile><files><file><fileURL>" + new Uri(Path.Combine(movieFolder, title + ".avi")).AbsoluteUri
                    + "</fileURL></file></files></movie></details>");
            }
            // This XML is not a title and must not be counted: two titles give two files, and
            // adding Gamma gives 3.
            File.WriteAllText(Path.Combine(jukebox, "Categories.xml"), "<library/>");
            return jukebox;
        }

        [Fact]
        public void GetXmlFiles_ReadsEachDetailsFile()
        {
            string jukebox = MakeJukebox("Alpha", "Beta");
            var files = Utility.GetXmlFiles(jukebox).OrderBy(f => f.Title).ToList();
            Assert.Equal(new[] { "Alpha", "Beta" }, files.Select(f => f.Title));
            Assert.Equal("Alpha_poster.png", files[0].PosterFile);
            Assert.Equal("Alpha.avi", files[0].MovieFileName);
            Assert.Equal(Path.Combine(Path.GetDirectoryName(jukebox), "Movies", "Alpha"), files[0].MovieFolder);
            Assert.Equal(Path.Combine(jukebox, "Alpha.xml"), files[0].XmlFilePath);
            // Empty elements leave their values unset rather than stopping the read of the folder.
            File.WriteAllText(Path.Combine(jukebox, "Gamma.xml"), "<details><movie><title/><posterFile/><thumbnail/></movie></details>");
            Assert.Equal(3, Utility.GetXmlFiles(jukebox).Count());
        }

        /// <summary>
        /// Flattens the grid's tree, each item before its children.
        /// </summary>
        static IEnumerable<GridItem> Items(GridItem item) => new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Items));

        /// <summary>Sets a property of the grid's object from the text a user picks or types, as the grid does: through
        /// the grid item's converter, with the item as the context.</summary>
        static void Pick(PropertyGrid grid, string label, string text)
        {
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            GridItem item = Items(root).Single(i => i.Label == label);
            // Selecting the item leaves it as SelectedGridItem, which is read after the last Pick.
            grid.SelectedGridItem = item;
            // The item is passed as the context; the CoverImage converter needs it to turn "Poster
            // File" into a detail.
            item.PropertyDescriptor.SetValue(grid.SelectedObject, item.PropertyDescriptor.Converter.ConvertFromString((ITypeDescriptorContext)item, text));
            grid.Refresh();
        }

        [Fact]
        public void MainWindow_OffersTheCoverImageChoices_AndProcessWritesTheChosenCover()
        {
            string jukebox = MakeJukebox("Alpha");
            using (var main = new frmMain())
            {
                main.Show();
                var grid = main.Controls.OfType<PropertyGrid>().Single();
                // The options' finalizer would save this test's paths as the user's options.
                GC.SuppressFinalize(grid.SelectedObject);
                Pick(grid, "JukeboxFolder", jukebox);
                Pick(grid, "SkinFolder", Skin);
                Pick(grid, "CoverImageFileName", "folder.jpg");
                Pick(grid, "CoverImage", "Poster File");
                // Still the CoverImage item, selected by the last Pick.
                GridItem cover = grid.SelectedGridItem;
                Assert.Equal(new[] { "None", "Detail Poster File", "Poster File", "Thumbnail" },
                    cover.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)cover).Cast<object>().Select(d => d.ToString()));
                Assert.Equal("Poster File", cover.Value.ToString());
                // The timer starts before the click, so it is ticking while the processing dialog
                // is open.
                using (var timer = new Timer { Interval = 100 })
                {
                    // Closes the processing dialog once it is shown and done, as the user does.
                    timer.Tick += (sender, e) =>
                    {
                        foreach (var processing in Application.OpenForms.OfType<frmProcessing>().ToList())
                            if (processing.IsHandleCreated && processing.Visible && processing.Controls.Find("btnClose", true).Single().Text == "Done") processing.Close();
                    };
                    timer.Start();
                    ((Button)main.Controls.Find("btnProcess", true).Single()).PerformClick();
                }
            }
            // folder.jpg has the 40×60 size of the poster.
            using (var cover = Image.FromFile(Path.Combine(Path.GetDirectoryName(jukebox), "Movies", "Alpha", "folder.jpg")))
                Assert.Equal(new Size(40, 60), cover.Size);
        }

        [Fact]
        public void Processing_WritesAboutAndFolderImagesForEachTitle()
        {
            string jukebox = MakeJukebox("Alpha", "Beta");
            // 640×360 is the size expected for each about.jpg.
            var options = new Options { JukeboxFolder = jukebox, SkinFolder = Skin, ImageWidth = 640, ImageHeight = 360, OverscanAdjustment = 10 };
            // As with the grid's object, this keeps the test's paths out of the user's saved
            // options.
            GC.SuppressFinalize(options);
            options.CoverImage = options.YamjDetailList.Single(d => d.Key == "posterFile");
            string log = "";
            Logger.NewLogMessageHandler collect = (sender, e) => log += e.Message;
            Logger.NewLogMessage += collect;
            using (var form = new frmProcessing(options, Utility.GetXmlFiles(jukebox)))
            {
                form.Show();
                var close = form.Controls.Find("btnClose", true).Single();
                // The messages are pumped here until btnClose reads "Done", or 60 s have passed.
                for (DateTime end = DateTime.Now.AddSeconds(60); close.Text != "Done" && DateTime.Now < end;)
                    Application.DoEvents();
                Assert.Equal("Done", close.Text);
                Assert.Equal("Complete!", form.Controls.Find("lblProcessing", true).Single().Text);
                Assert.Contains("Complete!", form.Controls.Find("loggingBox1", true).Single().Text);
                // Closed as the user closes it, so that it leaves the log's events (FormClosed) for the next run.
                form.Close();
            }
            // Removed so that later tests do not add to this log.
            Logger.NewLogMessage -= collect;
            foreach (string title in new[] { "Alpha", "Beta" })
            {
                string folder = Path.Combine(Path.GetDirectoryName(jukebox), "Movies", title);
                using (var about = Image.FromFile(Path.Combine(folder, "about.jpg")))
                    Assert.Equal(new Size(640, 360), about.Size);
                using (var cover = Image.FromFile(Path.Combine(folder, "folder.jpg")))
                    Assert.Equal(new Size(40, 60), cover.Size);
            }
            Assert.Contains("2 files found", log);
            Assert.Contains("Read 1 property", log);
            Assert.DoesNotContain("***", log);
        }

        [Fact]
        public void Processing_ReportsTheErrorThatEndsIt()
        {
            string jukebox = MakeJukebox("Alpha");
            // Without the poster, processing ends with a FileNotFoundException.
            File.Delete(Path.Combine(jukebox, "Alpha_poster.png"));
            var options = new Options { JukeboxFolder = jukebox, SkinFolder = Skin };
            GC.SuppressFinalize(options);
            options.CoverImage = options.YamjDetailList.Single(d => d.Key == "posterFile");
            using (var form = new frmProcessing(options, Utility.GetXmlFiles(jukebox)))
            {
                form.Show();
                var close = form.Controls.Find("btnClose", true).Single();
                for (DateTime end = DateTime.Now.AddSeconds(60); close.Text != "Done" && DateTime.Now < end;)
                    Application.DoEvents();
                // Read before Close, since closing a form that was shown without a modal loop
                // disposes it.
                string label = form.Controls.Find("lblProcessing", true).Single().Text, log = form.Controls.Find("loggingBox1", true).Single().Text;
                form.Close();
                Assert.Equal("Error!", label);
                Assert.Contains("Error: System.IO.FileNotFoundException", log);
            }
        }

        [Fact]
        public void Options_ClampTheWatermarkAndOverscan_AndKeepThemInTheRegistry()
        {
            // The test writes the user's saved options: what it finds there is put back at the end.
            const string KeyName = "Software\\YamjToMede8er";
            // The kind is kept, so each value is written back with the kind it had.
            Dictionary<string, Tuple<object, RegistryValueKind>> found = null;
            using (var key = Registry.CurrentUser.OpenSubKey(KeyName))
                if (key != null) found = key.GetValueNames().ToDictionary(n => n, n => Tuple.Create(key.GetValue(n), key.GetValueKind(n)));
            try
            {
                // No saved key, so the options start from their defaults.
                Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
                var options = new Options();
                GC.SuppressFinalize(options);
                Assert.Equal("about.jpg", options.ImageFileName);
                Assert.Equal(new[] { 1280, 720, 97, 1095, 630 }, new[] { options.ImageWidth, options.ImageHeight, options.ImageQuality, options.WatermarkX, options.WatermarkY });
                options.WatermarkWidth = 10;
                options.WatermarkX = 5000;
                options.WatermarkY = -3;
                options.OverscanAdjustment = 50;
                // Width 10 becomes 150, X 5000 becomes 1130, Y -3 becomes 0 and overscan 50
                // becomes 20. The width is set first and X is expected clamped to 1130 with it.
                Assert.Equal(new[] { 150, 1130, 0, 20 }, new[] { options.WatermarkWidth, options.WatermarkX, options.WatermarkY, options.OverscanAdjustment });

                options.JukeboxFolder = "/media/jukebox";
                // Index 3 is the Thumbnail detail, read back below by its name.
                options.CoverImage = options.YamjDetailList[3];
                // The finalizer saves the values; it is called here directly.
                typeof(Options).GetMethod("SaveValuesToRegistry", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(options, null);
                var read = new Options();
                GC.SuppressFinalize(read);
                Assert.Equal("/media/jukebox", read.JukeboxFolder);
                Assert.Equal("Thumbnail", read.CoverImage.Name);
                Assert.Equal(1130, read.WatermarkX);
                Assert.Equal(20, read.OverscanAdjustment);
            }
            finally
            {
                // The test's values are removed even when there was nothing to put back.
                Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
                if (found != null)
                    using (var key = Registry.CurrentUser.CreateSubKey(KeyName))
                        foreach (var value in found) key.SetValue(value.Key, value.Value.Item1, value.Value.Item2);
            }
        }

        [Fact]
        public void About_ShowsTheVersionAndLogos()
        {
            using (var about = new frmAbout())
            {
                about.Show();
                // StartsWith, as the label may hold more text after the version.
                Assert.StartsWith("Version " + typeof(frmAbout).Assembly.GetName().Version, about.Controls.Find("lblVersionNo", true).Single().Text);
                Assert.All(about.Controls.OfType<PictureBox>(), p => Assert.NotNull(p.Image));
                Assert.NotNull(about.Icon);
            }
        }
    }
}
