/*
 * Holds a fixed dialog with a folder path box and a size box. OK and Cancel set DialogResult, and
 * Enter and Esc map to them, so a modal ShowDialog tells the caller which was chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlanForm
{
    /// <summary>
    /// Edits one folder entry: its path and its size in GB. The caller fills and reads the boxes.
    /// </summary>
    public class EntryUpdate : Form
    {
        public EntryUpdate()
        {
            InitializeComponent();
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
            this.nameLabel = new System.Windows.Forms.Label();
            this.newname = new System.Windows.Forms.TextBox();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.newsize = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(36, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Folder";
            // 
            // newname
            // 
            this.newname.Location = new System.Drawing.Point(80, 12);
            this.newname.Name = "newname";
            this.newname.Size = new System.Drawing.Size(292, 20);
            this.newname.TabIndex = 1;
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Location = new System.Drawing.Point(12, 41);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(52, 13);
            this.sizeLabel.TabIndex = 2;
            this.sizeLabel.Text = "Size (GB)";
            // 
            // newsize
            // 
            this.newsize.Location = new System.Drawing.Point(80, 38);
            this.newsize.Name = "newsize";
            this.newsize.Size = new System.Drawing.Size(100, 20);
            this.newsize.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(216, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 70);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // EntryUpdate
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.newname);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.newsize);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntryUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit entry";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label nameLabel;
        internal System.Windows.Forms.TextBox newname;
        private System.Windows.Forms.Label sizeLabel;
        /// <summary>
        /// The size is plain text with no numeric check, so the caller must parse it and handle
        /// empty or non-numeric input.
        /// </summary>
        internal System.Windows.Forms.TextBox newsize;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
