using System;
using System.Windows.Forms;
using System.Dynamic;

using Microsoft.Web.WebView2.WinForms;

namespace ultramarinview {
  public partial class MainForm : Form {

    /// <summary>
    /// This stays null until setFileManager is called, so every handler checks it and does nothing
    /// before then.
    /// </summary>
    FileManager m_FileManager;


    public MainForm() {
      InitializeComponent();
    }

    private void beendenToolStripMenuItem_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// This is wired to KeyUp of the browser view. It repeats the Escape, F9 and arrow handling of
    /// ProcessCmdKey. F11 and F12 are handled only here.
    /// </summary>
    private void keyPressedInWebView21(object sender, KeyEventArgs e) {
      if(e.KeyCode==Keys.Escape) {
        Application.Exit();
      }

      // F12 is marked handled but there is no return, so it also reaches the log line at the end.
      if(e.KeyCode==Keys.F12) {
          e.Handled = true; /* disable the otherwise opened developers console in webview */
      }

      if(e.KeyCode==Keys.F11) {
      	// copy mem-log to clipboard
      	LocalLogger.copyMemLogIntoClipBoard();
      	e.Handled = true;
      	return;
      }


      if(e.KeyCode==Keys.F9) {
	if(m_FileManager!=null) {
	    m_FileManager.toggleCustomMode();
	}
        e.Handled=true;
        return;
      }

      if(e.KeyCode==Keys.Right) {
      	if(m_FileManager!=null) {
	  m_FileManager.openNextFileInWorkingDirectory();
	}
        e.Handled = true;
	return;
      }

      if(e.KeyCode==Keys.Left) {
      	if(m_FileManager!=null) {
	  m_FileManager.openPreviousFileInWorkingDirectory();
	}
        e.Handled = true;
	return;
      }

      Console.WriteLine("Will not handle OTHER keys");
    }

    private void öffnenToolStripMenuItem_Click(object sender, EventArgs e) {
    // open file dialogue
      if(m_FileManager!=null) {
        m_FileManager.openFileDialogAndProcessOrError();
      }
    }

    private void eigenschaftenToolStripMenuItem_Click(object sender, EventArgs e) {
    // anzeige eigenschaften -- info/merkmale fuer das aktuelle document anzeigen
      if(m_FileManager!=null) {
        m_FileManager.openModalInfoDialog();
      }
    }

    private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
    }

    private void NextDocToolStripMenuItem_Click(object sender, EventArgs e) {
     // open next document in the parent folder
      if(m_FileManager!=null) {
        m_FileManager.openNextFileInWorkingDirectory();
      }
    }

    private void PreviousDocToolStripMenuItem_Click(object sender, EventArgs e) {
     // open previous document in the parent folder
      if(m_FileManager!=null) {
        m_FileManager.openPreviousFileInWorkingDirectory();
      }
    }


    private void ZoomInToolStripMenuItem_Click(object sender, EventArgs e) {
     // increase zoom level
     // focus() seems to be required when clicekd within a webview2 component.
      webView21.Focus();
      // Zooms in one step, as Ctrl with the plus key in the browser view does. (Not SendKeys: under
      // Mono it reaches only a window that a window manager has made active, and a plus sign is no key.)
      webView21.ZoomFactor *= 1.1;
    }

    private void ZoomOutToolStripMenuItem_Click(object sender, EventArgs e) {
     // decrease zoom level
     // focus() seems to be required when clicekd within a webview2 component.
      webView21.Focus();
      // Zooms out one step, as Ctrl with minus in the browser view does.
      webView21.ZoomFactor /= 1.1;
    }

    private void ZoomOriginalToolStripMenuItem_Click(object sender, EventArgs e) {
     // reset zoom level to standard
     // focus() seems to be required when clicekd within a webview2 component.
      webView21.Focus();
      // Back to the default zoom, as Ctrl with 0 in the browser view does.
      webView21.ZoomFactor = 1;
    }

    private void HelpManualToolStripMenuItem_Click(object sender, EventArgs e) {
     // open online help manual
      if(m_FileManager!=null) {
        m_FileManager.displayOnlineHelpManual();
      }
    }

