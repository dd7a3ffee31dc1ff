/*
 * Hosts a grid editor for game ini files: two drop-downs list content and expansion ini files
 * found by IniFinder, and choosing one builds an IniEditor for that file and fills the grid with
 * its key, value and section rows. Every edit path (cell edit, right-click boolean toggle, add,
 * remove) goes through the shared _iniEditor and sets IniModified; nothing reaches disk until
 * SaveChanges calls Save. Cell edits depend on CellBeginEdit running first, because it records the
 * value that CellEndEdit passes on as the old value. Status and errors are reported through
 * NotificationForm rather than thrown.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SWAT_4_Automator.Properties;
using System.IO;
using System.Collections.Generic;

namespace SWAT_4_Automator
{
    public class IniEditorControl : UserControl
    {
        #region Member Variables
        private DataGridView dataGridView;
        private Label lblLoaded;
        private CheckBox chkReadOnly;
        private FileNameComboBox comboContentTSSFiles;
        private FileNameComboBox comboContentFiles;
        private DataGridViewTextBoxColumn clmKey;
        private DataGridViewTextBoxColumn clmValue;
        private DataGridViewTextBoxColumn clmSection;
        private RolloverButton btnAddKey;
        private RolloverButton btnRemoveSelected;
        private RolloverButton btnOpen;
        private RolloverButton btnSaveChanges;
        private ToolTip toolTip;
        /// <summary>
        /// True when the loaded file came from the expansion list, false when it came from the
        /// content list; chkReadOnly_CheckedChanged uses it to pick the refresh order.
        /// </summary>
        private bool _tssLoaded = false;
        /// <summary>
        /// Value cell text captured in CellBeginEdit, or empty when the cell was null, so
        /// CellEndEdit can identify the pair being changed.
        /// </summary>
        private string _oldValue;
        /// <summary>
        /// Editor for the currently loaded file; null until a file is chosen and again after a
        /// selection is cleared. Every handler that edits or saves works through it.
        /// </summary>
        private IniEditor _iniEditor;
        #endregion

        #region Constructor/Destructor

        public IniEditorControl()
        {
            // Lists are filled only after the designer has created the combo boxes and the
            // read-only check box, since both populate calls read them.
            InitializeComponent();
            //load contents of ini files if the user is not new
            if (Settings.Default.SwatDir.Length > 0)
            {
                PopulateContentComboBox();
                PopulateContentExpComboBox();
            }
        }


        #endregion

        #region Methods and Functions

        public void PopulateContentComboBox()
        {
            // The check box state decides whether files with the read-only attribute are included
            // in the list.
            comboContentFiles.FileNames = IniFinder.FindContentFiles(chkReadOnly.Checked);
        }

        public void PopulateContentExpComboBox()
        {
            comboContentTSSFiles.FileNames = IniFinder.FindExpansionFiles(chkReadOnly.Checked);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            PopulateContentComboBox();
            PopulateContentExpComboBox();
        }

        private void comboIniFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboContentFiles.SelectedIndex != -1)
            {
                // A new editor is built for each selection, so unsaved edits to the previous file
                // are discarded without any prompt.
                _iniEditor = new IniEditor(comboContentFiles.SelectedFullName);

                dataGridView.SuspendLayout();
                dataGridView.Rows.Clear();

                foreach (var pair in _iniEditor.GetPairs())
                {
                    // Argument order matches the column order Key, Value, Section, which the other
                    // handlers rely on when they read Cells[0], [1] and [2].
                    dataGridView.Rows.Add(pair.KeyName, pair.Value, pair.Section);
                }

                dataGridView.ResumeLayout();

                // The designer creates the grid disabled, so editing only becomes possible once a
                // file has loaded.
                dataGridView.Enabled = true;

                lblLoaded.Text = comboContentFiles.SelectedFullName;

                // A freshly loaded file starts unmodified.
                IniModified = false;
                _tssLoaded = false;
            }
            else
            {
                // A cleared selection empties the grid and drops the editor, so later edits and
                // saves report that no file is loaded.
                dataGridView.Rows.Clear();
                _iniEditor = null;
            }

        }

        private void comboContentExpIniFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboContentTSSFiles.SelectedIndex != -1)
            {
                _iniEditor = new IniEditor(comboContentTSSFiles.SelectedFullName);

                dataGridView.SuspendLayout();
                dataGridView.Rows.Clear();

                foreach (var pair in _iniEditor.GetPairs())
                {
                    dataGridView.Rows.Add(pair.KeyName, pair.Value, pair.Section);
                }

                dataGridView.ResumeLayout();

                dataGridView.Enabled = true;

                lblLoaded.Text = comboContentTSSFiles.SelectedFullName;

                IniModified = false;
                _tssLoaded = true;
            }
            else
            {
                dataGridView.Rows.Clear();
                _iniEditor = null;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the file with its associated program. When no file is loaded, the
                // exception raised here becomes an error notification.
                Process.Start(_iniEditor.FilePath);
            }
            catch (Exception ex)
            {
                //No logging required here as no errors are negative.
                NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
            }
        }

        private void chkReadOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Both lists are rebuilt, and the list that supplied the loaded file is refreshed
            // last: content then expansion when an expansion file is loaded, the reverse
            // otherwise.
            if (_tssLoaded)
            {
                PopulateContentComboBox();
                PopulateContentExpComboBox();
            }
            else
            {
                PopulateContentExpComboBox();
                PopulateContentComboBox();
            }
        }

        private void btnSaveChanges_Click(object sender, EventArgs e)
        {
            SaveChanges();
        }

        private void dataGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Reads key, value and section from the deleted row's cells and asks the editor to
            // remove exactly that pair. A row whose value cell is null is skipped without touching
            // the file or IniModified.
            if (_iniEditor != null && _iniEditor.HasContent)
            {
                string section = e.Row.Cells[2].Value.ToString();
                string key = e.Row.Cells[0].Value.ToString();
                if (e.Row.Cells[1].Value != null)
                {
                    string value = e.Row.Cells[1].Value.ToString();

                    bool success = _iniEditor.RemovePair(section, key, value);

                    if (success)
                    {
                        string message = key + " was removed under section: " + section;
                        NotificationForm.AddNotification(message, NotificationForm.NotifyType.Success);
                    }

                    // Set even when RemovePair reports failure, so the file is still treated as
                    // changed.
                    IniModified = true;
                }
            }
            else
            {
                NotificationForm.AddNotification("File content not loaded, could not remove value", NotificationForm.NotifyType.Error);
            }
        }

        private void btnRemoveSelected_Click(object sender, EventArgs e)
        {
            dataGridView.SuspendLayout();
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                // Reuses the deletion handler so the pair is removed from the file before its row
                // leaves the grid; the row is removed from the grid whether or not the file
                // removal succeeded.
                DataGridViewRowEventArgs args = new DataGridViewRowEventArgs(row);
                dataGridView_UserDeletedRow(this, args);
                dataGridView.Rows.Remove(row);
            }
            dataGridView.ResumeLayout();
            // Set even when no rows were selected.
            IniModified = true;
        }

        private void btnAddKey_Click(object sender, EventArgs e)
        {
            if (_iniEditor != null)
            {
                using (AddKeyForm f = new AddKeyForm())
                {
                    //Store the section names in the addKeyFrom object for later access
                    f.SetSections(_iniEditor.GetAllSectionNames());
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        //trim and get the resulting strings
                        string key = f.KeyName.Trim();
                        string value = f.Value.Trim();
                        string section = f.SectionName.Trim();

                        // ModifyValue's result is negated, so a false return is treated as a newly
                        // added key and gets a grid row. A true return is reported as an existing
                        // key whose value was adjusted, and the grid is left as it was.
                        bool success = !_iniEditor.ModifyValue(section, key, value, f.AutoCreateSection, true);

                        string logString;

                        if (success)
                        {
                            //added to the end of the values in the section
                            logString = string.Format("Key {0} was added under the section {1} with the value {2}", key, section, value);

                            NotificationForm.AddNotification(logString, NotificationForm.NotifyType.Success);
                            //add to display
                            dataGridView.Rows.Add(key, value, section);
                        }
                        else
                        {
                            //modified in the place that the key is in at the moment
                            logString = string.Format("Key {0} adready exists under section {1}, the value was adjusted appropriately", key, section);

                            NotificationForm.AddNotification(logString, NotificationForm.NotifyType.Warning);
                        }

                        IniModified = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after a value cell edit. The section and the value captured by CellBeginEdit
        /// identify the entry, which is then rewritten with the new text. A null value or section
        /// cell is passed on as an empty string.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //get key and value
            string key = dataGridView.Rows[e.RowIndex].Cells[0].Value.ToString();
            string value_new = string.Empty;
            string section = string.Empty;

            if (dataGridView.Rows[e.RowIndex].Cells[1].Value != null)
            {
                value_new = dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
            }

            if (dataGridView.Rows[e.RowIndex].Cells[2].Value != null)
            {
                 section = dataGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
            }

            if (_iniEditor != null && _iniEditor.HasContent)
            {
                // On failure the grid keeps the new text, but the editor reports that the key was
                // not found; IniModified is still set either way.
                bool success = _iniEditor.ModifyValue(section, key, _oldValue, value_new, false, false);

                if (success)
                {
                    NotificationForm.AddNotification(key + "'s value has been successfully modified", NotificationForm.NotifyType.Success);
                }
                else
                {
                    string errorMsg = "Could not find key " + key + " in section " + section + " and was unable to modify its value";
                    NotificationForm.AddNotification(errorMsg, NotificationForm.NotifyType.Warning);
                }

                IniModified = true;
            }
            else
            {
                NotificationForm.AddNotification("No ini file loaded to edit", NotificationForm.NotifyType.Error);
            }
        }

        public void SetReadOnlyCheckBox(bool b)
        {
            chkReadOnly.Checked = b;
        }

        public bool GetReadOnlyChecked()
        {
            return chkReadOnly.Checked;
        }


        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A RowIndex of -1 is the header row, which is ignored. A right-click on any cell of a
            // row toggles that row's value.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                DataGridViewCell valueCell = dataGridView.Rows[e.RowIndex].Cells[1];
                string key = dataGridView.Rows[e.RowIndex].Cells[0].Value.ToString();
                string value_old = string.Empty;
                string section = string.Empty;

                if (dataGridView.Rows[e.RowIndex].Cells[1].Value != null)
                {
                    value_old = dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
                }

                if (dataGridView.Rows[e.RowIndex].Cells[2].Value != null)
                {
                    section = dataGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                }

                bool success = false;

                //toggle the value true/false, false/true
                if (value_old.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                {
                    valueCell.Value = "False";
                    success = _iniEditor.ModifyValue(section, key, value_old, "False", false, false);
                }
                else if (value_old.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                {
                    valueCell.Value = "True";
                    success = _iniEditor.ModifyValue(section, key, value_old, "True", false, false);
                }

                if (success)
                {
                    NotificationForm.AddNotification(key + "'s boolean was toggled", NotificationForm.NotifyType.Success);
                }

                // Set after any right-click on a row, even when the value was not a boolean and
                // nothing changed.
                IniModified = true;
            }
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C && dataGridView.SelectedRows.Count > 0)
            {
                // Copies only the first selected row's value. Convert.ToString turns a null cell
                // into an empty string, and that case is skipped because Clipboard.SetText rejects
                // empty text.
                string value = Convert.ToString(dataGridView.SelectedRows[0].Cells[1].Value);

                if (value.Length > 0)
                    Clipboard.SetText(value);

                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                //Mono's grid deletes rows without raising UserDeletedRow, so Del removes them here
                btnRemoveSelected_Click(sender, e);
                e.Handled = true;
            }
        }

        private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Always runs before CellEndEdit for the same cell; it stores the pre-edit value,
            // which is the only record of what the entry held before the edit.
            if (dataGridView.Rows[e.RowIndex].Cells[1].Value != null)
            {
                _oldValue = dataGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
            }
            else
            {
                _oldValue = string.Empty;
            }

        }


        #endregion

        #region Properties

        /// <summary>
        /// Save returns an exception instead of throwing: null means the write succeeded and clears
        /// IniModified, while anything else is shown to the user and leaves the modified flag set.
        /// </summary>
        public void SaveChanges()
        {
            if (_iniEditor != null)
            {
                Exception ex = _iniEditor.Save();

                if (ex == null)
                {
                    NotificationForm.AddNotification("Changes Saved", NotificationForm.NotifyType.Success);
                    IniModified = false;
                }
                else
                {
                    NotificationForm.AddNotification(ex.Message, NotificationForm.NotifyType.Error);
                }
            }
            else
            {
                NotificationForm.AddNotification("No file loaded to save", NotificationForm.NotifyType.Error);
            }
        }

        public int ContentComboIndex
        {
            get { return comboContentFiles.SelectedIndex; }
            // Used to restore a stored selection. Only the upper bound is checked, so with 5 items
            // a stored 7 is ignored and the current selection stays; a valid index fires
            // SelectedIndexChanged and loads that file.
            set
            {
                //avoid crash, value in settings out of range
                if (value < comboContentFiles.Items.Count)
                {
                    comboContentFiles.SelectedIndex = value;
                }
            }
        }

        public int ContentTSSComboIndex
        {
            get { return comboContentTSSFiles.SelectedIndex; }
            // Same bound check as ContentComboIndex, for the expansion list.
            set
            {
                //avoid crash, value in settings out of range
                if (value < comboContentTSSFiles.Items.Count)
                {
                    comboContentTSSFiles.SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// Cleared on load and on a successful save; set by every edit path in this control.
        /// </summary>
        public bool IniModified { get; set; }

        #endregion

        #region Dispose

        /// <summary>
        /// Owns the tooltip component so it is released in Dispose.
        /// </summary>
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.clmKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmSection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblLoaded = new System.Windows.Forms.Label();
            this.chkReadOnly = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSaveChanges = new SWAT_4_Automator.RolloverButton();
            this.btnOpen = new SWAT_4_Automator.RolloverButton();
            this.btnRemoveSelected = new SWAT_4_Automator.RolloverButton();
            this.btnAddKey = new SWAT_4_Automator.RolloverButton();
            this.comboContentFiles = new SWAT_4_Automator.FileNameComboBox();
            this.comboContentTSSFiles = new SWAT_4_Automator.FileNameComboBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 13);
            label1.TabIndex = 5;
            label1.Text = "Content";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 33);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(96, 13);
            label2.TabIndex = 6;
            label2.Text = "Content Expansion";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmKey,
            this.clmValue,
            this.clmSection});
            this.dataGridView.Enabled = false;
            this.dataGridView.Location = new System.Drawing.Point(3, 57);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(645, 377);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView_UserDeletedRow);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // clmKey
            // 
            this.clmKey.HeaderText = "Key";
            this.clmKey.Name = "clmKey";
            this.clmKey.ReadOnly = true;
            // 
            // clmValue
            // 
            this.clmValue.HeaderText = "Value";
            this.clmValue.Name = "clmValue";
            // 
            // clmSection
            // 
            this.clmSection.HeaderText = "Section";
            this.clmSection.Name = "clmSection";
            this.clmSection.ReadOnly = true;
            // 
            // lblLoaded
            // 
            this.lblLoaded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoaded.AutoEllipsis = true;
            this.lblLoaded.Location = new System.Drawing.Point(2, 440);
            this.lblLoaded.Name = "lblLoaded";
            this.lblLoaded.Size = new System.Drawing.Size(460, 35);
            this.lblLoaded.TabIndex = 8;
            this.lblLoaded.Tag = "";
            this.lblLoaded.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkReadOnly
            // 
            this.chkReadOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkReadOnly.AutoSize = true;
            this.chkReadOnly.Location = new System.Drawing.Point(527, 20);
            this.chkReadOnly.Name = "chkReadOnly";
            this.chkReadOnly.Size = new System.Drawing.Size(114, 17);
            this.chkReadOnly.TabIndex = 9;
            this.chkReadOnly.Text = "Include Read-Only";
            this.toolTip.SetToolTip(this.chkReadOnly, "Includes ini files with a readonly attribute");
            this.chkReadOnly.UseVisualStyleBackColor = true;
            this.chkReadOnly.CheckedChanged += new System.EventHandler(this.chkReadOnly_CheckedChanged);
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveChanges.AutoSize = true;
            this.btnSaveChanges.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSaveChanges.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveChanges.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveChanges.FlatAppearance.BorderSize = 0;
            this.btnSaveChanges.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveChanges.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveChanges.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveChanges.Image = global::SWAT_4_Automator.Properties.Resources.FloppyDisk;
            this.btnSaveChanges.Location = new System.Drawing.Point(610, 437);
            this.btnSaveChanges.MouseDownImage = null;
            this.btnSaveChanges.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.FloppyDiskIllum;
            this.btnSaveChanges.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.FloppyDisk;
            this.btnSaveChanges.Name = "btnSaveChanges";
            this.btnSaveChanges.Size = new System.Drawing.Size(38, 38);
            this.btnSaveChanges.TabIndex = 18;
            this.toolTip.SetToolTip(this.btnSaveChanges, "Save changes");
            this.btnSaveChanges.UseVisualStyleBackColor = false;
            this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.AutoSize = true;
            this.btnOpen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOpen.BackColor = System.Drawing.Color.Transparent;
            this.btnOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpen.FlatAppearance.BorderSize = 0;
            this.btnOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpen.Image = global::SWAT_4_Automator.Properties.Resources.Folder;
            this.btnOpen.Location = new System.Drawing.Point(566, 440);
            this.btnOpen.MouseDownImage = null;
            this.btnOpen.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.FolderIllum;
            this.btnOpen.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.Folder;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(38, 38);
            this.btnOpen.TabIndex = 17;
            this.toolTip.SetToolTip(this.btnOpen, "Open selected ini file");
            this.btnOpen.UseVisualStyleBackColor = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveSelected.AutoSize = true;
            this.btnRemoveSelected.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnRemoveSelected.BackColor = System.Drawing.Color.Transparent;
            this.btnRemoveSelected.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRemoveSelected.FlatAppearance.BorderSize = 0;
            this.btnRemoveSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRemoveSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRemoveSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemoveSelected.Image = global::SWAT_4_Automator.Properties.Resources.Minus;
            this.btnRemoveSelected.Location = new System.Drawing.Point(468, 437);
            this.btnRemoveSelected.MouseDownImage = null;
            this.btnRemoveSelected.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.MinusIllum;
            this.btnRemoveSelected.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.Minus;
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new System.Drawing.Size(38, 38);
            this.btnRemoveSelected.TabIndex = 16;
            this.toolTip.SetToolTip(this.btnRemoveSelected, "Remove selected property");
            this.btnRemoveSelected.UseVisualStyleBackColor = false;
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnAddKey
            // 
            this.btnAddKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddKey.AutoSize = true;
            this.btnAddKey.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddKey.BackColor = System.Drawing.Color.Transparent;
            this.btnAddKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddKey.FlatAppearance.BorderSize = 0;
            this.btnAddKey.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddKey.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddKey.Image = global::SWAT_4_Automator.Properties.Resources.Plus;
            this.btnAddKey.Location = new System.Drawing.Point(512, 437);
            this.btnAddKey.MouseDownImage = null;
            this.btnAddKey.MouseEnterImage = global::SWAT_4_Automator.Properties.Resources.PlusIllum;
            this.btnAddKey.MouseLeaveImage = global::SWAT_4_Automator.Properties.Resources.Plus;
            this.btnAddKey.Name = "btnAddKey";
            this.btnAddKey.Size = new System.Drawing.Size(38, 38);
            this.btnAddKey.TabIndex = 15;
            this.toolTip.SetToolTip(this.btnAddKey, "Add key");
            this.btnAddKey.UseVisualStyleBackColor = false;
            this.btnAddKey.Click += new System.EventHandler(this.btnAddKey_Click);
            // 
            // comboContentFiles
            // 
            this.comboContentFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboContentFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboContentFiles.FileNames = new string[0];
            this.comboContentFiles.FormattingEnabled = true;
            this.comboContentFiles.Location = new System.Drawing.Point(53, 3);
            this.comboContentFiles.Name = "comboContentFiles";
            this.comboContentFiles.Size = new System.Drawing.Size(465, 21);
            this.comboContentFiles.TabIndex = 11;
            this.comboContentFiles.DropDown += new System.EventHandler(this.comboFiles_DropDown);
            this.comboContentFiles.SelectedIndexChanged += new System.EventHandler(this.comboIniFiles_SelectedIndexChanged);
            this.comboContentFiles.DropDownClosed += new System.EventHandler(this.comboFiles_DropDown);
            // 
            // comboContentTSSFiles
            // 
            this.comboContentTSSFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboContentTSSFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboContentTSSFiles.FileNames = new string[0];
            this.comboContentTSSFiles.FormattingEnabled = true;
            this.comboContentTSSFiles.Location = new System.Drawing.Point(105, 28);
            this.comboContentTSSFiles.Name = "comboContentTSSFiles";
            this.comboContentTSSFiles.Size = new System.Drawing.Size(413, 21);
            this.comboContentTSSFiles.TabIndex = 10;
            this.comboContentTSSFiles.DropDown += new System.EventHandler(this.comboFiles_DropDown);
            this.comboContentTSSFiles.SelectedIndexChanged += new System.EventHandler(this.comboContentExpIniFiles_SelectedIndexChanged);
            this.comboContentTSSFiles.DropDownClosed += new System.EventHandler(this.comboFiles_DropDown);
            // 
            // IniEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSaveChanges);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnRemoveSelected);
            this.Controls.Add(this.btnAddKey);
            this.Controls.Add(this.comboContentFiles);
            this.Controls.Add(this.comboContentTSSFiles);
            this.Controls.Add(this.chkReadOnly);
            this.Controls.Add(this.lblLoaded);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.dataGridView);
            this.Name = "IniEditorControl";
            this.Size = new System.Drawing.Size(651, 478);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void comboFiles_DropDown(object sender, EventArgs e)
        {
            // Wired to both DropDown and DropDownClosed on both combo boxes, so the click sound
            // plays on opening and again on closing.
            Misc.PlaySound(Properties.Resources.DropDownClick);
        }
    }
}
