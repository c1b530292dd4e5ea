/*
 * Edits one address list held as a DataStorage.ListInfo. SetConfigurationData copies the list's
 * name, description and address entries into the text boxes and the list box, and the panel then
 * edits that object in place. Name and description edits are written into the ListInfo on every
 * keystroke, and name changes are announced through FireUpdateDataEvent. Addresses are added one
 * at a time or imported from a file; each is checked with Uri.CheckHostName, skipped if its text
 * is already present, appended to the shared item list, and the list box is redrawn. Validating
 * the name box, and leaving the panel, run the empty-name and duplicate-name checks before
 * anything reaches DataStorage.EditList.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using GenericAdmin;

namespace AnalyticsConfiguration.UserControls
{
    /// <summary>
    /// Panel for editing an address list.
    /// </summary>
    public class Lists : GenericAdmin.Configuration.UserControls.ConfPanel
    {
        /// <summary>
        /// Name the list had when it was loaded or last validated; Escape in the name box puts this
        /// text back.
        /// </summary>
        private string _listNameOrig;
        private string _listname;

        /// <summary>
        /// Set to an empty string by the constructor and to the loaded list's name by
        /// SetConfigurationData.
        /// </summary>
        public string Listname
        {
            get { return _listname; }
            set { _listname = value; }
        }

        private System.Drawing.Font _listFont;

        public System.Drawing.Font ListFont
        {
            get { return _listFont; }
            set { _listFont = value; }
        }


        /// <summary>
        /// The list being edited. The name and description handlers write straight into it and do
        /// nothing while it is null.
        /// </summary>
        private DataStorage.ListInfo _listInfo;

        public DataStorage.ListInfo ListInfo
        {
            set { _listInfo = value; }
            get { return _listInfo; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox _listDescription;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox _listName;
        private System.Windows.Forms.ListBox _listItems;
        private System.Windows.Forms.Button _browse;
        private System.Windows.Forms.OpenFileDialog _openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button _insertItem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox _addItemText;
        private System.Windows.Forms.Button _deleteButton;

        /// <summary>
        /// Address entries as DataStorage.IpInfo objects. After SetConfigurationData this is the
        /// same ArrayList instance as the loaded list's Ips, so inserts and imports change that
        /// list directly.
        /// </summary>
        private ArrayList _items = new ArrayList(); 

        protected DataStorage _dataStore = DataStorage.GetInstance();

        /// <summary>
        /// Starts with an empty name and the control's own font. Delete stays disabled until the
        /// list box selection handler finds a selected item.
        /// </summary>
        public Lists()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Listname = "";
            ListFont = this.Font;
            _deleteButton.Enabled = false;          // We have no selected items in list.
        }


        /// <summary>
        /// Set panel for new data.
        /// </summary>
        /// <param name="data">
        /// The new configuration data for the panel. Must be of type DataStorage.ListInfo
        /// </param>
        /// 
        public override void SetConfigurationData(object data)
        {
            // The cast throws InvalidCastException for any other non-null type. A null argument
            // clears _listInfo and leaves the controls showing the previous list.
            _listInfo = (DataStorage.ListInfo)data;
            if (_listInfo != null)
            {
                // _listInfo is assigned before the name box is filled, so the TextChanged raised
                // here finds the names equal and fires no update.
                _listName.Text = _listInfo.Name;
                _listDescription.Text = _listInfo.Description;
                _listItems.Items.Clear();
                Listname = _listInfo.Name;
                _items = _listInfo.Ips;

                int color;
                if (!Int32.TryParse(_listInfo.Color, out color)) 
                    color = System.Drawing.Color.Black.ToArgb();

                // The list box shows only each entry's ObjectName, which is also the text used for
                // duplicate checks and deletion.
                foreach (DataStorage.IpInfo oldAddress in _items)
                {
                    _listItems.Items.Add(oldAddress.ObjectName); 
                }
                _listNameOrig = _listInfo.Name;
            }
        }

        /// <summary>
        /// Saves all data in the panel. 
        /// </summary>
        public override void SaveData()
        {
            // A blank name, or another list's name, skips saving entirely, so edits made while the
            // name is empty or taken are not written through EditList into the wrong list.
            if (!string.IsNullOrEmpty(_listName.Text) && !NameAlreadyUsed(_listName.Text))  // Lazy Lists issue 10502
                _dataStore.EditList(_listName.Text, _listDescription.Text, _items); 
        }

        /// <summary>
        /// Only the name is checked here; each address was checked when it was added.
        /// </summary>
        public override bool ValidateInput()
        {
            return ValidateName();
        }


        /// <summary>
        /// The threshold is above one, so a single match, such as the list being edited, is not a
        /// clash; two lists with the same name give 2 and fail.
        /// </summary>
        private bool NameAlreadyUsed(string name)
        {
            return (DataStorage.GetInstance().GetListCount(name) > 1);
        }

        /// <summary>
        /// Reads _listInfo.Name on success, so it expects SetConfigurationData to have loaded a
        /// list. Example: for " Lab ", TextChanged has already stored "Lab" in the list; writing
        /// "Lab" back to the box then finds the names equal, and no second update fires.
        /// </summary>
        private bool ValidateName()
        {
            string name = _listName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(GenericAdmin.Configuration.Properties.Resources.ListEmptyNameMessage, 
                    GenericAdmin.Configuration.Properties.Resources.InvalidInputCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                 return false; 
            }
            if (NameAlreadyUsed(name)) 
            {
                MessageBox.Show(string.Format(GenericAdmin.Configuration.Properties.Resources.ListAlreadyExists, name), 
                    GenericAdmin.Configuration.Properties.Resources.InvalidInputCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                return false;
            }
            // The validated name becomes the new point that Escape restores.
            _listNameOrig = _listInfo.Name;
            _listName.Text = name; 
            return true; 
        }

        /// <summary>
        /// Validate use of IP address by checking it against TCP-address and Internet
        /// naming rules. 
        /// </summary>
        /// <param name="addr">
        /// IP address to validate.
        /// </param>
        /// <returns>
        /// True if called address conform to TCP-address and Internet naming rules. False if not. 
        /// </returns>
        /// 
        private bool IsValidAddress(string addr)
        {
            // To check for valid IP-addresses, we use System.Uri.CheckHostName method.
            // We accept both DNS- and IP-addresses.
            UriHostNameType hostNameType = Uri.CheckHostName(addr);
            // CheckHostName returns Unknown for empty or malformed text, and IPv6 or Basic for
            // other forms; all of those are rejected, and only host names and IPv4 text pass.
            return (hostNameType == UriHostNameType.Dns || hostNameType == UriHostNameType.IPv4);
        }

        /// <summary>
        /// Check validity of input when a new address is going to be inserted. 
        /// If new address complies to internet naming conventions it will be added to list. 
        /// If not, user is notified. 
        /// </summary>
        private void InsertItem()
        {
            if (IsValidAddress(_addItemText.Text))
            {
                bool duplicate = false;

                DataStorage.IpInfo newAddress = new DataStorage.IpInfo(_addItemText.Text, "", "", ""); 

                // Duplicates are matched by exact, case-sensitive comparison, so "Host" and "host"
                // are both kept.
                foreach (DataStorage.IpInfo oldAddress in _items)
                {
                    if (oldAddress.ObjectName == newAddress.ObjectName)
                        duplicate = true; 
                }

                // A duplicate leaves the typed text in the box and the Updated flag untouched; the
                // list box is redrawn either way.
                if (!duplicate)
                {
                    _dataStore.Updated = true;
                    _items.Add(newAddress);
                    _addItemText.Text = "";
                }
                UpdateListBox(); 
            }
            else
            {
                MessageBox.Show(GenericAdmin.Configuration.Properties.Resources.InvalidIpMessage, 
                    GenericAdmin.Configuration.Properties.Resources.InvalidAddressCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);    
            }
        }

        /// <summary>
        /// Read addresses from file and add them to list. 
        /// </summary>
        /// <param name="filename">
        /// The file to work on.
        /// </param>
        private void AddToListItem(string filename)
        {
            // Read ip numbers from input file
            List<string> addressesFromFile = _dataStore.ReadListItems(filename);

            // Build a hash of existing addresses
            Dictionary<string, string> addressLookup = new Dictionary<string, string>(); 
            // Seeded with the current entries so the import skips addresses already in the list.
            // Each accepted file line is added to it as well, so a line repeated in the file is
            // inserted once.
            foreach (DataStorage.IpInfo existing in _items) 
            {
                addressLookup[existing.ObjectName] = "";     // to avoid crash: lazy lists issue 10501
            }

            // Add new addresses to list.
            foreach (string address in addressesFromFile)
            {
                // Lines that fail IsValidAddress are dropped without a message, unlike InsertItem,
                // which warns.
                if (IsValidAddress(address))
                {
                    if (!addressLookup.ContainsKey(address))    // Don't add ip-numbers twice.
                    {
                        addressLookup[address] = ""; 
                        _items.Add(new DataStorage.IpInfo(address, "", "", ""));
                        // Updated is set only when at least one new entry is appended.
                        _dataStore.Updated = true;
                    }
                }

            }
            // Update List
            UpdateListBox();
        }


        /// <summary>
        /// Rebuilds the list box from _items; clearing the items also clears any selection.
        /// </summary>
        private void UpdateListBox()
        {
            _listItems.Items.Clear();
            foreach (DataStorage.IpInfo ipInfo in _items)
            {
                _listItems.Items.Add(ipInfo.ObjectName);
            }
        }



        private void _addList_Click(object sender, System.EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Browse for new addresses in file and add them to list.
        /// </summary>
        /// <param name="sender">
        /// Control reference of caller.
        /// </param>
        /// <param name="e">
        /// Event args by caller.
        /// </param>
        /// 
        private void _browse_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog imports nothing.
            DialogResult result = _openFileDialog1.ShowDialog(); // Show the dialog.
            if (result == DialogResult.OK) 
            {
                string file = _openFileDialog1.FileName;
                AddToListItem(file);
            }
        }

        private void _insertItem_Click(object sender, EventArgs e)
        {
            InsertItem();
        }

        /// <summary>
        /// Leaving the panel saves, subject to the name checks in SaveData.
        /// </summary>
        private void Lists_Leave(object sender, EventArgs e)
        {
            SaveData();
        }


  
        private void _deleteButton_Click(object sender, EventArgs e)
        {
            // The stored list is looked up by the name box's current text, so entries are removed
            // from whichever list carries that name in DataStorage.
            bool removeItem = false;
            DataStorage.ListInfo itemList = _dataStore.FindList(_listName.Text);

            // Create a list of items to remove.
            List<Object> items = new List<Object>();
            // The selected items are copied first because removing from Items while enumerating
            // SelectedItems would change the collection being iterated.
            foreach (Object item in _listItems.SelectedItems)
            {
                items.Add(item); 
            }

            // Remove those items
            string ipRemove; 
            foreach (Object item in items)
            {
                _listItems.Items.Remove(item);

                // List box items are ObjectName strings, so the item text is the address to
                // remove.
                ipRemove = _listItems.GetItemText(item); 
                itemList.RemoveListItem(ipRemove);
                removeItem = true;
            }
            // Updated ends true if at least one entry was removed, and false if nothing was
            // selected.
            _dataStore.Updated = removeItem;
        }

        private void _listItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Object item = _listItems.SelectedItem;      // When nothing is selected SelectedItem = null.
            if (item != null)
                _deleteButton.Enabled = true;           // so, something is selected: activate Delete
            else
                _deleteButton.Enabled = false;          // so, nothing is selected: deactivate Delete
        }

        private void Name_TextChanged(object sender, System.EventArgs e)
        {
            // The comparison uses the untrimmed text while the stored name is trimmed. Typing "Lab
            // " therefore stores "Lab" and fires the update again on each such keystroke.
            if (_listInfo != null && !_listInfo.Name.Equals(_listName.Text))
            {
                _listInfo.Name = _listName.Text.Trim();
                FireUpdateDataEvent();   // repaints tree view
            }
        }

        private void Name_KeyDown(object sender, KeyEventArgs e)
        {
            // Setting the text raises TextChanged, which renames the list back as well.
            if (e.KeyCode == Keys.Escape && _listInfo != null)     // If user escape from modification...
            {
                _listName.Text = _listNameOrig;        // ... move back to original.
            }
        }

        private void Description_TextChanged(object sender, EventArgs e)
        {
            // Unlike the name, description edits fire no update event and are not trimmed.
            if (_listInfo != null && !_listInfo.Description.Equals(_listDescription.Text))
                _listInfo.Description = _listDescription.Text;

        }

        private void _addItemText_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the address box does the same as the Insert button.
            if (e.KeyCode == Keys.Return)
            {
                InsertItem(); 
            }
        }

        /// <summary>
        /// Make sure it's getting registered
        /// </summary>
        private void _listName_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the name box until the name is non-empty and unique; each
            // failure shows its own warning.
            e.Cancel = !ValidateName(); 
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
            this._listDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._listName = new System.Windows.Forms.TextBox();
            this._listItems = new System.Windows.Forms.ListBox();
            this._browse = new System.Windows.Forms.Button();
            this._openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._deleteButton = new System.Windows.Forms.Button();
            this._insertItem = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this._addItemText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Name:";
            // 
            // _listDescription
            // 
            this._listDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listDescription.Location = new System.Drawing.Point(9, 71);
            this._listDescription.Multiline = true;
            this._listDescription.Name = "_listDescription";
            this._listDescription.Size = new System.Drawing.Size(499, 120);
            this._listDescription.TabIndex = 3;
            this._listDescription.TextChanged += new System.EventHandler(this.Description_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Description:";
            // 
            // _listName
            // 
            this._listName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listName.Location = new System.Drawing.Point(9, 32);
            this._listName.Name = "_listName";
            this._listName.Size = new System.Drawing.Size(499, 20);
            this._listName.TabIndex = 1;
            this._listName.TextChanged += new System.EventHandler(this.Name_TextChanged);
            this._listName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Name_KeyDown);
            this._listName.Validating += new System.ComponentModel.CancelEventHandler(this._listName_Validating);
            // 
            // _listItems
            // 
            this._listItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._listItems.FormattingEnabled = true;
            this._listItems.Location = new System.Drawing.Point(9, 262);
            this._listItems.Name = "_listItems";
            this._listItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listItems.Size = new System.Drawing.Size(419, 355);
            this._listItems.TabIndex = 8;
            this._listItems.SelectedIndexChanged += new System.EventHandler(this._listItems_SelectedIndexChanged);
            // 
            // _browse
            // 
            this._browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._browse.Location = new System.Drawing.Point(434, 289);
            this._browse.Name = "_browse";
            this._browse.Size = new System.Drawing.Size(75, 22);
            this._browse.TabIndex = 10;
            this._browse.Text = "Im&port...";
            this._browse.UseVisualStyleBackColor = true;
            this._browse.Click += new System.EventHandler(this._browse_Click);
            // 
            // _openFileDialog1
            // 
            this._openFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._deleteButton);
            this.groupBox1.Controls.Add(this._insertItem);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this._addItemText);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this._browse);
            this.groupBox1.Controls.Add(this._listItems);
            this.groupBox1.Controls.Add(this._listName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._listDescription);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 634);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Positive address list";
            // 
            // _deleteButton
            // 
            this._deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._deleteButton.Location = new System.Drawing.Point(434, 261);
            this._deleteButton.Name = "_deleteButton";
            this._deleteButton.Size = new System.Drawing.Size(75, 22);
            this._deleteButton.TabIndex = 9;
            this._deleteButton.Text = "&Delete";
            this._deleteButton.UseVisualStyleBackColor = true;
            this._deleteButton.Click += new System.EventHandler(this._deleteButton_Click);
            // 
            // _insertItem
            // 
            this._insertItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._insertItem.Location = new System.Drawing.Point(434, 218);
            this._insertItem.Name = "_insertItem";
            this._insertItem.Size = new System.Drawing.Size(75, 22);
            this._insertItem.TabIndex = 6;
            this._insertItem.Text = "In&sert";
            this._insertItem.UseVisualStyleBackColor = true;
            this._insertItem.Click += new System.EventHandler(this._insertItem_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 203);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "New &address:";
            // 
            // _addItemText
            // 
            this._addItemText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._addItemText.Location = new System.Drawing.Point(9, 219);
            this._addItemText.Name = "_addItemText";
            this._addItemText.Size = new System.Drawing.Size(419, 20);
            this._addItemText.TabIndex = 5;
            this._addItemText.KeyDown += new System.Windows.Forms.KeyEventHandler(this._addItemText_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 246);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Address &list:";
            // 
            // Lists
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "Lists";
            this.Leave += new System.EventHandler(this.Lists_Leave);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
