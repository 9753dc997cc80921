/*
 * Shows a fixed, centred About dialog with two logos, a title and a version line. The constructor
 * builds the controls, then replaces the version label's placeholder text with the executing
 * assembly's version. OK is both the accept and cancel button, so Enter or Escape closes the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace YAMJ_To_Mede8er
{
	public class frmAbout : Form
	{
		private System.ComponentModel.IContainer components;
		private Label Label1;
		private Label label2;
		private Button btnClose;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private Label lblVersionNo;
		#region " Windows Form Designer generated code "


		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            Label1 = new Label();
            label2 = new Label();
            btnClose = new Button();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            lblVersionNo = new Label();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            Label1.Location = new Point(0, 167);
            Label1.Name = "Label1";
            Label1.Size = new Size(334, 23);
            Label1.TabIndex = 0;
            Label1.Text = "YAMJ To Mede8er";
            Label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.Location = new Point(0, 220);
            label2.Name = "label2";
            label2.Size = new Size(334, 23);
            label2.TabIndex = 1;
            label2.Text = "By Jane Doe";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(132, 252);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(70, 23);
            btnClose.TabIndex = 2;
            btnClose.Text = "OK";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = DockStyle.Top;
            pictureBox2.Image = Properties.Resources.Mede8er_logo_sm;
            pictureBox2.Location = new Point(0, 82);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(334, 82);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 4;
            pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Top;
            pictureBox1.Image = Properties.Resources.YAMJ_Logo;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(334, 82);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 3;
            pictureBox1.TabStop = false;
            // 
            // lblVersionNo
            // 
            lblVersionNo.Location = new Point(0, 188);
            lblVersionNo.Name = "lblVersionNo";
            lblVersionNo.Size = new Size(334, 23);
            lblVersionNo.TabIndex = 5;
            lblVersionNo.Text = "By Jane Doe";
            lblVersionNo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmAbout
            // 
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size(334, 287);
            ControlBox = false;
            Controls.Add(lblVersionNo);
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);
            Controls.Add(btnClose);
            Controls.Add(label2);
            Controls.Add(Label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About YAMJ To Mede8er";
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
		#endregion

		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Version ver = Assembly.GetExecutingAssembly().GetName().Version;
			lblVersionNo.Text = String.Format("Version {0} BETA", ver.ToString());
		}
	}
}
