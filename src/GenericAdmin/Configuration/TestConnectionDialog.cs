/*
 * Runs a fixed sequence of three connection tests on a background thread. Results are reported
 * through a TestDirector that writes to the test list and the error list. The tests are created in
 * the constructor and start only once the form is shown. Each test is finalized when the form
 * closes, whether it ran or not.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GenericAdmin.AppControls;
using GenericAdmin.Configuration.Properties;
using static GenericAdmin.DataStorage;

namespace GenericAdmin.Configuration
{
    /// <summary>
    /// Tools > Test connection settings: runs the tests of one connection one after another on a
    /// worker thread, each given the result so far, and shows their progress and errors.
    /// </summary>
    class TestConnectionDialog : Form
    {
        private TestDirector _testDirector;
        private List<ConnectionTest> _tests = new List<ConnectionTest>();
        private Thread _testThread;

        private TestListView _testList;
        private ColumnHeader _testColumn;
        private ColumnHeader _statusColumn;
        private ImageList _statusImages;
        private Label _errorLabel;
        private ErrorListBox _errorList;
        private Button _close;

        public TestConnectionDialog(ConnectionInfo connectionInfo)
        {
            InitializeComponent();
            Icon = ConfToolGlobals.ApplicationIcon;
            // Images are added in a fixed order, so their indices in the test list's
            // SmallImageList are 0 to 3 in the order listed.
            _statusImages.Images.Add(Resources.Server_Indeterminate_16_n_p);
            _statusImages.Images.Add(Resources.Server_Running_16_n_p);
            _statusImages.Images.Add(Resources.Server_Stopped_16_n_p);
            _statusImages.Images.Add(Resources.Error_Round_Red_16_n_p);

            _testDirector = new TestDirector(_testList, _errorList);
            // The order in which the tests are added here is the order in which RunTests executes
            // them.
            _tests.Add(new TestStartStopService(connectionInfo, _testDirector));
            _tests.Add(new TestTransactConnection(connectionInfo, _testDirector));
            _tests.Add(new TestTransactProvider(connectionInfo, _testDirector));
        }

        private void RunTests()
        {
            try
            {
                foreach (ConnectionTest test in _tests)
                {
                    test.ExecuteTest(_testDirector.TestStatus);
                }
            }
            catch (InvalidOperationException)
            {
                // The dialog was closed while a test was running.
            }
        }

        private void TestConnectionDialog_Shown(object sender, EventArgs e)
        {
            // Starting from Shown lets the dialog appear before any test runs. IsBackground keeps
            // the thread from holding the process open after the window closes.
            _testThread = new Thread(RunTests);
            _testThread.IsBackground = true;
            _testThread.Start();
        }

        private void TestConnectionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FinalizeTest is called on every test, including any that had not started yet.
            foreach (ConnectionTest test in _tests)
            {
                test.FinalizeTest();
            }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this._testList = new GenericAdmin.AppControls.TestListView();
            this._testColumn = new System.Windows.Forms.ColumnHeader();
            this._statusColumn = new System.Windows.Forms.ColumnHeader();
            this._statusImages = new System.Windows.Forms.ImageList();
            this._errorLabel = new System.Windows.Forms.Label();
            this._errorList = new GenericAdmin.AppControls.ErrorListBox();
            this._close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _testList
            // 
            this._testList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._testList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._testColumn,
            this._statusColumn});
            this._testList.FullRowSelect = true;
            this._testList.Location = new System.Drawing.Point(12, 12);
            this._testList.Name = "_testList";
            this._testList.Size = new System.Drawing.Size(460, 100);
            this._testList.SmallImageList = this._statusImages;
            this._testList.TabIndex = 0;
            this._testList.View = System.Windows.Forms.View.Details;
            // 
            // _testColumn
            // 
            this._testColumn.Text = "Test";
            this._testColumn.Width = 300;
            // 
            // _statusColumn
            // 
            this._statusColumn.Text = "Status";
            this._statusColumn.Width = 140;
            // 
            // _statusImages
            // 
            this._statusImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this._statusImages.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // _errorLabel
            // 
            this._errorLabel.AutoSize = true;
            this._errorLabel.Location = new System.Drawing.Point(9, 120);
            this._errorLabel.Name = "_errorLabel";
            this._errorLabel.TabIndex = 1;
            this._errorLabel.Text = "Errors:";
            // 
            // _errorList
            // 
            this._errorList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._errorList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this._errorList.Location = new System.Drawing.Point(12, 136);
            this._errorList.Name = "_errorList";
            this._errorList.Size = new System.Drawing.Size(460, 150);
            this._errorList.TabIndex = 2;
            // 
            // _close
            // 
            this._close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._close.Location = new System.Drawing.Point(397, 296);
            this._close.Name = "_close";
            this._close.Size = new System.Drawing.Size(75, 23);
            this._close.TabIndex = 3;
            this._close.Text = "Close";
            // 
            // TestConnectionDialog
            // 
            this.CancelButton = this._close;
            this.ClientSize = new System.Drawing.Size(484, 331);
            this.Controls.Add(this._testList);
            this.Controls.Add(this._errorLabel);
            this.Controls.Add(this._errorList);
            this.Controls.Add(this._close);
            this.MinimizeBox = false;
            this.Name = "TestConnectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Connection Settings";
            this.Shown += new System.EventHandler(this.TestConnectionDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestConnectionDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
