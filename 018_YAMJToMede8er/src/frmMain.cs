/*
 * Builds the main window in code: a property grid edits the shared Options, Process opens a modal
 * processing dialog over those options and the XML files of their jukebox folder, and About opens
 * a modal dialog.
 */
using System.Windows.Forms;

namespace YAMJ_To_Mede8er
{
    /// <summary>
    /// The main window: the options in a property grid, and buttons that process the jukebox and
    /// show the About dialog.
    /// </summary>
    public class frmMain : Form
    {
        readonly Options _options = new Options();

        public frmMain()
        {
            Text = "YAMJ To Mede8er";
            Width = 500;
            Height = 600;
            var btnProcess = new Button { Name = "btnProcess", Text = "Process", Dock = DockStyle.Bottom };
            btnProcess.Click += (sender, e) =>
            {
                // The folder is read at click time, so an edit in the grid takes effect.
                using (var processing = new frmProcessing(_options, Utility.GetXmlFiles(_options.JukeboxFolder)))
                    processing.ShowDialog(this);
            };
            var btnAbout = new Button { Name = "btnAbout", Text = "About", Dock = DockStyle.Bottom };
            btnAbout.Click += (sender, e) =>
            {
                using (var about = new frmAbout())
                    about.ShowDialog(this);
            };
            // The grid is added before the buttons because later-added docked controls are laid
            // out first, which keeps the buttons at the bottom.
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = _options });
            Controls.Add(btnProcess);
            Controls.Add(btnAbout);
        }
    }
}
