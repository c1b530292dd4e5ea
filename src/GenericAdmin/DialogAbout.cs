/*
 * Shows the About box and fills its title and caption from ConfToolGlobals, so InitializeValues
 * must have run first.
 */
using System.Reflection;
using System.Windows.Forms;

namespace GenericAdmin
{
    /// <summary>
    /// Help > About: the tool's title and version.
    /// </summary>
    public class DialogAbout : Form
    {
        private Label _title;
        private Label _version;
        private Button _ok;

        public DialogAbout()
        {
            InitializeComponent();
            Text = "About " + ConfToolGlobals.AppTitle;
            Icon = ConfToolGlobals.ApplicationIcon;
            _title.Text = ConfToolGlobals.AppTitle;
            _version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._title = new System.Windows.Forms.Label();
            this._version = new System.Windows.Forms.Label();
            this._ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _title
            // 
            this._title.AutoSize = true;
            this._title.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            this._title.Location = new System.Drawing.Point(12, 15);
            this._title.Name = "_title";
            // 
            // _version
            // 
            this._version.AutoSize = true;
            this._version.Location = new System.Drawing.Point(12, 40);
            this._version.Name = "_version";
            // 
            // _ok
            // 
            this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._ok.Location = new System.Drawing.Point(227, 75);
            this._ok.Name = "_ok";
            this._ok.Size = new System.Drawing.Size(75, 23);
            this._ok.TabIndex = 0;
            this._ok.Text = "OK";
            // 
            // DialogAbout
            // 
            this.AcceptButton = this._ok;
            this.CancelButton = this._ok;
            this.ClientSize = new System.Drawing.Size(314, 110);
            this.Controls.Add(this._title);
            this.Controls.Add(this._version);
            this.Controls.Add(this._ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
