/*
 * Shows the MAC address of the first IP-enabled network adapter and lets the user enter a software
 * license code and a connection license key, both read from and written back to the shared
 * DataStorage. RefreshData reloads both codes, refreshes InstallationType, recomputes the allowed
 * connection count through CalculateLicenses and repaints the status label. Each Set button runs
 * ChangeLicense, which asks for confirmation when the new count falls below the active
 * connections. It then stores the code, updates InstallationType and notifies the subscribers of
 * the static CLKChangedEvent. An Application.Idle handler enables the Set buttons and the key box
 * only when their input differs from the stored value and passes its checks.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Management;

namespace GenericAdmin.UserControls
{
/// <summary>
/// Panel for license management.
/// </summary>
public class LicenseCheck : GenericAdmin.Configuration.UserControls.ConfPanel
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.TextBox _txCLK;
	private System.Windows.Forms.TextBox _txMAC;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label _lbConnections;
	public System.Windows.Forms.Button _btnSetCLK;
	private System.Windows.Forms.TextBox _txSLC;
	private System.Windows.Forms.Label label3;
	public System.Windows.Forms.Button _btnSetSLC;
	public System.Windows.Forms.Button _btnCopyMAC;

	private DataStorage _dataStore = DataStorage.GetInstance();	
	
	/// <summary>
	/// Copies of the status label's last text and colour, set by UpdateLicenseInfo and exposed
	/// through the public properties below.
	/// </summary>
	private string _licenseStatus;
	private Color _licenseStatusColor;

	public string LicenseStatus { get { return _licenseStatus; } set { _licenseStatus = value; } }
	public Color LicenseStatusColor { get { return _licenseStatusColor; } set { _licenseStatusColor = value; } }


    
    //***********************************************

    //defines a delegate - signature is arbitrary - mine takes no params.
    public delegate void ConnectionLicenseKeyChanged();

    /// <summary>
    /// Backing delegate for the static event, shared by every instance; the Synchronized accessors
    /// hold a lock on the type while adding and removing. LicenseHasChanged invokes it directly.
    /// </summary>
    static ConnectionLicenseKeyChanged _clkChanged;

    public static event ConnectionLicenseKeyChanged CLKChangedEvent
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { _clkChanged += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { _clkChanged -= value; }
    }

    //***********************************************

	public LicenseCheck()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		// The MAC is read once, at construction. The Idle handler then re-evaluates the button
		// states each time the message queue empties.
		_txMAC.Text = GetMACAddress();
		Application.Idle += new EventHandler(Application_Idle);
	}

    /*
     * In order for panel not to be blank when started.
     */
    public override void SetConfigurationData(object data)
    {
        // The passed data is ignored; the panel always reloads from DataStorage.
        RefreshData();
    }


    /// <summary>
    /// Refreshes all data in the panel and calls FireUpdateDataEvent. 
    /// </summary>
    public override void RefreshData()
    {
        // The key must be in _txCLK before CalculateLicenses runs, because that method reads the
        // text box. RefreshInstallationType must also run before InstType is read.
        _txSLC.Text = _dataStore.SoftwareLicenseCode;
	    _txCLK.Text = _dataStore.ConnectionLicenseKey; 
        InstallationType.RefreshInstallationType();

        int allowedConnections = CalculateLicenses(InstallationType.InstType);
		// The count is written only when it differs; UpdateLicenseInfo then reads the stored
		// value.
		if (_dataStore.AllowedConnections != allowedConnections)
		{
			_dataStore.AllowedConnections = allowedConnections;
		}
		UpdateLicenseInfo();
		FireUpdateDataEvent();
	}

	/// <summary>
	/// Check validity of fields in the panel.
	/// </summary>
	/// <returns>True if input is valid.</returns>
	public override bool ValidateInput()
	{
		// Both checks return true, so this always reports valid input.
		return (ValidateCLK() && ValidateSLC()); 
	}

	private bool ValidateCLK()
	{
		bool retVal;

		retVal = true;

		return retVal;
	}

	private bool ValidateSLC()
	{
		return true; 
	}

	// Use checkerManaged.DLL to validate license
	//   returns -1 if key is missing
	private int CalculateLicenses(int instType)
	{
		// Trial installations (type 0) get the fixed trial allowance whatever the key. Otherwise
		// an empty key gives -1, and any other key is passed with the serial number to
		// LicensCheck, whose result is returned unchanged.
		VideoOS.Analytics.Check check = new VideoOS.Analytics.Check();

		if(instType == 0) 
		{
			return InstallationType.AllowedConnectionsTrial;
		}
		else if (_txCLK.Text == "")
		{
			return -1;  //  key is missing
		}
		else
		{
			return check.LicensCheck(_txCLK.Text, ConfToolGlobals.SerialNumber); 
		}
	}

    /// <summary>
    /// A trial shows the days left in blue, or expired in red. Otherwise an empty key shows red, a
    /// positive stored count shows blue with the count, and 0 or -1 shows red as not valid.
    /// </summary>
    private void UpdateLicenseInfo()
	{
		if (InstallationType.InstType == 0)
		{
			// Positive days left mean an active trial; zero or a negative value is shown as
			// expired.
			int daysLeft = InstallationType.TrialPeriodHasExpired();
			if (daysLeft > 0)
			{
				_lbConnections.Text = string.Format(Configuration.Properties.Resources.TrialVersionDays, daysLeft); 
				_lbConnections.ForeColor = Color.Blue;
			}
			else
			{
				_lbConnections.Text = Configuration.Properties.Resources.TrialVersionExpired; 
				_lbConnections.ForeColor = Color.Red;
			}
		}
		else
		{
			if(_txCLK.Text == "")
			{
				_lbConnections.Text = Configuration.Properties.Resources.NoLicenseKey; 
				_lbConnections.ForeColor = Color.Red;
			}
			else if(_dataStore.AllowedConnections > 0)
			{
				_lbConnections.Text = string.Format(Configuration.Properties.Resources.ValidLicenses, _dataStore.AllowedConnections); 
				_lbConnections.ForeColor = Color.Blue;
			}
			else
			{
				_lbConnections.Text = Configuration.Properties.Resources.LicenseNotValid; 
				_lbConnections.ForeColor = Color.Red;
			}
		}

		LicenseStatus = _lbConnections.Text;
		LicenseStatusColor = _lbConnections.ForeColor;

	}

	/// <summary>
	/// Extract network adapter MAC address.
	/// </summary>
	/// <returns>MAC address</returns>
	private string GetMACAddress()
	{
		// Queries WMI. The first adapter in enumeration order with IPEnabled set supplies the
		// address; the rest are only disposed.
		ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
		ManagementObjectCollection moc = mc.GetInstances();
		string mac = string.Empty;
		foreach (ManagementObject mo in moc)
		{
			if (mac == string.Empty)
			{
				if ((bool)mo["IPEnabled"])
					mac = mo["MacAddress"].ToString();
			}
			mo.Dispose();
		}

		// Colons become hyphens. With no IP-enabled adapter the result is an empty string.
		mac = mac.Replace(":", "-");
		return mac; 
	}

	private void _copyMAC_Click(object sender, System.EventArgs e)
	{
		Clipboard.SetDataObject(_txMAC.Text);
	}

	/*
	 * Calculate number of licences based on current type and clk.
	 * If the new number is too low to cover active cameras, ask the user before proceeding.
	 * Otherwise set it in dataStore.
	 * returns true if number of allowedconnections was set.
	 */
	private bool ChangeLicense(int instType)
	{
		int connections = -1;
		int activeConnections = 0;

		connections = CalculateLicenses(instType);
		// A negative result, such as -1 for a missing key, is clamped to 0, so it counts as no
		// connections.
		connections = Math.Max(connections, 0);

		activeConnections   = _dataStore.GetActiveConnectionCount();

		string question = string.Format(Configuration.Properties.Resources.LessAllowedConnections,
					_dataStore.GetActiveConnectionCount() - (connections < 0 ? 0 : connections));
        // The prompt appears only when the new count is below the active count, because ||
        // short-circuits. Example: 3 active and 1 allowed asks about 2 connections, and only Yes
        // stores the new count.
        if (connections >= activeConnections  || 
			MessageBox.Show(question, 
			Configuration.Properties.Resources.LessAllowedConnectionsCaption,
			MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			_dataStore.AllowedConnections = connections;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The label and the properties are updated before the static delegate runs, so subscribers
	/// read the new status.
	/// </summary>
	private void LicenseHasChanged()
	{
		UpdateLicenseInfo();
		FireUpdateDataEvent();

        _clkChanged();

    }

	private void _setSLC_Click(object sender, System.EventArgs e)
	{
        // The installation type comes from the entered code, not from the current InstType, so the
        // count is computed for the new code before that code is stored.
        if (!InstallationType.CheckSoftwareLicenseCode(_txSLC.Text))
        {
            MessageBox.Show(Configuration.Properties.Resources.InvalidSoftwareLicenseCode,
                Configuration.Properties.Resources.InvalidInputCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);

            _txSLC.Focus();
        }
		else if(ChangeLicense(InstallationType.GetInstallationType(_txSLC.Text))) // Change license based on _txSLC.Text.
		{
			_dataStore.SoftwareLicenseCode = _txSLC.Text;
            InstallationType.SetSoftwareLicenseCode(_dataStore.SoftwareLicenseCode);

			LicenseHasChanged();
			// Only the software code path updates the main window's title bar.
			MainForm.GetInstance().UpdateTitlebar(true);
		}
	}

	private void _setCLK_Click(object sender, System.EventArgs e)
	{
		// An unchanged key returns at once, so no prompt or event fires.
		if (_txCLK.Text.Equals(_dataStore.ConnectionLicenseKey)) return; 

		// CalculateLicenses reads _txCLK, so the count comes from the new key under the current
		// installation type, before the key is stored.
		if (ChangeLicense(InstallationType.InstType)) 
		{
			_dataStore.ConnectionLicenseKey = _txCLK.Text; 
            InstallationType.SetConnectionLicenseKey(_dataStore.ConnectionLicenseKey);

            LicenseHasChanged();
		}
	}

	/*
	 * Enable/disable the CLK entrybox and the Set buttons.
	 */
	private void Application_Idle(object sender, EventArgs e)
	{
		// Any exception is swallowed, so a failing check leaves the enablement as it was.
		try
		{
			int t      = InstallationType.GetInstallationType(_txSLC.Text); 
			// Types 1 and 2 count as licensed. Set SLC needs a changed, valid, licensed code; Set
			// CLK needs a changed key with a non-negative count; the key box opens only for a
			// valid licensed code.
			bool license  = t == 2 || t == 1;
			bool slcOk    = InstallationType.CheckSoftwareLicenseCode(_txSLC.Text);
            _btnSetSLC.Enabled = _txSLC.Text.Equals(_dataStore.SoftwareLicenseCode) || !license ? false : slcOk; // Disable if SLC is not different or not a license
			_btnSetCLK.Enabled = (!_txCLK.Text.Equals(_dataStore.ConnectionLicenseKey) && !(CalculateLicenses(InstallationType.InstType)  < 0));
			_txCLK.Enabled     = license && slcOk;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Designer components are released only on an explicit Dispose, not from a finalizer.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._lbConnections = new System.Windows.Forms.Label();
            this._txSLC = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._txCLK = new System.Windows.Forms.TextBox();
            this._btnCopyMAC = new System.Windows.Forms.Button();
            this._btnSetSLC = new System.Windows.Forms.Button();
            this._txMAC = new System.Windows.Forms.TextBox();
            this._btnSetCLK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Connection &License key (CLK):";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._lbConnections);
            this.groupBox1.Controls.Add(this._txSLC);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._txCLK);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._btnCopyMAC);
            this.groupBox1.Controls.Add(this._btnSetSLC);
            this.groupBox1.Controls.Add(this._txMAC);
            this.groupBox1.Controls.Add(this._btnSetCLK);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 634);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "License management";
            // 
            // _lbConnections
            // 
            this._lbConnections.AutoSize = true;
            this._lbConnections.ForeColor = System.Drawing.Color.Red;
            this._lbConnections.Location = new System.Drawing.Point(6, 139);
            this._lbConnections.Name = "_lbConnections";
            this._lbConnections.Size = new System.Drawing.Size(97, 13);
            this._lbConnections.TabIndex = 10;
            this._lbConnections.Text = "No active licenses.";
            // 
            // _txSLC
            // 
            this._txSLC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txSLC.Location = new System.Drawing.Point(9, 77);
            this._txSLC.Name = "_txSLC";
            this._txSLC.Size = new System.Drawing.Size(425, 20);
            this._txSLC.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(149, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Software License &Code (SLC):";
            // 
            // _txCLK
            // 
            this._txCLK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txCLK.Location = new System.Drawing.Point(9, 116);
            this._txCLK.Name = "_txCLK";
            this._txCLK.Size = new System.Drawing.Size(425, 20);
            this._txCLK.TabIndex = 8;
            // 
            // _btnCopyMAC
            // 
            this._btnCopyMAC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCopyMAC.Location = new System.Drawing.Point(440, 37);
            this._btnCopyMAC.Name = "_btnCopyMAC";
            this._btnCopyMAC.Size = new System.Drawing.Size(68, 22);
            this._btnCopyMAC.TabIndex = 3;
            this._btnCopyMAC.Text = "Cop&y";
            this._btnCopyMAC.UseVisualStyleBackColor = true;
            this._btnCopyMAC.Click += new System.EventHandler(this._copyMAC_Click);
            // 
            // _btnSetSLC
            // 
            this._btnSetSLC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSetSLC.Location = new System.Drawing.Point(440, 76);
            this._btnSetSLC.Name = "_btnSetSLC";
            this._btnSetSLC.Size = new System.Drawing.Size(68, 22);
            this._btnSetSLC.TabIndex = 6;
            this._btnSetSLC.Text = "Se&t";
            this._btnSetSLC.UseVisualStyleBackColor = true;
            this._btnSetSLC.Click += new System.EventHandler(this._setSLC_Click);
            // 
            // _txMAC
            // 
            this._txMAC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txMAC.Location = new System.Drawing.Point(9, 38);
            this._txMAC.Name = "_txMAC";
            this._txMAC.ReadOnly = true;
            this._txMAC.Size = new System.Drawing.Size(425, 20);
            this._txMAC.TabIndex = 2;
            // 
            // _btnSetCLK
            // 
            this._btnSetCLK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSetCLK.Location = new System.Drawing.Point(440, 115);
            this._btnSetCLK.Name = "_btnSetCLK";
            this._btnSetCLK.Size = new System.Drawing.Size(68, 22);
            this._btnSetCLK.TabIndex = 9;
            this._btnSetCLK.Text = "S&et";
            this._btnSetCLK.UseVisualStyleBackColor = true;
            this._btnSetCLK.Click += new System.EventHandler(this._setCLK_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "&MAC address for this machine:";
            // 
            // LicenseCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "LicenseCheck";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

	}
	#endregion
}

}
