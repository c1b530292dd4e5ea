/*
 * Binds one ConnectionInfo to a set of form controls. RefreshData copies the record into the
 * controls, and each control's change handler writes its value straight back and calls
 * ConnectionUpdated. A shared _loading flag silences those handlers whenever the code itself sets
 * the controls, so loading never counts as a user edit. The server, camera and source choices come
 * from the DataStorage singleton, and the checked address lists are kept as EventInfo entries in
 * the record's IpLists. SetConfigurationData must be called before any handler fires, because all
 * of them read _connectionInfo.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GenericAdmin.Configuration.Properties;

namespace GenericAdmin.UserControls
{
    /// <summary>
    /// Panel for a connection: its name, port, protocol and active flag, the video server and camera
    /// it belongs to, the transaction source it listens for, and the address lists it uses. Every
    /// change is written to the ConnectionInfo at once.
    /// </summary>
    public class GenericConnection : GenericAdmin.Configuration.UserControls.ConfPanel
    {
        /// <summary>
        /// The event declared below is static, so one subscriber is told of changes made in any
        /// connection panel.
        /// </summary>
        public delegate void IntradaUpdatedHandler();

        /// <summary>
        /// Raised when a connection's settings change.
        /// </summary>
        public static event IntradaUpdatedHandler IntradaUpdatedEvent;

        private DataStorage.ConnectionInfo _connectionInfo;
        /// <summary>
        /// True while code is filling the controls; every change handler returns early while it is
        /// set.
        /// </summary>
        private bool _loading;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox _name;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown _port;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox _protocol;
        public System.Windows.Forms.CheckBox _active;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox _server;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox _camera;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox _transactSource;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckedListBox _lists;

        public GenericConnection()
        {
            InitializeComponent();
        }

        public DataStorage.ConnectionInfo ConnectionInfo
        {
            get { return _connectionInfo; }
        }

        public string ConnectionDisplayName
        {
            get { return _connectionInfo.Name; }
        }

        /// <summary>
        /// Set panel for new data. Must be of type DataStorage.ConnectionInfo
        /// </summary>
        public override void SetConfigurationData(object data)
        {
            _connectionInfo = (DataStorage.ConnectionInfo)data;
            RefreshData();
        }

        /// <summary>
        /// Shows the connection and the servers, cameras, sources and lists there are to choose from.
        /// </summary>
        public override void RefreshData()
        {
            _loading = true;
            _name.Text = _connectionInfo.Name;
            // NumericUpDown throws when Value is outside Minimum..Maximum, so the stored port is
            // clamped first: 0 shows as 1 and 70000 as 65535. The clamped value is not written
            // back, because _loading is set.
            _port.Value = Math.Max(_port.Minimum, Math.Min(_port.Maximum, _connectionInfo.Port));
            _protocol.SelectedItem = _connectionInfo.Protocol;
            _active.Checked = _connectionInfo.Active;

            _server.Items.Clear();
            foreach (DataStorage.ServerInfo server in DataStorage.GetInstance().Servers)
                _server.Items.Add(server);
            // Selects nothing when the stored ServerInfo is not among the rebuilt items by Equals.
            _server.SelectedItem = _connectionInfo.ServerInfo;
            FillServerChoices();

            _lists.Items.Clear();
            foreach (DataStorage.ListInfo list in DataStorage.GetInstance().Lists)
                _lists.Items.Add(list.Name, FindEvent(list.Name) != null);
            _loading = false;
        }

        /// <summary>
        /// Cameras and transaction sources of the chosen server; the connection's own choice stays in
        /// the list while the server does not offer it (for example when it is not connected).
        /// </summary>
        private void FillServerChoices()
        {
            _camera.Items.Clear();
            _transactSource.Items.Clear();
            // Reads the server from the record, not from the combo box, so a caller must store a
            // new server first, as Server_SelectedIndexChanged does.
            DataStorage.ServerInfo server = _connectionInfo.ServerInfo;
            if (server != null)
            {
                _camera.Items.AddRange(server.CameraInfos.ToArray());
                _transactSource.Items.AddRange(server.TransactSources.ToArray());
            }
            // If the stored camera were not added back when the server does not list it, it could
            // not be selected and the box would show blank.
            if (_connectionInfo.CameraInfo != null && !_camera.Items.Contains(_connectionInfo.CameraInfo))
                _camera.Items.Add(_connectionInfo.CameraInfo);
            if (_connectionInfo.TransactSource != null && !_transactSource.Items.Contains(_connectionInfo.TransactSource))
                _transactSource.Items.Add(_connectionInfo.TransactSource);
            _camera.SelectedItem = _connectionInfo.CameraInfo;
            _transactSource.SelectedItem = _connectionInfo.TransactSource;
        }

        private DataStorage.EventInfo FindEvent(string listName)
        {
            foreach (DataStorage.EventInfo eventInfo in _connectionInfo.IpLists)
            {
                // The first entry with a matching name wins; when none matches, the method returns
                // null.
                if (eventInfo.Listname == listName)
                    return eventInfo;
            }
            return null;
        }

        private void ConnectionUpdated()
        {
            // The panel's own update notification goes out before the static event.
            FireUpdateDataEvent();
            if (IntradaUpdatedEvent != null)
                IntradaUpdatedEvent();
        }

        private void Name_TextChanged(object sender, EventArgs e)
        {
            // Skips when the text already equals the stored name, so a non-change raises no
            // update.
            if (_loading || _connectionInfo.Name == _name.Text)
                return;
            _connectionInfo.Name = _name.Text;
            ConnectionUpdated();
        }

        private void Port_ValueChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            _connectionInfo.Port = (int)_port.Value;
            ConnectionUpdated();
        }

        private void Protocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            _connectionInfo.Protocol = (string)_protocol.SelectedItem;
            ConnectionUpdated();
        }

        /// <summary>
        /// A connection is made active only while the licence allows one more, as when adding one.
        /// </summary>
        private void Active_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            // Refuses only a new check, and only when the active count has already reached the
            // licence limit. For example, with AllowedConnections 2 and a count of 2, the test 2 >
            // 1 holds and the box is cleared again.
            if (_active.Checked && DataStorage.GetInstance().GetActiveConnectionCount() > DataStorage.GetInstance().AllowedConnections - 1)
            {
                MessageBox.Show(Resources.NumberOfConnections,
                    Resources.NumberOfConnectionsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // _loading stops the reset from re-entering this handler and writing false to the
                // record.
                _loading = true;
                _active.Checked = false;
                _loading = false;
                return;
            }
            _connectionInfo.Active = _active.Checked;
            ConnectionUpdated();
        }

        private void Server_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            _connectionInfo.ServerInfo = (DataStorage.ServerInfo)_server.SelectedItem;
            // Refilling the camera and source lists sets their SelectedItem, which would otherwise
            // run their handlers mid-rebuild. The earlier camera and source stay chosen, and they
            // are added to the lists if the new server lacks them.
            _loading = true;
            FillServerChoices();
            _loading = false;
            ConnectionUpdated();
        }

        private void Camera_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            _connectionInfo.CameraInfo = (DataStorage.CameraInfo)_camera.SelectedItem;
            ConnectionUpdated();
        }

        private void TransactSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;
            _connectionInfo.TransactSource = (DataStorage.TransactSourceInfo)_transactSource.SelectedItem;
            ConnectionUpdated();
        }

        private void Lists_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_loading)
                return;
            string listName = (string)_lists.Items[e.Index];
            ArrayList ipLists = _connectionInfo.IpLists;
            // ItemCheck fires before the box changes, so the new state comes from e.NewValue
            // rather than from the control.
            if (e.NewValue == CheckState.Checked)
            {
                DataStorage.EventInfo eventInfo = new DataStorage.EventInfo();
                eventInfo.Listname = listName;
                ipLists.Add(eventInfo);
            }
            else
            {
                // When no entry matches, FindEvent returns null and ArrayList.Remove does nothing.
                ipLists.Remove(FindEvent(listName));
            }
            // The same list, changed in place, is written back through the property.
            _connectionInfo.IpLists = ipLists;
            ConnectionUpdated();
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this._name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._port = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this._protocol = new System.Windows.Forms.ComboBox();
            this._active = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this._server = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this._camera = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this._transactSource = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this._lists = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._port)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._name);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._port);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._protocol);
            this.groupBox1.Controls.Add(this._active);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this._server);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this._camera);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this._transactSource);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this._lists);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 634);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "&Name:";
            // 
            // _name
            // 
            this._name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._name.Location = new System.Drawing.Point(9, 32);
            this._name.Name = "_name";
            this._name.Size = new System.Drawing.Size(499, 20);
            this._name.TabIndex = 1;
            this._name.TextChanged += new System.EventHandler(this.Name_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "&Port:";
            // 
            // _port
            // 
            this._port.Location = new System.Drawing.Point(9, 71);
            this._port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._port.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._port.Name = "_port";
            this._port.Size = new System.Drawing.Size(100, 20);
            this._port.TabIndex = 3;
            this._port.Value = new decimal(new int[] {
            9090,
            0,
            0,
            0});
            this._port.ValueChanged += new System.EventHandler(this.Port_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(126, 55);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "P&rotocol:";
            // 
            // _protocol
            // 
            this._protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._protocol.Items.AddRange(new object[] {
            "TCP",
            "UDP"});
            this._protocol.Location = new System.Drawing.Point(129, 71);
            this._protocol.Name = "_protocol";
            this._protocol.Size = new System.Drawing.Size(100, 21);
            this._protocol.TabIndex = 5;
            this._protocol.SelectedIndexChanged += new System.EventHandler(this.Protocol_SelectedIndexChanged);
            // 
            // _active
            // 
            this._active.AutoSize = true;
            this._active.Location = new System.Drawing.Point(249, 73);
            this._active.Name = "_active";
            this._active.TabIndex = 6;
            this._active.Text = "A&ctive";
            this._active.CheckedChanged += new System.EventHandler(this.Active_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 100);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "&Video server:";
            // 
            // _server
            // 
            this._server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._server.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._server.Location = new System.Drawing.Point(9, 116);
            this._server.Name = "_server";
            this._server.Size = new System.Drawing.Size(499, 21);
            this._server.TabIndex = 8;
            this._server.SelectedIndexChanged += new System.EventHandler(this.Server_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 145);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "C&amera:";
            // 
            // _camera
            // 
            this._camera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._camera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._camera.Location = new System.Drawing.Point(9, 161);
            this._camera.Name = "_camera";
            this._camera.Size = new System.Drawing.Size(499, 21);
            this._camera.TabIndex = 10;
            this._camera.SelectedIndexChanged += new System.EventHandler(this.Camera_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 190);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "&Transaction source:";
            // 
            // _transactSource
            // 
            this._transactSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._transactSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._transactSource.Location = new System.Drawing.Point(9, 206);
            this._transactSource.Name = "_transactSource";
            this._transactSource.Size = new System.Drawing.Size(499, 21);
            this._transactSource.TabIndex = 12;
            this._transactSource.SelectedIndexChanged += new System.EventHandler(this.TransactSource_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 235);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "Positive address &lists:";
            // 
            // _lists
            // 
            this._lists.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lists.CheckOnClick = true;
            this._lists.Location = new System.Drawing.Point(9, 251);
            this._lists.Name = "_lists";
            this._lists.Size = new System.Drawing.Size(499, 377);
            this._lists.TabIndex = 14;
            this._lists.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.Lists_ItemCheck);
            // 
            // GenericConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "GenericConnection";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._port)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
