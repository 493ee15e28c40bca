/*
 * Shows RTF help in a read-only rich text box that fills the form, loading the user guide resource
 * when the form is constructed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlanForm
{
    /// <summary>
    /// Shows an RTF help text. Opened alone it shows the user guide; the help topic menu items
    /// put their own topic into richTextBox1 after showing it.
    /// </summary>
    public class Help : Form
    {
        public Help()
        {
            InitializeComponent();
            // This is set after InitializeComponent, which creates richTextBox1; before that call
            // the field is still null.
            this.richTextBox1.Rtf = Properties.Resources.WHS2WHSHelp;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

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
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(584, 561);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 561);
            this.Controls.Add(this.richTextBox1);
            this.Name = "Help";
            this.Text = "Help";
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.RichTextBox richTextBox1;
    }
}
