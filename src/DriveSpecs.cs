/*
 * Builds a fixed dialog for one disk's settings and an editable grid of physical disks, each row a
 * size choice and a free-text comment. Nothing here validates or converts the text boxes, so size
 * and free space come back as raw strings. Beside the grid sits an in-memory table whose columns
 * share the grid's column names, but the grid is not bound to it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PlanForm
{
    /// <summary>
    /// Edits one target disk: drive letter, volume name, size and free space in GB, type, notes
    /// and the physical disks it is made of. The caller fills and reads every field; the grid is
    /// unbound and useddrives (table "Drive" in DataSet "Inventory") is only the caller's means to
    /// read and write the inventory as XML.
    /// </summary>
    public class DriveSpecs : Form
    {
        public DriveSpecs()
        {
            InitializeComponent();
            // The caller reads SelectedItem without a null check, so a letter is always selected.
            this.driveletter.SelectedItem = "C:";
            // Index 0 is Local Disk, so the type box also never starts empty.
            this.driveType.SelectedIndex = 0;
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
            this.letterLabel = new System.Windows.Forms.Label();
            this.driveletter = new System.Windows.Forms.ComboBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.newname = new System.Windows.Forms.TextBox();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.newsize = new System.Windows.Forms.TextBox();
            this.spaceLabel = new System.Windows.Forms.Label();
            this.newspace = new System.Windows.Forms.TextBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.driveType = new System.Windows.Forms.ComboBox();
            this.notesLabel = new System.Windows.Forms.Label();
            this.notestext = new System.Windows.Forms.TextBox();
            this.inventoryLabel = new System.Windows.Forms.Label();
            this.diskInventory = new System.Windows.Forms.DataGridView();
            this.drivessize = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.inventory = new System.Data.DataSet();
            this.useddrives = new System.Data.DataTable();
            this.drivessizeColumn = new System.Data.DataColumn();
            this.commentColumn = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.diskInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useddrives)).BeginInit();
            this.SuspendLayout();
            // 
            // letterLabel
            // 
            this.letterLabel.AutoSize = true;
            this.letterLabel.Location = new System.Drawing.Point(12, 15);
            this.letterLabel.Name = "letterLabel";
            this.letterLabel.Size = new System.Drawing.Size(61, 13);
            this.letterLabel.TabIndex = 0;
            this.letterLabel.Text = "Drive letter";
            // 
            // driveletter
            // 
            this.driveletter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driveletter.FormattingEnabled = true;
            this.driveletter.Items.AddRange(new object[] {
            "A:",
            "B:",
            "C:",
            "D:",
            "E:",
            "F:",
            "G:",
            "H:",
            "I:",
            "J:",
            "K:",
            "L:",
            "M:",
            "N:",
            "O:",
            "P:",
            "Q:",
            "R:",
            "S:",
            "T:",
            "U:",
            "V:",
            "W:",
            "X:",
            "Y:",
            "Z:"});
            this.driveletter.Location = new System.Drawing.Point(110, 12);
            this.driveletter.Name = "driveletter";
            this.driveletter.Size = new System.Drawing.Size(60, 21);
            this.driveletter.TabIndex = 1;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 42);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(72, 13);
            this.nameLabel.TabIndex = 2;
            this.nameLabel.Text = "Volume name";
            // 
            // newname
            // 
            this.newname.Location = new System.Drawing.Point(110, 39);
            this.newname.Name = "newname";
            this.newname.Size = new System.Drawing.Size(362, 20);
            this.newname.TabIndex = 3;
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Location = new System.Drawing.Point(12, 68);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(52, 13);
            this.sizeLabel.TabIndex = 4;
            this.sizeLabel.Text = "Size (GB)";
            // 
            // newsize
            // 
            this.newsize.Location = new System.Drawing.Point(110, 65);
            this.newsize.Name = "newsize";
            this.newsize.Size = new System.Drawing.Size(100, 20);
            this.newsize.TabIndex = 5;
            // 
            // spaceLabel
            // 
            this.spaceLabel.AutoSize = true;
            this.spaceLabel.Location = new System.Drawing.Point(12, 94);
            this.spaceLabel.Name = "spaceLabel";
            this.spaceLabel.Size = new System.Drawing.Size(86, 13);
            this.spaceLabel.TabIndex = 6;
            this.spaceLabel.Text = "Free space (GB)";
            // 
            // newspace
            // 
            this.newspace.Location = new System.Drawing.Point(110, 91);
            this.newspace.Name = "newspace";
            this.newspace.Size = new System.Drawing.Size(100, 20);
            this.newspace.TabIndex = 7;
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(12, 120);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(56, 13);
            this.typeLabel.TabIndex = 8;
            this.typeLabel.Text = "Drive type";
            // 
            // driveType
            // 
            this.driveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.driveType.FormattingEnabled = true;
            this.driveType.Items.AddRange(new object[] {
            "Local Disk",
            "Network Drive"});
            this.driveType.Location = new System.Drawing.Point(110, 117);
            this.driveType.Name = "driveType";
            this.driveType.Size = new System.Drawing.Size(120, 21);
            this.driveType.TabIndex = 9;
            // 
            // notesLabel
            // 
            this.notesLabel.AutoSize = true;
            this.notesLabel.Location = new System.Drawing.Point(12, 147);
            this.notesLabel.Name = "notesLabel";
            this.notesLabel.Size = new System.Drawing.Size(35, 13);
            this.notesLabel.TabIndex = 10;
            this.notesLabel.Text = "Notes";
            // 
            // notestext
            // 
            this.notestext.Location = new System.Drawing.Point(110, 144);
            this.notestext.Multiline = true;
            this.notestext.Name = "notestext";
            this.notestext.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.notestext.Size = new System.Drawing.Size(362, 60);
            this.notestext.TabIndex = 11;
            // 
            // inventoryLabel
            // 
            this.inventoryLabel.AutoSize = true;
            this.inventoryLabel.Location = new System.Drawing.Point(12, 215);
            this.inventoryLabel.Name = "inventoryLabel";
            this.inventoryLabel.Size = new System.Drawing.Size(110, 13);
            this.inventoryLabel.TabIndex = 12;
            this.inventoryLabel.Text = "Physical disks in use";
            // 
            // diskInventory
            // 
            this.diskInventory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.diskInventory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.drivessize,
            this.comment});
            this.diskInventory.Location = new System.Drawing.Point(12, 233);
            this.diskInventory.Name = "diskInventory";
            this.diskInventory.Size = new System.Drawing.Size(460, 160);
            this.diskInventory.TabIndex = 13;
            // 
            // drivessize
            // 
            this.drivessize.HeaderText = "Drive size";
            this.drivessize.Items.AddRange(new object[] {
            "Custom",
            "GB200",
            "GB250",
            "GB400",
            "GB500",
            "GB750",
            "GB1000",
            "GB1500",
            "GB2000",
            "GB2500",
            "GB3000",
            "GB3500",
            "GB4000"});
            this.drivessize.Name = "drivessize";
            this.drivessize.Width = 120;
            // 
            // comment
            // 
            this.comment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.comment.HeaderText = "Comment";
            this.comment.Name = "comment";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(316, 405);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(397, 405);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // inventory
            // 
            this.inventory.DataSetName = "Inventory";
            this.inventory.Tables.AddRange(new System.Data.DataTable[] {
            this.useddrives});
            // 
            // useddrives
            // 
            this.useddrives.Columns.AddRange(new System.Data.DataColumn[] {
            this.drivessizeColumn,
            this.commentColumn});
            this.useddrives.TableName = "Drive";
            // 
            // drivessizeColumn
            // 
            this.drivessizeColumn.ColumnName = "drivessize";
            // 
            // commentColumn
            // 
            this.commentColumn.ColumnName = "comment";
            // 
            // DriveSpecs
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 440);
            this.Controls.Add(this.letterLabel);
            this.Controls.Add(this.driveletter);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.newname);
            this.Controls.Add(this.sizeLabel);
            this.Controls.Add(this.newsize);
            this.Controls.Add(this.spaceLabel);
            this.Controls.Add(this.newspace);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.driveType);
            this.Controls.Add(this.notesLabel);
            this.Controls.Add(this.notestext);
            this.Controls.Add(this.inventoryLabel);
            this.Controls.Add(this.diskInventory);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DriveSpecs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Disk";
            ((System.ComponentModel.ISupportInitialize)(this.diskInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useddrives)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label letterLabel;
        internal System.Windows.Forms.ComboBox driveletter;
        private System.Windows.Forms.Label nameLabel;
        internal System.Windows.Forms.TextBox newname;
        private System.Windows.Forms.Label sizeLabel;
        internal System.Windows.Forms.TextBox newsize;
        private System.Windows.Forms.Label spaceLabel;
        internal System.Windows.Forms.TextBox newspace;
        private System.Windows.Forms.Label typeLabel;
        internal System.Windows.Forms.ComboBox driveType;
        private System.Windows.Forms.Label notesLabel;
        internal System.Windows.Forms.TextBox notestext;
        private System.Windows.Forms.Label inventoryLabel;
        /// <summary>
        /// Rows typed here reach useddrives only if the caller copies them across. A drive size
        /// value set from code must be one of the listed entries, or the grid raises DataError.
        /// </summary>
        internal System.Windows.Forms.DataGridView diskInventory;
        private System.Windows.Forms.DataGridViewComboBoxColumn drivessize;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Data.DataSet inventory;
        /// <summary>
        /// The columns drivessize and comment give the names of the per-row elements when the table
        /// is written as XML.
        /// </summary>
        internal System.Data.DataTable useddrives;
        private System.Data.DataColumn drivessizeColumn;
        private System.Data.DataColumn commentColumn;
    }
}
