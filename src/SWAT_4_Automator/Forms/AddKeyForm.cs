/*
 * A fixed-size dialog that collects an ini section, a key name, a value and whether to create the
 * section when it is new. The caller fills the section list with SetSections, shows the form, and
 * after OK reads the four properties, which return the controls' current contents unchecked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SWAT_4_Automator
{
    /// <summary>
    /// Asks for the section, name and value of a key to add to an ini file
    /// </summary>
    public class AddKeyForm : Form
    {
        public AddKeyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears any earlier list first; the combo box keeps its default editable style, so
        /// SectionName can be typed text that is not one of these sections.
        /// </summary>
        public void SetSections(IEnumerable<string> sections)
        {
            comboSection.Items.Clear();
            foreach (var section in sections)
            {
                comboSection.Items.Add(section);
            }
        }

        public string SectionName
        {
            get { return comboSection.Text; }
        }

        public string KeyName
        {
            get { return txtKey.Text; }
        }

        public string Value
        {
            get { return txtValue.Text; }
        }

        public bool AutoCreateSection
        {
            get { return chkAutoCreateSection.Checked; }
        }

        #region Designer

        private ComboBox comboSection;
        private CheckBox chkAutoCreateSection;
        private TextBox txtKey;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.comboSection = new ComboBox();
            this.chkAutoCreateSection = new CheckBox();
            this.txtKey = new TextBox();
            this.txtValue = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            Label label1 = new Label();
            Label label2 = new Label();
            Label label3 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Text = "Section";
            // 
            // comboSection
            // 
            this.comboSection.Location = new Point(70, 12);
            this.comboSection.Name = "comboSection";
            this.comboSection.Size = new Size(250, 21);
            this.comboSection.TabIndex = 0;
            // 
            // chkAutoCreateSection
            // 
            this.chkAutoCreateSection.AutoSize = true;
            this.chkAutoCreateSection.Location = new Point(70, 39);
            this.chkAutoCreateSection.Name = "chkAutoCreateSection";
            this.chkAutoCreateSection.TabIndex = 1;
            this.chkAutoCreateSection.Text = "Create the section if it is new";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 69);
            label2.Text = "Key";
            // 
            // txtKey
            // 
            this.txtKey.Location = new Point(70, 66);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new Size(250, 20);
            this.txtKey.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 95);
            label3.Text = "Value";
            // 
            // txtValue
            // 
            this.txtValue.Location = new Point(70, 92);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(250, 20);
            this.txtValue.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(164, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(245, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // AddKeyForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 159);
            this.Controls.Add(label1);
            this.Controls.Add(this.comboSection);
            this.Controls.Add(this.chkAutoCreateSection);
            this.Controls.Add(label2);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(label3);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddKeyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add Key";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
