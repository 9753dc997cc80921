using System;
using System.Windows.Forms;

using System.ComponentModel;
using Microsoft.Web.WebView2;
using Microsoft.Web.WebView2.WinForms;


namespace ultramarinview {
  partial class MainForm {
    /// <summary>
    ///Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
    this.ControlPanel = new System.Windows.Forms.Panel();
    this.toolStrip1 = new System.Windows.Forms.ToolStrip();
    this.toolStripButton_Startseite = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton1_openFile = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton2_Prev = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton3_Next = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButton1_ZoomIn = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton1_ZoomOut = new System.Windows.Forms.ToolStripButton();
    this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    this.toolStripButton_DocumentInfo = new System.Windows.Forms.ToolStripButton();
    this.toolStripButton2_Help = new System.Windows.Forms.ToolStripButton();
    this.menuStrip2 = new System.Windows.Forms.MenuStrip();
    this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.öffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.vorherigeDateiImVerzeichnisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.nächsteDateiImVerzeichnisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.ansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.vergrößernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.verkleinernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.originalgrößeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.ultramarinviewerHilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.lizenzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.feedbackGebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.homepaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.HtmlPanel = new System.Windows.Forms.Panel();
    this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
    this.statusStrip1 = new System.Windows.Forms.StatusStrip();
    this.FileStatusBottomLabel = new System.Windows.Forms.ToolStripStatusLabel();
    this.ControlPanel.SuspendLayout();
    this.toolStrip1.SuspendLayout();
    this.menuStrip2.SuspendLayout();
    this.HtmlPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
    this.statusStrip1.SuspendLayout();
    this.SuspendLayout();
    //
    // ControlPanel
    //
    this.ControlPanel.AutoSize = true;
    this.ControlPanel.Controls.Add(this.toolStrip1);
    this.ControlPanel.Controls.Add(this.menuStrip2);
    this.ControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
    this.ControlPanel.Location = new System.Drawing.Point(0, 0);
    this.ControlPanel.Margin = new System.Windows.Forms.Padding(2);
    this.ControlPanel.MinimumSize = new System.Drawing.Size(0, 41);
    this.ControlPanel.Name = "ControlPanel";
    this.ControlPanel.Size = new System.Drawing.Size(600, 78);
    this.ControlPanel.TabIndex = 0;
    //
    // toolStrip1
    //
    this.toolStrip1.ImageScalingSize = new System.Drawing.Size(48, 48);
    this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.toolStripButton_Startseite,
    this.toolStripButton1_openFile,
    this.toolStripButton2_Prev,
    this.toolStripButton3_Next,
    this.toolStripSeparator1,
    this.toolStripButton1_ZoomIn,
    this.toolStripButton1_ZoomOut,
    this.toolStripSeparator2,
    this.toolStripButton_DocumentInfo,
    this.toolStripButton2_Help});
    this.toolStrip1.Location = new System.Drawing.Point(0, 24);
    this.toolStrip1.Name = "toolStrip1";
    this.toolStrip1.Size = new System.Drawing.Size(600, 54);
    this.toolStrip1.TabIndex = 1;
    this.toolStrip1.Text = "toolStrip1";
    //
    // toolStripButton_Startseite
    //
    this.toolStripButton_Startseite.Image = global::ultramarinview.Properties.Resources.Home_32x;
    this.toolStripButton_Startseite.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton_Startseite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton_Startseite.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton_Startseite.Name = "toolStripButton_Startseite";
    this.toolStripButton_Startseite.Size = new System.Drawing.Size(59, 51);
    this.toolStripButton_Startseite.Text = "Startseite";
    this.toolStripButton_Startseite.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton_Startseite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton_Startseite.ToolTipText = "Bildschirm zur Startseite zurücksetzen";
    this.toolStripButton_Startseite.Click += new System.EventHandler(this.StartseiteToolStripMenuItem_Click);
    //
    // toolStripButton1_openFile
    //
    this.toolStripButton1_openFile.Image = global::ultramarinview.Properties.Resources.OpenfileDialog_32x;
    this.toolStripButton1_openFile.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton1_openFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton1_openFile.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton1_openFile.Name = "toolStripButton1_openFile";
    this.toolStripButton1_openFile.Size = new System.Drawing.Size(85, 51);
    this.toolStripButton1_openFile.Text = "Datei öffnen…";
    this.toolStripButton1_openFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton1_openFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton1_openFile.ToolTipText = "Datei öffnen…";
    this.toolStripButton1_openFile.Click += new System.EventHandler(this.öffnenToolStripMenuItem_Click);
    //
    // toolStripButton2_Prev
    //
    this.toolStripButton2_Prev.Image = global::ultramarinview.Properties.Resources.Previous_32x;
    this.toolStripButton2_Prev.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton2_Prev.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton2_Prev.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton2_Prev.Name = "toolStripButton2_Prev";
    this.toolStripButton2_Prev.Size = new System.Drawing.Size(91, 51);
    this.toolStripButton2_Prev.Text = "Vorherige Datei";
    this.toolStripButton2_Prev.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton2_Prev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton2_Prev.ToolTipText = "Vorherige Datei im Verzeichnis (Pfeiltaste links)";
    this.toolStripButton2_Prev.Click += new System.EventHandler(this.PreviousDocToolStripMenuItem_Click);
    //
    // toolStripButton3_Next
    //
    this.toolStripButton3_Next.Image = global::ultramarinview.Properties.Resources.Next_32x;
    this.toolStripButton3_Next.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton3_Next.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton3_Next.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton3_Next.Name = "toolStripButton3_Next";
    this.toolStripButton3_Next.Size = new System.Drawing.Size(84, 51);
    this.toolStripButton3_Next.Text = "Nächste Datei";
    this.toolStripButton3_Next.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton3_Next.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton3_Next.ToolTipText = "Nächste Datei im Verzeichnis (Pfeiltaste rechts)";
    this.toolStripButton3_Next.Click += new System.EventHandler(this.NextDocToolStripMenuItem_Click);
    //
    // toolStripSeparator1
    //
    this.toolStripSeparator1.Name = "toolStripSeparator1";
    this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
    //
    // toolStripButton1_ZoomIn
    //
    this.toolStripButton1_ZoomIn.Image = global::ultramarinview.Properties.Resources.ZoomIn_32x;
    this.toolStripButton1_ZoomIn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton1_ZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton1_ZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton1_ZoomIn.Name = "toolStripButton1_ZoomIn";
    this.toolStripButton1_ZoomIn.Size = new System.Drawing.Size(69, 51);
    this.toolStripButton1_ZoomIn.Text = "Vergrößern";
    this.toolStripButton1_ZoomIn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton1_ZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton1_ZoomIn.ToolTipText = "Ansicht vergrößern";
    this.toolStripButton1_ZoomIn.Click += new System.EventHandler(this.ZoomInToolStripMenuItem_Click);
    //
    // toolStripButton1_ZoomOut
    //
    this.toolStripButton1_ZoomOut.Image = global::ultramarinview.Properties.Resources.ZoomOut_32x;
    this.toolStripButton1_ZoomOut.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton1_ZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton1_ZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton1_ZoomOut.Name = "toolStripButton1_ZoomOut";
    this.toolStripButton1_ZoomOut.Size = new System.Drawing.Size(69, 51);
    this.toolStripButton1_ZoomOut.Text = "Verkleinern";
    this.toolStripButton1_ZoomOut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton1_ZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton1_ZoomOut.ToolTipText = "Ansicht verkleinern";
    this.toolStripButton1_ZoomOut.Click += new System.EventHandler(this.ZoomOutToolStripMenuItem_Click);
    //
    // toolStripSeparator2
    //
    this.toolStripSeparator2.Name = "toolStripSeparator2";
    this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
    //
    // toolStripButton_DocumentInfo
    //
    this.toolStripButton_DocumentInfo.Enabled = false;
    this.toolStripButton_DocumentInfo.Image = global::ultramarinview.Properties.Resources.DocumentInfo_32x;
    this.toolStripButton_DocumentInfo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton_DocumentInfo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton_DocumentInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton_DocumentInfo.Name = "toolStripButton_DocumentInfo";
    this.toolStripButton_DocumentInfo.Size = new System.Drawing.Size(36, 51);
    this.toolStripButton_DocumentInfo.Text = "Info";
    this.toolStripButton_DocumentInfo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton_DocumentInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton_DocumentInfo.Click += new System.EventHandler(this.ToolStripButton_DocumentInfo_Click);
    //
    // toolStripButton2_Help
    //
    this.toolStripButton2_Help.Image = global::ultramarinview.Properties.Resources.Question_32x;
    this.toolStripButton2_Help.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
    this.toolStripButton2_Help.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
    this.toolStripButton2_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.toolStripButton2_Help.Name = "toolStripButton2_Help";
    this.toolStripButton2_Help.Size = new System.Drawing.Size(36, 51);
    this.toolStripButton2_Help.Text = "Hilfe";
    this.toolStripButton2_Help.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
    this.toolStripButton2_Help.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
    this.toolStripButton2_Help.ToolTipText = "Hilfe (Handbuch) aufrufen";
    this.toolStripButton2_Help.Click += new System.EventHandler(this.HelpManualToolStripMenuItem_Click);
    //
    // menuStrip2
    //
    this.menuStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
    this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.dateiToolStripMenuItem,
    this.ansichtToolStripMenuItem,
    this.hilfeToolStripMenuItem});
    this.menuStrip2.Location = new System.Drawing.Point(0, 0);
    this.menuStrip2.Name = "menuStrip2";
    this.menuStrip2.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
    this.menuStrip2.Size = new System.Drawing.Size(600, 24);
    this.menuStrip2.TabIndex = 0;
    this.menuStrip2.Text = "menuStrip2";
    //
    // dateiToolStripMenuItem
    //
    this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.öffnenToolStripMenuItem,
    this.vorherigeDateiImVerzeichnisToolStripMenuItem,
    this.nächsteDateiImVerzeichnisToolStripMenuItem,
    this.infoToolStripMenuItem,
    this.beendenToolStripMenuItem});
    this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
    this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
    this.dateiToolStripMenuItem.Text = "Datei";
    //
    // öffnenToolStripMenuItem
    //
    this.öffnenToolStripMenuItem.Name = "öffnenToolStripMenuItem";
    this.öffnenToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
    this.öffnenToolStripMenuItem.Text = "Öffnen…";
    this.öffnenToolStripMenuItem.Click += new System.EventHandler(this.öffnenToolStripMenuItem_Click);
    //
    // vorherigeDateiImVerzeichnisToolStripMenuItem
    //
    this.vorherigeDateiImVerzeichnisToolStripMenuItem.Name = "vorherigeDateiImVerzeichnisToolStripMenuItem";
    this.vorherigeDateiImVerzeichnisToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
    this.vorherigeDateiImVerzeichnisToolStripMenuItem.Text = "Vorherige Datei im Verzeichnis";
    this.vorherigeDateiImVerzeichnisToolStripMenuItem.Click += new System.EventHandler(this.PreviousDocToolStripMenuItem_Click);
    //
    // nächsteDateiImVerzeichnisToolStripMenuItem
    //
    this.nächsteDateiImVerzeichnisToolStripMenuItem.Name = "nächsteDateiImVerzeichnisToolStripMenuItem";
    this.nächsteDateiImVerzeichnisToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
    this.nächsteDateiImVerzeichnisToolStripMenuItem.Text = "Nächste Datei im Verzeichnis";
    this.nächsteDateiImVerzeichnisToolStripMenuItem.Click += new System.EventHandler(this.NextDocToolStripMenuItem_Click);
    //
    // infoToolStripMenuItem
    //
    this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
    this.infoToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
    this.infoToolStripMenuItem.Text = "Info";
    this.infoToolStripMenuItem.Click += new System.EventHandler(this.InfoToolStripMenuItem_Click);
    //
    // beendenToolStripMenuItem
    //
    this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
    this.beendenToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
    this.beendenToolStripMenuItem.Text = "Beenden";
    this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
    //
    // ansichtToolStripMenuItem
    //
    this.ansichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.vergrößernToolStripMenuItem,
    this.verkleinernToolStripMenuItem,
    this.originalgrößeToolStripMenuItem});
    this.ansichtToolStripMenuItem.Name = "ansichtToolStripMenuItem";
    this.ansichtToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
    this.ansichtToolStripMenuItem.Text = "Ansicht";
    //
    // vergrößernToolStripMenuItem
    //
    this.vergrößernToolStripMenuItem.Name = "vergrößernToolStripMenuItem";
    this.vergrößernToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
    this.vergrößernToolStripMenuItem.Text = "Vergrößern";
    this.vergrößernToolStripMenuItem.Click += new System.EventHandler(this.ZoomInToolStripMenuItem_Click);
    //
    // verkleinernToolStripMenuItem
    //
    this.verkleinernToolStripMenuItem.Name = "verkleinernToolStripMenuItem";
    this.verkleinernToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
    this.verkleinernToolStripMenuItem.Text = "Verkleinern";
    this.verkleinernToolStripMenuItem.Click += new System.EventHandler(this.ZoomOutToolStripMenuItem_Click);
    //
    // originalgrößeToolStripMenuItem
    //
    this.originalgrößeToolStripMenuItem.Name = "originalgrößeToolStripMenuItem";
    this.originalgrößeToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
    this.originalgrößeToolStripMenuItem.Text = "Originalgröße";
    this.originalgrößeToolStripMenuItem.Click += new System.EventHandler(this.ZoomOriginalToolStripMenuItem_Click);
    //
    // hilfeToolStripMenuItem
    //
    this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.ultramarinviewerHilfeToolStripMenuItem,
    this.lizenzToolStripMenuItem,
    this.versionToolStripMenuItem,
    this.feedbackGebenToolStripMenuItem,
    this.homepaToolStripMenuItem});
    this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
    this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
    this.hilfeToolStripMenuItem.Text = "Hilfe";
    //
    // ultramarinviewerHilfeToolStripMenuItem
    //
    this.ultramarinviewerHilfeToolStripMenuItem.Name = "ultramarinviewerHilfeToolStripMenuItem";
    this.ultramarinviewerHilfeToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
    this.ultramarinviewerHilfeToolStripMenuItem.Text = "Ultramarinviewer Handbuch";
    this.ultramarinviewerHilfeToolStripMenuItem.Click += new System.EventHandler(this.HelpManualToolStripMenuItem_Click);
    //
    // lizenzToolStripMenuItem
    //
    this.lizenzToolStripMenuItem.Name = "lizenzToolStripMenuItem";
    this.lizenzToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
    this.lizenzToolStripMenuItem.Text = "Lizenz";
    this.lizenzToolStripMenuItem.Click += new System.EventHandler(this.ShowLicenceToolStripMenuItem_Click);
    //
    // versionToolStripMenuItem
    //
    this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
    this.versionToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
    this.versionToolStripMenuItem.Text = "Version";
    this.versionToolStripMenuItem.Click += new System.EventHandler(this.ShowVersionToolStripMenuItem_Click);
    //
    // feedbackGebenToolStripMenuItem
    //
    this.feedbackGebenToolStripMenuItem.Name = "feedbackGebenToolStripMenuItem";
    this.feedbackGebenToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
    this.feedbackGebenToolStripMenuItem.Text = "Feedback geben";
    this.feedbackGebenToolStripMenuItem.Click += new System.EventHandler(this.ShowFeedbackHintToolStripMenuItem_Click);
    //
    // homepaToolStripMenuItem
    //
    this.homepaToolStripMenuItem.Name = "homepaToolStripMenuItem";
    this.homepaToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
    this.homepaToolStripMenuItem.Text = "Homepage nach Updates abfragen";
    this.homepaToolStripMenuItem.Click += new System.EventHandler(this.CheckForUpdatesToolStripMenuItem_Click);
    //
    // HtmlPanel
    //
    this.HtmlPanel.AutoSize = true;
    this.HtmlPanel.Controls.Add(this.webView21);
    this.HtmlPanel.Controls.Add(this.statusStrip1);
    this.HtmlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.HtmlPanel.Location = new System.Drawing.Point(0, 78);
    this.HtmlPanel.Margin = new System.Windows.Forms.Padding(2);
    this.HtmlPanel.MinimumSize = new System.Drawing.Size(150, 81);
    this.HtmlPanel.Name = "HtmlPanel";
    this.HtmlPanel.Size = new System.Drawing.Size(600, 288);
    this.HtmlPanel.TabIndex = 1;
    //
    // webView21
    //
    this.webView21.AllowExternalDrop = true;
    this.webView21.CreationProperties = null;
    this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
    this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
    this.webView21.Location = new System.Drawing.Point(0, 0);
    this.webView21.Name = "webView21";
    this.webView21.Size = new System.Drawing.Size(600, 266);
    this.webView21.TabIndex = 2;
    this.webView21.ZoomFactor = 1D;
    this.webView21.LocationChanged += new System.EventHandler(this.MainWindow_LocationChanged);
    this.webView21.SizeChanged += new System.EventHandler(this.MainWindow_SizeChanged);
    this.webView21.KeyUp += new System.Windows.Forms.KeyEventHandler(this.keyPressedInWebView21);
    this.webView21.Move += new System.EventHandler(this.beendenToolStripMenuItem_Click);
    //
    // statusStrip1
    //
    this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
    this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.FileStatusBottomLabel});
    this.statusStrip1.Location = new System.Drawing.Point(0, 266);
    this.statusStrip1.Name = "statusStrip1";
    this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 10, 0);
    this.statusStrip1.Size = new System.Drawing.Size(600, 22);
    this.statusStrip1.TabIndex = 1;
    this.statusStrip1.Text = "statusStrip1";
    this.statusStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip1_ItemClicked);
    //
    // FileStatusBottomLabel
    //
    this.FileStatusBottomLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
    this.FileStatusBottomLabel.Name = "FileStatusBottomLabel";
    this.FileStatusBottomLabel.Size = new System.Drawing.Size(111, 17);
    this.FileStatusBottomLabel.Text = "Keine Datei geladen";
    //
    // MainForm
    //
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(600, 366);
    this.Controls.Add(this.HtmlPanel);
    this.Controls.Add(this.ControlPanel);
    this.Margin = new System.Windows.Forms.Padding(2);
    this.Name = "MainForm";
    this.Text = "Ultramarin eRechnung viewer 1.x";
    this.LocationChanged += new System.EventHandler(this.MainWindow_LocationChanged);
    this.ControlPanel.ResumeLayout(false);
    this.ControlPanel.PerformLayout();
    this.toolStrip1.ResumeLayout(false);
    this.toolStrip1.PerformLayout();
    this.menuStrip2.ResumeLayout(false);
    this.menuStrip2.PerformLayout();
    this.HtmlPanel.ResumeLayout(false);
    this.HtmlPanel.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
    this.statusStrip1.ResumeLayout(false);
    this.statusStrip1.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();

    }

    #endregion

    private Panel ControlPanel;
    private Panel HtmlPanel;
    private MenuStrip menuStrip2;
    private ToolStripMenuItem dateiToolStripMenuItem;
    private ToolStripMenuItem öffnenToolStripMenuItem;
    private ToolStripMenuItem beendenToolStripMenuItem;
    private ToolStrip toolStrip1;
    private ToolStripButton toolStripButton1_openFile;
    private ToolStripButton toolStripButton2_Prev;
    private ToolStripButton toolStripButton3_Next;
    private ToolStripMenuItem vorherigeDateiImVerzeichnisToolStripMenuItem;
    private ToolStripMenuItem nächsteDateiImVerzeichnisToolStripMenuItem;
    private ToolStripMenuItem ansichtToolStripMenuItem;
    private ToolStripMenuItem vergrößernToolStripMenuItem;
    private ToolStripMenuItem verkleinernToolStripMenuItem;
    private ToolStripMenuItem originalgrößeToolStripMenuItem;
    private ToolStripMenuItem hilfeToolStripMenuItem;
    private ToolStripMenuItem ultramarinviewerHilfeToolStripMenuItem;
    private ToolStripMenuItem lizenzToolStripMenuItem;
    private ToolStripMenuItem versionToolStripMenuItem;
    private ToolStripMenuItem homepaToolStripMenuItem;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel FileStatusBottomLabel;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton toolStripButton1_ZoomIn;
    private ToolStripButton toolStripButton1_ZoomOut;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton toolStripButton2_Help;
    private ToolStripButton toolStripButton_Startseite;
    private ToolStripMenuItem feedbackGebenToolStripMenuItem;
    private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
    private ToolStripButton toolStripButton_DocumentInfo;
    private ToolStripMenuItem infoToolStripMenuItem;
    }
}
