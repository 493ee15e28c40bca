/*
 * Keeps time-stamped log lines in memory and shows messages in a message box, while worker threads
 * pass theirs to a BackgroundWorker as progress reports instead of calling the UI. errorMsg adds
 * to the list under a lock and errorMsgw chooses between reporting and handling at once. Showing
 * the form copies the list into its read-only text box, so lines added while it is open appear
 * only when it is next shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PlanForm
{
    /// <summary>
    /// The program's log. One instance (whsmigrate.errorlog) lives for the whole run: messages are
    /// kept in memory and shown each time the form is opened with ShowDialog.
    /// </summary>
    public class ErrorLog : Form
    {
        /// <summary>
        /// Log lines; also written from worker threads, so every use takes the lock.
        /// </summary>
        private readonly List<string> lines = new List<string>();

        public ErrorLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Message shows msg to the user, LogEntry adds a time-stamped line to the log, Both does
        /// both. Exit does nothing.
        /// </summary>
        internal void errorMsg(string msg, LogMode mode)
        {
            if (mode == LogMode.LogEntry || mode == LogMode.Both)
            {
                lock (this.lines)
                {
                    // The stamp uses DateTime's current-culture format, then one space, then the
                    // message.
                    this.lines.Add(DateTime.Now.ToString() + " " + msg);
                }
            }
            // Both passes both tests, so the line is logged before the message box appears; any
            // other mode value passes neither.
            if (mode == LogMode.Message || mode == LogMode.Both)
            {
                // MessageBox.Show blocks the calling thread until the user closes the box.
                MessageBox.Show(msg, "WHS Migration Assistant");
            }
        }

        /// <summary>
        /// For worker threads: while the worker runs, the message goes to its ProgressChanged
        /// handler as -1 (status text), -2 (log only) or -3 (log and user). Otherwise it is
        /// handled here at once, as errorMsg.
        /// </summary>
        internal void errorMsgw(string msg, LogMode mode, BackgroundWorker worker)
        {
            if (worker != null && worker.IsBusy)
            {
                // A mode with no case here, such as Exit, is dropped without any report.
                switch (mode)
                {
                    case LogMode.Message:
                        worker.ReportProgress(-1, msg);
                        break;
                    case LogMode.LogEntry:
                        worker.ReportProgress(-2, msg);
                        break;
                    case LogMode.Both:
                        worker.ReportProgress(-3, msg);
                        break;
                }
            }
            else
            {
                // Reached when no worker is given or it has stopped running, so the message is
                // handled on the caller's own thread.
                errorMsg(msg, mode);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                lock (this.lines)
                {
                    // Copying under the lock gives a snapshot that worker threads cannot change
                    // mid-copy.
                    this.logtext.Lines = this.lines.ToArray();
                }
                // Moving the caret to the end keeps the newest line in view.
                this.logtext.SelectionStart = this.logtext.TextLength;
                this.logtext.ScrollToCaret();
            }
            base.OnVisibleChanged(e);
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
            this.logtext = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // logtext
            // 
            this.logtext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logtext.Location = new System.Drawing.Point(0, 0);
            this.logtext.Multiline = true;
            this.logtext.Name = "logtext";
            this.logtext.ReadOnly = true;
            this.logtext.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logtext.Size = new System.Drawing.Size(584, 321);
            this.logtext.TabIndex = 0;
            this.logtext.WordWrap = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(497, 8);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Close";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 321);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(584, 40);
            this.buttonPanel.TabIndex = 1;
            // 
            // ErrorLog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.logtext);
            this.Controls.Add(this.buttonPanel);
            this.Name = "ErrorLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox logtext;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel buttonPanel;
    }
}
