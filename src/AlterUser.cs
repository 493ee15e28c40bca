/*
 * Collects a user name and a masked password in a fixed dialog. OK and Cancel set DialogResult, so
 * when it is shown modally either button closes it, and the caller then reads altUser and altPW.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PlanForm
{
    /// <summary>
    /// Asks for the alternate user name and password. The caller fills and reads the boxes.
    /// </summary>
    public class AlterUser : Form
    {
        public AlterUser()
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
            this.userLabel = new System.Windows.Forms.Label();
            this.altUser = new System.Windows.Forms.TextBox();
            this.pwLabel = new System.Windows.Forms.Label();
            this.altPW = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new System.Drawing.Point(12, 15);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(58, 13);
            this.userLabel.TabIndex = 0;
            this.userLabel.Text = "User name";
            // 
            // altUser
            // 
            this.altUser.Location = new System.Drawing.Point(80, 12);
            this.altUser.Name = "altUser";
            this.altUser.Size = new System.Drawing.Size(192, 20);
            this.altUser.TabIndex = 1;
            // 
            // pwLabel
            // 
            this.pwLabel.AutoSize = true;
            this.pwLabel.Location = new System.Drawing.Point(12, 41);
            this.pwLabel.Name = "pwLabel";
            this.pwLabel.Size = new System.Drawing.Size(53, 13);
            this.pwLabel.TabIndex = 2;
            this.pwLabel.Text = "Password";
            // 
            // altPW
            // 
            this.altPW.Location = new System.Drawing.Point(80, 38);
            this.altPW.Name = "altPW";
            this.altPW.PasswordChar = '*';
            this.altPW.Size = new System.Drawing.Size(192, 20);
            this.altPW.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(116, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 70);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AlterUser
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 105);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.altUser);
            this.Controls.Add(this.pwLabel);
            this.Controls.Add(this.altPW);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlterUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alternate credentials";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label userLabel;
        /// <summary>
        /// The name is not checked here, so an empty box is returned as is.
        /// </summary>
        internal System.Windows.Forms.TextBox altUser;
        private System.Windows.Forms.Label pwLabel;
        /// <summary>
        /// PasswordChar hides only what is drawn; Text still holds the plain password.
        /// </summary>
        internal System.Windows.Forms.TextBox altPW;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
