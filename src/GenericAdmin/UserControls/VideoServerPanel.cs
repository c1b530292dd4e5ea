/*
 * Shows one DataStorage.ServerInfo in a WinForms panel and writes edits back into it.
 * SetConfigurationData stores the object and calls RefreshData, which fills the controls and then
 * calls UpdateConnectionState to show the state text and list the cameras. Each edit control's
 * change event reaches Setting_Changed, which writes the one changed field into the same object
 * and reruns UpdateConnectionState. _loading keeps RefreshData's own writes to the controls from
 * counting as edits.
 */
using System;
using VideoOS.Sdk.SystemInformation;

namespace GenericAdmin.UserControls
{
    /// <summary>
    /// Panel for a video server: its address, user, password and authentication, whether it is
    /// connected, and its cameras. A change drops the connection; Configuration > Refresh connects
    /// anew.
    /// </summary>
    public class VideoServerPanel : GenericAdmin.Configuration.UserControls.ConfPanel
    {
        /// <summary>
        /// Kept in the same order as the combo box items added in InitializeComponent, because
        /// RefreshData and Setting_Changed convert between type and index by position only.
        /// </summary>
        private static readonly AuthenticationType[] _authenticationTypes = { AuthenticationType.Basic, AuthenticationType.Windows, AuthenticationType.WindowsDefault };

        private DataStorage.ServerInfo _serverInfo;
        /// <summary>
        /// True only inside RefreshData, whose writes to the controls raise TextChanged and
        /// SelectedIndexChanged; while it is true, Setting_Changed returns at once.
        /// </summary>
        private bool _loading;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox _host;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox _user;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox _password;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox _authentication;
        public System.Windows.Forms.Label _connectionState;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ListBox _cameras;

        public VideoServerPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set panel for new data. Must be of type DataStorage.ServerInfo
        /// </summary>
        public override void SetConfigurationData(object data)
        {
            _serverInfo = (DataStorage.ServerInfo)data;
            RefreshData();
        }

        public override void RefreshData()
        {
            _loading = true;
            _host.Text = _serverInfo.Host;
            _user.Text = _serverInfo.User;
            _password.Text = _serverInfo.Password;
            // A type not in _authenticationTypes gives -1, which leaves no item selected.
            _authentication.SelectedIndex = Array.IndexOf(_authenticationTypes, _serverInfo.Authentication);
            _loading = false;
            UpdateConnectionState();
        }

        private void UpdateConnectionState()
        {
            _connectionState.Text = _serverInfo.ToString();
            // Rebuilt in full on every call, so cameras from an earlier setting never linger in
            // the list.
            _cameras.Items.Clear();
            foreach (DataStorage.CameraInfo camera in _serverInfo.CameraInfos)
            {
                _cameras.Items.Add(camera);
            }
            FireUpdateDataEvent();
        }

        private void Setting_Changed(object sender, EventArgs e)
        {
            if (_loading)
                return;
            // Host and user compare the trimmed text but store the text as typed: with Host "srv",
            // typing "srv " changes nothing, while "srv2 " is stored with its trailing space.
            if (sender == _host && _serverInfo.Host != _host.Text.Trim())
                _serverInfo.Host = _host.Text;
            else if (sender == _user && _serverInfo.User != _user.Text.Trim())
                _serverInfo.User = _user.Text;
            else if (sender == _password && _serverInfo.Password != _password.Text)
                _serverInfo.Password = _password.Text;
            else if (sender == _authentication && _authentication.SelectedIndex >= 0)
                _serverInfo.Authentication = _authenticationTypes[_authentication.SelectedIndex];
            else
                return;
            // Reached only after a field was written. Authentication is written on any selection
            // with an index of 0 or more, without comparing it to the stored value.
            UpdateConnectionState();
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this._host = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._user = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._password = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._authentication = new System.Windows.Forms.ComboBox();
            this._connectionState = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._cameras = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._host);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._user);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._password);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this._authentication);
            this.groupBox1.Controls.Add(this._connectionState);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this._cameras);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 634);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Video server";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "&Address:";
            // 
            // _host
            // 
            this._host.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._host.Location = new System.Drawing.Point(9, 32);
            this._host.Name = "_host";
            this._host.Size = new System.Drawing.Size(499, 20);
            this._host.TabIndex = 1;
            this._host.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "&User name:";
            // 
            // _user
            // 
            this._user.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._user.Location = new System.Drawing.Point(9, 71);
            this._user.Name = "_user";
            this._user.Size = new System.Drawing.Size(499, 20);
            this._user.TabIndex = 3;
            this._user.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 94);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "&Password:";
            // 
            // _password
            // 
            this._password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._password.Location = new System.Drawing.Point(9, 110);
            this._password.Name = "_password";
            this._password.PasswordChar = '*';
            this._password.Size = new System.Drawing.Size(499, 20);
            this._password.TabIndex = 5;
            this._password.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 133);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Au&thentication:";
            // 
            // _authentication
            // 
            this._authentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._authentication.Items.AddRange(new object[] {
            "Basic",
            "Windows",
            "Windows (current user)"});
            this._authentication.Location = new System.Drawing.Point(9, 149);
            this._authentication.Name = "_authentication";
            this._authentication.Size = new System.Drawing.Size(200, 21);
            this._authentication.TabIndex = 7;
            this._authentication.SelectedIndexChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // _connectionState
            // 
            this._connectionState.AutoSize = true;
            this._connectionState.Location = new System.Drawing.Point(6, 180);
            this._connectionState.Name = "_connectionState";
            this._connectionState.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 205);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "&Cameras:";
            // 
            // _cameras
            // 
            this._cameras.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cameras.Location = new System.Drawing.Point(9, 221);
            this._cameras.Name = "_cameras";
            this._cameras.Size = new System.Drawing.Size(499, 407);
            this._cameras.TabIndex = 10;
            // 
            // VideoServerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "VideoServerPanel";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