    private void ShowVersionToolStripMenuItem_Click(object sender, EventArgs e) {
     // version anzeigen
      if(m_FileManager!=null) {
        m_FileManager.displayVersionInformation();
      }
    }

    private void ShowLicenceToolStripMenuItem_Click(object sender, EventArgs e) {
     // lizenzbedingungen anzeigen
      if(m_FileManager!=null) {
        m_FileManager.displayLicenceInformation();
      }
    }

    private void CheckForUpdatesToolStripMenuItem_Click(object sender, EventArgs e) {
     // homepage aufrufen
      if(m_FileManager!=null) {
        m_FileManager.CheckForUpdatesInExternalBrowser();
      }
    }

    private void StartseiteToolStripMenuItem_Click(object sender, EventArgs e) {
      if(m_FileManager!=null) {
        m_FileManager.displayStartseite();
      }
    }

    private void ShowFeedbackHintToolStripMenuItem_Click(object sender, EventArgs e) {
      if (m_FileManager!= null) {
      	m_FileManager.displayFeedback();
      }
    }

    private void ToolStripButton_DocumentInfo_Click(object sender, EventArgs e) {
      if (m_FileManager!=null) {
        m_FileManager.displayDocumentInformation();
      }
    }

   private void InfoToolStripMenuItem_Click(object sender, EventArgs e) {
      if (m_FileManager!=null) {
        m_FileManager.displayDocumentInformation();
      }
    }

    /// <summary>
    /// This keeps the toolbar button and the menu item in the same enabled state with the same
    /// tooltip, so the info action looks alike in both places.
    /// </summary>
    public void setInfoActionENabled(bool p_Enabled) {
      this.toolStripButton_DocumentInfo.Enabled = p_Enabled;
      this.infoToolStripMenuItem.Enabled = p_Enabled;
      if (p_Enabled) {
        this.toolStripButton_DocumentInfo.ToolTipText = "Info";
        this.infoToolStripMenuItem.ToolTipText = "Info";
      } else {
        this.toolStripButton_DocumentInfo.ToolTipText = "Kein Dokument geladen";
        this.infoToolStripMenuItem.ToolTipText = "Kein Dokument geladen";
      }
    }

    public WebView2 getWebBrowser() {
    // return webView2 object
      return this.webView21;
    }

    public void setFileStatusBottomLabelText(String text) {
    // zeige dateinamen im fensterfuss / statusbar von anwendung
      this.FileStatusBottomLabel.Text = text;
    }


    public void setFileManager(FileManager p_FileManager) {
    // set file manager
      this.m_FileManager = p_FileManager;
    }

    /// <summary>
    /// This runs before the focused control sees the key, so returning true keeps the arrows and F9
    /// from reaching the browser view. Escape has no return, so after exit is requested the key
    /// still goes on to the base handler.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      if (keyData == (Keys.Escape)) {
        Application.Exit();
      } else if(keyData==Keys.F9) {
	if(m_FileManager!=null) {
	    m_FileManager.toggleCustomMode();
	}
        return true;
      } else if(keyData==Keys.Right) {
      		if(m_FileManager!=null) {
	 	 m_FileManager.openNextFileInWorkingDirectory();
		}
        	return true;
      } else if(keyData==Keys.Left) {
      		if(m_FileManager!=null) {
	  	 m_FileManager.openPreviousFileInWorkingDirectory();
		}
        	return true;
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

    private void MainWindow_LocationChanged(object sender, EventArgs e) {
     // careful here. Will be called during startup, when m_FileManager is not yet assigned.
      if(m_FileManager!=null) {
        m_FileManager.MainWindow_Location_has_just_changed(sender,e);
      }
    }

    private void MainWindow_SizeChanged(object sender, EventArgs e) {
     // careful here. Will be called during startup, when m_FileManager is not yet assigned.
      if(m_FileManager!=null) {
        m_FileManager.MainWindow_Size_has_just_changed(sender,e);
      }
    }
  }
}
