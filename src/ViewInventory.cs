/*
 * Edits a list of drives, each a size picked from a fixed list plus a comment, by moving rows
 * between the user setting, the Drive table and a grid. Load parses the setting's XML into the
 * table and copies each row into the grid by hand. OK empties the table, rebuilds it from the grid
 * rows that are not blank, writes the whole DataSet back as XML and saves the settings.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PlanForm
{
    /// <summary>
    /// The physical disk inventory, kept in the user setting Settings1.inventory as the XML of the
    /// DataSet "Inventory" (table "Drive": drivessize, comment). OK saves it; Cancel leaves the
    /// setting as it was.
    /// </summary>
    public class ViewInventory : Form
    {
        /// <summary>
        /// This form has its own settings instance; the stored value is read on Load and written on
        /// OK.
        /// </summary>
        private Settings1 config = new Settings1();

        public ViewInventory()
        {
            InitializeComponent();
        }

        private void ViewInventory_Load(object sender, EventArgs e)
        {
            string xml = this.config.inventory;
            if (!string.IsNullOrWhiteSpace(xml))
            {
                try
                {
                    // IgnoreSchema reads into the designer's Drive table as it stands and discards
                    // data that fits none of its columns.
                    this.inventory.ReadXml(new StringReader(xml), XmlReadMode.IgnoreSchema);
                }
                catch (Exception ex)
                {
                    whsmigrate.errorlog.errorMsg("Physical disk inventory could not be read: " + ex.Message, LogMode.Both);
                }
            }
            // The grid is filled by hand rather than bound: Mono's grid, bound to a table, adds
            // blank rows and loses deletions.
            foreach (DataRow row in this.drives.Rows)
            {
                // ItemArray follows the table's column order, drivessize then comment, which must
                // match the grid's column order.
                this.diskInventory.Rows.Add(row.ItemArray);
            }
        }

        /// <summary>
        /// Copies the grid into the table, leaving out the new-row line and blank rows, and saves
        /// the table's XML (an Inventory document) into the setting.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited; without this the last typed value would
            // be missed.
            this.diskInventory.EndEdit();
            // The table is rebuilt from scratch, so rows deleted in the grid are gone from the
            // saved XML.
            this.drives.Clear();
            foreach (DataGridViewRow gridRow in this.diskInventory.Rows)
            {
                if (gridRow.IsNewRow)
                {
                    continue;
                }
                DataRow row = this.drives.NewRow();
                bool blank = true;
                foreach (DataGridViewCell cell in gridRow.Cells)
                {
                    if (cell.Value != null && cell.Value != DBNull.Value && cell.Value.ToString() != "")
                    {
                        // Grid column names double as table column names; renaming either side
                        // makes this lookup throw.
                        row[cell.OwningColumn.Name] = cell.Value;
                        blank = false;
                    }
                }
                // A row whose cells are all null, DBNull or empty text is dropped.
                if (!blank)
                {
                    this.drives.Rows.Add(row);
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                // Without a schema, WriteXml gives an Inventory root element with one Drive
                // element per row.
                this.inventory.WriteXml(stream);
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream))
                {
                    this.config.inventory = reader.ReadToEnd();
                }
            }
            // Save is what persists the value; the assignment alone keeps it only in memory.
            this.config.Save();
        }

        /// <summary>
        /// A size not in the list (from an older or hand-made plan) is left alone instead of
        /// raising the grid's error dialog.
        /// </summary>
        private void diskInventory_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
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
            this.inventoryLabel = new System.Windows.Forms.Label();
            this.diskInventory = new System.Windows.Forms.DataGridView();
            this.drivessize = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.inventory = new System.Data.DataSet();
            this.drives = new System.Data.DataTable();
            this.drivessizeColumn = new System.Data.DataColumn();
            this.commentColumn = new System.Data.DataColumn();
            ((System.ComponentModel.ISupportInitialize)(this.diskInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drives)).BeginInit();
            this.SuspendLayout();
            // 
            // inventoryLabel
            // 
            this.inventoryLabel.AutoSize = true;
            this.inventoryLabel.Location = new System.Drawing.Point(12, 9);
            this.inventoryLabel.Name = "inventoryLabel";
            this.inventoryLabel.Size = new System.Drawing.Size(120, 13);
            this.inventoryLabel.TabIndex = 0;
            this.inventoryLabel.Text = "Physical disk inventory";
            // 
            // diskInventory
            // 
            this.diskInventory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diskInventory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.diskInventory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.drivessize,
            this.comment});
            this.diskInventory.Location = new System.Drawing.Point(12, 27);
            this.diskInventory.Name = "diskInventory";
            this.diskInventory.Size = new System.Drawing.Size(460, 240);
            this.diskInventory.TabIndex = 1;
            this.diskInventory.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.diskInventory_DataError);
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
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(316, 279);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(397, 279);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // inventory
            // 
            this.inventory.DataSetName = "Inventory";
            this.inventory.Tables.AddRange(new System.Data.DataTable[] {
            this.drives});
            // 
            // drives
            // 
            this.drives.Columns.AddRange(new System.Data.DataColumn[] {
            this.drivessizeColumn,
            this.commentColumn});
            this.drives.TableName = "Drive";
            // 
            // drivessizeColumn
            // 
            this.drivessizeColumn.ColumnName = "drivessize";
            // 
            // commentColumn
            // 
            this.commentColumn.ColumnName = "comment";
            // 
            // ViewInventory
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 314);
            this.Controls.Add(this.inventoryLabel);
            this.Controls.Add(this.diskInventory);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "ViewInventory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Physical disk inventory";
            this.Load += new System.EventHandler(this.ViewInventory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.diskInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drives)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label inventoryLabel;
        private System.Windows.Forms.DataGridView diskInventory;
        private System.Windows.Forms.DataGridViewComboBoxColumn drivessize;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Data.DataSet inventory;
        private System.Data.DataTable drives;
        private System.Data.DataColumn drivessizeColumn;
        private System.Data.DataColumn commentColumn;
    }
}
