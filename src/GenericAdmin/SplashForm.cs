/*
 * Shows a borderless window whose picture is stretched over a 400 by 250 client area. The picture
 * is chosen from the resource package in the Oem folder beside the executable.
 */
using System.IO;
using System.Windows.Forms;
using VideoOS.Common.Utilities.OemResource;

namespace GenericAdmin
{
    /// <summary>
    /// Shown while the main window loads the configuration; closed on MainForm.InitializedEvent.
    /// </summary>
    public class SplashForm : Form
    {
        private PictureBox _splashImage;

        public SplashForm()
        {
            InitializeComponent();
            _splashImage.Image = InstallationType.GetSplashImage(new OemResourcePackage(Path.Combine(Application.StartupPath, "Oem")));
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._splashImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._splashImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _splashImage
            // 
            this._splashImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splashImage.Name = "_splashImage";
            this._splashImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._splashImage.TabStop = false;
            // 
            // SplashForm
            // 
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this._splashImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashForm";
            ((System.ComponentModel.ISupportInitialize)(this._splashImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
