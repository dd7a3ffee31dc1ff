/*
 * Fills a details list view once, in the constructor, from the embedded resource
 * ConsoleCommands.txt, with one row per line, and lets Ctrl+C copy the selected row's command to
 * the clipboard.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Lists SWAT 4's console commands and what each does
    /// </summary>
    public class ConsoleCommandsControl : UserControl
    {
        public ConsoleCommandsControl()
        {
            InitializeComponent();
            LoadCommands();
        }

        #region Private Methods

        void LoadCommands()
        {
            //One command a line, a tab before what it does
            using (var stream = GetType().Assembly.GetManifestResourceStream("ConsoleCommands.txt"))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Splitting on tabs makes the first piece the item text under Command and the
                    // second its subitem under What it does; a line with no tab gives a row with
                    // an empty description, and extra tabs add subitems that have no column.
                    listView.Items.Add(new ListViewItem(line.Split('\t')));
                }
            }
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            // MultiSelect is off, so index 0 is the only selected row; only its item text, the
            // command, is copied, not the description.
            if (e.Control && e.KeyCode == Keys.C && listView.SelectedItems.Count > 0)
            {
                Clipboard.SetText(listView.SelectedItems[0].Text);

                e.Handled = true;
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private ListView listView;
        private ColumnHeader clmCommand;
        private ColumnHeader clmDescription;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.clmCommand = new ColumnHeader();
            this.clmDescription = new ColumnHeader();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new ColumnHeader[] {
            this.clmCommand,
            this.clmDescription});
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.KeyDown += new KeyEventHandler(this.listView_KeyDown);
            // 
            // clmCommand
            // 
            this.clmCommand.Text = "Command";
            this.clmCommand.Width = 220;
            // 
            // clmDescription
            // 
            this.clmDescription.Text = "What it does";
            this.clmDescription.Width = 500;
            // 
            // ConsoleCommandsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "ConsoleCommandsControl";
            this.Size = new Size(538, 303);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
