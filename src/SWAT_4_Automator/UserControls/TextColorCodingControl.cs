/*
 * Wraps the selected text in a colour tag built from the colour chosen in the dialog, and copies
 * the whole coded text to the clipboard with a success notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Colours text with SWAT 4's [c=RRGGBB]...[\c] codes, for server and player names and chat
    /// </summary>
    public class TextColorCodingControl : UserControl
    {
        public TextColorCodingControl()
        {
            InitializeComponent();
        }

        #region Private Methods

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                ColorSelection(colorDialog.Color);
            }
        }

        void ColorSelection(Color color)
        {
            // X2 gives two upper-case hex digits per channel, so red 255, green 128 and blue 0
            // give [c=FF8000].
            var code = string.Format("[c={0:X2}{1:X2}{2:X2}]", color.R, color.G, color.B);
            // Replacing SelectedText puts the tag pair around the selection; with nothing
            // selected, the empty pair [c=FF8000][\c] is inserted at the caret.
            textBox.SelectedText = code + textBox.SelectedText + "[\\c]";
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // An empty box copies nothing, because Clipboard.SetText throws on an empty string.
            if (textBox.Text.Length > 0)
            {
                Clipboard.SetText(textBox.Text);
                NotificationForm.AddNotification("Coded text copied", NotificationForm.NotifyType.Success);
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private TextBox textBox;
        private SoundButton btnColor;
        private SoundButton btnCopy;
        private ColorDialog colorDialog;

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
            this.textBox = new TextBox();
            this.btnColor = new SoundButton();
            this.btnCopy = new SoundButton();
            this.colorDialog = new ColorDialog();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox.Location = new Point(3, 32);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = ScrollBars.Vertical;
            this.textBox.Size = new Size(797, 365);
            this.textBox.TabIndex = 0;
            // 
            // btnColor
            // 
            this.btnColor.Location = new Point(3, 3);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(160, 23);
            this.btnColor.TabIndex = 1;
            this.btnColor.Text = "Color Selected Text";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new Point(169, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(160, 23);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy Coded Text";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.FullOpen = true;
            // 
            // TextColorCodingControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.textBox);
            this.Name = "TextColorCodingControl";
            this.Size = new Size(803, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
