namespace GenericAdmin
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._appStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this._serverStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.addServerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addConnectionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addListToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.startServerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopServerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.restartServerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.eventMapToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._setupViewer = new GenericAdmin.AppControls.ConfTreeView();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this._menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.startServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driverLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testConnectionSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._statusStrip.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this._menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "Folder Closed Flat 16 n p.png");
            this._imageList.Images.SetKeyName(1, "Folder Open Flat 16 n p.png");
            this._imageList.Images.SetKeyName(2, "Recorder - Running 16 n p.png");
            this._imageList.Images.SetKeyName(3, "Server - Running 16 n p.png");
            this._imageList.Images.SetKeyName(4, "List 16 n p.png");
            this._imageList.Images.SetKeyName(5, "");
            this._imageList.Images.SetKeyName(6, "Server - Running 16 d p.png");
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._appStatus,
            this._serverStatus});
            this._statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this._statusStrip.Location = new System.Drawing.Point(0, 684);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(779, 22);
            this._statusStrip.TabIndex = 3;
            this._statusStrip.Text = "statusStrip1";
            // 
            // _appStatus
            // 
            this._appStatus.Name = "_appStatus";
            this._appStatus.Size = new System.Drawing.Size(38, 17);
            this._appStatus.Text = "Ready";
            // 
            // _serverStatus
            // 
            this._serverStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this._serverStatus.Image = global::GenericAdmin.Configuration.Properties.Resources.Server_Running_16_n_p;
            this._serverStatus.Name = "_serverStatus";
            this._serverStatus.Size = new System.Drawing.Size(101, 17);
            this._serverStatus.Spring = true;
            this._serverStatus.Text = "Server: Running";
            // 
            // _toolStrip
            // 
            this._toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.toolStripSeparator6,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.deleteToolStripButton,
            this.toolStripSeparator7,
            this.addServerToolStripButton,
            this.addConnectionToolStripButton,
            this.addListToolStripButton,
            this.toolStripSeparator4,
            this.refreshToolStripButton,
            this.toolStripSeparator2,
            this.startServerToolStripButton,
            this.stopServerToolStripButton,
            this.restartServerToolStripButton,
            this.toolStripSeparator5,
            this.eventMapToolStripButton,
            this.toolStripSeparator1,
            this.helpToolStripButton});
            this._toolStrip.Location = new System.Drawing.Point(3, 24);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(370, 25);
            this._toolStrip.TabIndex = 4;
            this._toolStrip.Text = "toolStrip1";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.FileSave_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Cut_16_n_p;
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.cutToolStripButton.Text = "C&ut";
            this.cutToolStripButton.Click += new System.EventHandler(this.EditCut_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Copy_16_n_p;
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.EditCopy_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Paste_16_n_p;
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.EditPaste_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Red_Delete_16_n_p;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteToolStripButton.Text = "Delete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.EditDelete_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // addServerToolStripButton
            // 
            this.addServerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addServerToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Add_Recorder_Running_16_n_p;
            this.addServerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addServerToolStripButton.Name = "addServerToolStripButton";
            this.addServerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addServerToolStripButton.Text = "Add Server";
            this.addServerToolStripButton.Click += new System.EventHandler(this.ConfigurationAddServer_Click);
            // 
            // addConnectionToolStripButton
            // 
            this.addConnectionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addConnectionToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Add_Server_Running_16_n_p;
            this.addConnectionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addConnectionToolStripButton.Name = "addConnectionToolStripButton";
            this.addConnectionToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addConnectionToolStripButton.Text = "Add Connection";
            this.addConnectionToolStripButton.Click += new System.EventHandler(this.ConfigurationAddConnection_Click);
            // 
            // addListToolStripButton
            // 
            this.addListToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addListToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Add_List_16_n_p;
            this.addListToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addListToolStripButton.Name = "addListToolStripButton";
            this.addListToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addListToolStripButton.Text = "Add Positive Address List";
            this.addListToolStripButton.Click += new System.EventHandler(this.ConfigurationAddList_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Refresh_16_n_p;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.Click += new System.EventHandler(this.ConfigurationRefresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // startServerToolStripButton
            // 
            this.startServerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startServerToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Server_Running_16_n_p;
            this.startServerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.startServerToolStripButton.Name = "startServerToolStripButton";
            this.startServerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.startServerToolStripButton.Text = "Start Server";
            this.startServerToolStripButton.Click += new System.EventHandler(this.ToolsStartService_Click);
            // 
            // stopServerToolStripButton
            // 
            this.stopServerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopServerToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Server_Stopped_16_n_p;
            this.stopServerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopServerToolStripButton.Name = "stopServerToolStripButton";
            this.stopServerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.stopServerToolStripButton.Text = "Stop Server";
            this.stopServerToolStripButton.Click += new System.EventHandler(this.ToolsStopService_Click);
            // 
            // restartServerToolStripButton
            // 
            this.restartServerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.restartServerToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("restartServerToolStripButton.Image")));
            this.restartServerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.restartServerToolStripButton.Name = "restartServerToolStripButton";
            this.restartServerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.restartServerToolStripButton.Text = "Restart Server";
            this.restartServerToolStripButton.Click += new System.EventHandler(this.ToolsRestartService_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // eventMapToolStripButton
            // 
            this.eventMapToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.eventMapToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("eventMapToolStripButton.Image")));
            this.eventMapToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.eventMapToolStripButton.Name = "eventMapToolStripButton";
            this.eventMapToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.eventMapToolStripButton.Text = "Event map tool";
            this.eventMapToolStripButton.Click += new System.EventHandler(this.eventMapToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = global::GenericAdmin.Configuration.Properties.Resources.Help_Blue_16_n_p;
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            this.helpToolStripButton.Click += new System.EventHandler(this.HelpContents_Click);
            // 
            // _splitContainer
            // 
            this._splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._setupViewer);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(229)))), ((int)(((byte)(244)))));
            this._splitContainer.Panel2MinSize = 134;
            this._splitContainer.Size = new System.Drawing.Size(779, 635);
            this._splitContainer.SplitterDistance = 259;
            this._splitContainer.TabIndex = 5;
            // 
            // _setupViewer
            // 
            this._setupViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._setupViewer.ImageIndex = 0;
            this._setupViewer.ImageList = this._imageList;
            this._setupViewer.Location = new System.Drawing.Point(0, 0);
            this._setupViewer.Name = "_setupViewer";
            this._setupViewer.SelectedImageIndex = 0;
            this._setupViewer.Size = new System.Drawing.Size(255, 631);
            this._setupViewer.TabIndex = 0;
            this._setupViewer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._setupViewer_AfterSelect);
            this._setupViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this._setupViewer_MouseDown);
            this._setupViewer.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._setupViewer_BeforeSelect);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this._splitContainer);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(779, 635);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(779, 684);
            this.toolStripContainer1.TabIndex = 6;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this._menuStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this._toolStrip);
            // 
            // _menuStrip
            // 
            this._menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this._menuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this._menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.editToolStripMenuItem1,
            this.configurationStripMenuItem,
            this.toolsToolStripMenuItem1,
            this.helpToolStripMenuItem1});
            this._menuStrip.Location = new System.Drawing.Point(0, 0);
            this._menuStrip.Name = "_menuStrip";
            this._menuStrip.Size = new System.Drawing.Size(779, 24);
            this._menuStrip.TabIndex = 5;
            this._menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.toolStripSeparator9,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem1.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.FileSave_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(144, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.FileExit_Click);
            // 
            // editToolStripMenuItem1
            // 
            this.editToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator11,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator12,
            this.selectAllToolStripMenuItem});
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem1.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.EditUndo_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Z))));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.redoToolStripMenuItem.Text = "&Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.EditRedo_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(175, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Cut_16_n_p;
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.EditCut_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Copy_16_n_p;
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.EditCopy_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Paste_16_n_p;
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.EditPaste_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Red_Delete_16_n_p;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.EditDelete_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(175, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.selectAllToolStripMenuItem.Text = "Select &All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.EditSelectAll_Click);
            // 
            // configurationStripMenuItem
            // 
            this.configurationStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addServerToolStripMenuItem,
            this.addConnectionToolStripMenuItem,
            this.addListToolStripMenuItem,
            this.toolStripSeparator3,
            this.refreshToolStripMenuItem});
            this.configurationStripMenuItem.Name = "configurationStripMenuItem";
            this.configurationStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.configurationStripMenuItem.Text = "&Configuration";
            // 
            // addServerToolStripMenuItem
            // 
            this.addServerToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Add_Recorder_Running_16_n_p;
            this.addServerToolStripMenuItem.Name = "addServerToolStripMenuItem";
            this.addServerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Alt)));
            this.addServerToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.addServerToolStripMenuItem.Text = "Add &Server";
            this.addServerToolStripMenuItem.Click += new System.EventHandler(this.ConfigurationAddServer_Click);
            // 
            // addConnectionToolStripMenuItem
            // 
            this.addConnectionToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Add_Server_Running_16_n_p;
            this.addConnectionToolStripMenuItem.Name = "addConnectionToolStripMenuItem";
            this.addConnectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Alt)));
            this.addConnectionToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.addConnectionToolStripMenuItem.Text = "Add &Connection";
            this.addConnectionToolStripMenuItem.Click += new System.EventHandler(this.ConfigurationAddConnection_Click);
            // 
            // addListToolStripMenuItem
            // 
            this.addListToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Add_List_16_n_p;
            this.addListToolStripMenuItem.Name = "addListToolStripMenuItem";
            this.addListToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Alt)));
            this.addListToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.addListToolStripMenuItem.Text = "Add &Positive Address List";
            this.addListToolStripMenuItem.Click += new System.EventHandler(this.ConfigurationAddList_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(213, 6);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Refresh_16_n_p;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.refreshToolStripMenuItem.Text = "R&efresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.ConfigurationRefresh_Click);
            // 
            // toolsToolStripMenuItem1
            // 
            this.toolsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startServiceToolStripMenuItem,
            this.stopServiceToolStripMenuItem,
            this.restartServiceToolStripMenuItem,
            this.viewLogFileToolStripMenuItem,
            this.testConnectionSettingsToolStripMenuItem});
            this.toolsToolStripMenuItem1.Name = "toolsToolStripMenuItem1";
            this.toolsToolStripMenuItem1.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem1.Text = "&Tools";
            // 
            // startServiceToolStripMenuItem
            // 
            this.startServiceToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Server_Running_16_n_p;
            this.startServiceToolStripMenuItem.Name = "startServiceToolStripMenuItem";
            this.startServiceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.startServiceToolStripMenuItem.Text = "&Start Server";
            this.startServiceToolStripMenuItem.Click += new System.EventHandler(this.ToolsStartService_Click);
            // 
            // stopServiceToolStripMenuItem
            // 
            this.stopServiceToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Server_Stopped_16_n_p;
            this.stopServiceToolStripMenuItem.Name = "stopServiceToolStripMenuItem";
            this.stopServiceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.stopServiceToolStripMenuItem.Text = "S&top Server";
            this.stopServiceToolStripMenuItem.Click += new System.EventHandler(this.ToolsStopService_Click);
            // 
            // restartServiceToolStripMenuItem
            // 
            this.restartServiceToolStripMenuItem.Image = global::GenericAdmin.Configuration.Properties.Resources.Server_Restart_16_n_p;
            this.restartServiceToolStripMenuItem.Name = "restartServiceToolStripMenuItem";
            this.restartServiceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.restartServiceToolStripMenuItem.Text = "&Restart Server";
            this.restartServiceToolStripMenuItem.Click += new System.EventHandler(this.ToolsRestartService_Click);
            // 
            // viewLogFileToolStripMenuItem
            // 
            this.viewLogFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.driverLogToolStripMenuItem,
            this.serverLogToolStripMenuItem});
            this.viewLogFileToolStripMenuItem.Name = "viewLogFileToolStripMenuItem";
            this.viewLogFileToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.viewLogFileToolStripMenuItem.Text = "&View Log File";
            // 
            // driverLogToolStripMenuItem
            // 
            this.driverLogToolStripMenuItem.Name = "driverLogToolStripMenuItem";
            this.driverLogToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F9 | System.Windows.Forms.Keys.Alt)));
            this.driverLogToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.driverLogToolStripMenuItem.Text = "&Driver Log";
            this.driverLogToolStripMenuItem.Click += new System.EventHandler(this.driverLogToolStripMenuItem_Click);
            // 
            // serverLogToolStripMenuItem
            // 
            this.serverLogToolStripMenuItem.Name = "serverLogToolStripMenuItem";
            this.serverLogToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F10 | System.Windows.Forms.Keys.Alt)));
            this.serverLogToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.serverLogToolStripMenuItem.Text = "&Server Log";
            this.serverLogToolStripMenuItem.Click += new System.EventHandler(this.serverLogToolStripMenuItem_Click);
            // 
            // testConnectionSettingsToolStripMenuItem
            // 
            this.testConnectionSettingsToolStripMenuItem.Name = "testConnectionSettingsToolStripMenuItem";
            this.testConnectionSettingsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.testConnectionSettingsToolStripMenuItem.Text = "Test &Connection Settings...";
            this.testConnectionSettingsToolStripMenuItem.Click += new System.EventHandler(this.ToolsTestConnectionSettings_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem1,
            this.searchToolStripMenuItem1,
            this.toolStripSeparator13,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem1.Text = "&Help";
            // 
            // contentsToolStripMenuItem1
            // 
            this.contentsToolStripMenuItem1.Image = global::GenericAdmin.Configuration.Properties.Resources.Help_Blue_16_n_p;
            this.contentsToolStripMenuItem1.Name = "contentsToolStripMenuItem1";
            this.contentsToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contentsToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.contentsToolStripMenuItem1.Text = "&Contents";
            this.contentsToolStripMenuItem1.Click += new System.EventHandler(this.HelpContents_Click);
            // 
            // searchToolStripMenuItem1
            // 
            this.searchToolStripMenuItem1.Name = "searchToolStripMenuItem1";
            this.searchToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.searchToolStripMenuItem1.Text = "&Search";
            this.searchToolStripMenuItem1.Click += new System.EventHandler(this.HelpSearch_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(145, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.HelpAbout_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 706);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this._statusStrip);
            this.MinimumSize = new System.Drawing.Size(600, 700);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Examplesoft XPA 2.0 Administrator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnalyticsConf_FormClosing);
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this._menuStrip.ResumeLayout(false);
            this._menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.StatusStrip _statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _appStatus;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip _menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem stopServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem restartServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel _serverStatus;
        private System.Windows.Forms.ToolStripMenuItem startServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton startServerToolStripButton;
        private System.Windows.Forms.ToolStripButton stopServerToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem configurationStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addListToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton addServerToolStripButton;
        private System.Windows.Forms.ToolStripButton addConnectionToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private AppControls.ConfTreeView _setupViewer;
        private System.Windows.Forms.ToolStripButton restartServerToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem viewLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testConnectionSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton addListToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton eventMapToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem driverLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addConnectionToolStripMenuItem;
    }
}
