using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace PlanForm
{
    public partial class whsmigrate : Form
    {
        internal static ErrorLog errorlog = new ErrorLog();
         
        internal class Folder
        {
            internal string   path="";
            internal double   fauxsize = 0;
            internal bool     complete = false;
        }

        internal class Disk
        {
            internal string name = "";
            internal string volumename="";
            internal double size = 0;
            internal double freespace = 0;
            internal string notes="";
            internal int drivetype = 0;

            /// <summary>
            /// Folder and disk lists start as empty arrays rather than null, so loops can run over
            /// them without a null check.
            /// </summary>
            internal Folder[] folders = new Folder[0]; 

            internal string drivesInUSe = "";
           

        }

        internal class SourceServer
        {
            internal string Name = "";
            internal string UserID = "";
            internal string Password = "";
            internal Folder[] folders = new Folder[0];
        }

        internal class TargetServer
        {
            internal string Name = "";
            internal string UserID = "";
            internal string Password = "";
            internal Disk[] disks = new Disk[0];
        }

        private enum ModeOption { Plan=1, RichCopy=2, BeyondCompare=3, Custom=4}

        internal class MigrationPlan
        {
            /// <summary>
            /// The value 0 matches no ModeOption member, which start at 1, so a new plan has no
            /// mode chosen.
            /// </summary>
            internal int ModeOption = 0;
            internal string CopyCmd = "";
            internal string Inventory = "";
            internal string AltUser = "";
            internal string AltPW = "";

            internal SourceServer sourceserver = new SourceServer();
            internal TargetServer targetserver = new TargetServer();
        }

        /// <summary>
        /// Only dirinfo is numbered explicitly. The rest follow as 2 through 6.
        /// </summary>
        private enum Tasks { dirinfo = 1, shareswhsv1, shareswhs2011, folders, copyscript, network };

        /// <summary>
        /// Each value is the marketed size in decimal GB converted to binary GiB and rounded. For
        /// example, 1000 GB is 1e12 / 2^30, about 931. Custom is 0 and has no fixed size.
        /// </summary>
        private enum DriveSize
        {
            Custom = 0,
            GB200 = 186,
            GB250 = 233,
            GB400 = 373,
            GB500 = 466,
            GB750 = 698,
            GB1000 = 931,
            GB1500 = 1397,
            GB2000 = 1863,
            GB2500 = 2328,
            GB3000 = 2794,
            GB3500 = 3260,
            GB4000 = 3725
        }

        #region UI Methods


        private void unmarkCompleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only direct child controls are searched, so a ListView inside a container is never
            // found. Only the first selected item is unmarked.
            foreach (Control c in Controls)
            {
                if (c.GetType() == typeof(ListView))
                {
                    if (c.Focused)
                    {
                        ListView l = (ListView)c;
                        if (l.SelectedItems.Count > 0)
                        {
                            int index = l.SelectedIndices[0];
                            // This replaces the picture stored at the item's image slot rather
                            // than pointing the item at another slot. Every item that shares this
                            // ImageIndex changes with it.
                            l.LargeImageList.Images[l.Items[index].ImageIndex] = Properties.Resources.folder32;
                            l.SmallImageList.Images[l.Items[index].ImageIndex] = Properties.Resources.folder16;
                            // A false Tag on the first subitem marks the folder as not complete.
                            l.Items[index].SubItems[0].Tag = false;

                            // Only a path that starts with "\\" plus the whs2011 name plus "\", in
                            // any case, is rewritten back to the whsv1 host, and the rest of the
                            // path is kept. With whs2011 "NEW" and whsv1 "OLD", "\\new\Music"
                            // becomes "\\OLD\Music".
                            if (l.Items[index].SubItems[0].Text.ToLower().IndexOf("\\\\" + whs2011.Text.ToLower() + "\\") == 0)
                            {
                                l.Items[index].SubItems[0].Text = "\\\\" + whsv1.Text + l.Items[index].SubItems[0].Text.Substring(("\\\\" + whs2011.Text).Length);
                            }
                            l.Refresh();
                            // The plan is saved to config at once, so the unmark survives a
                            // restart without a separate save.
                            string xmlplan;
                            saveMigrationPlan(out xmlplan);
                            config.xmlplan = xmlplan;
                            config.Save();
                        }
                        // The method returns after the first focused ListView even when nothing is
                        // selected.
                        return;
                    }
                }
            }

        }

        private void popServers_Click(object sender, EventArgs e)
        {
            // A left-button double-click with two clicks is passed so the handler runs its
            // double-click path.
            this.sourcegroup_MouseDoubleClick(sender, new MouseEventArgs(MouseButtons.Left,2,0,0,0));
        }
        
        private void physicalDiskInventoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewInventory viz = new ViewInventory();
            viz.ShowDialog();
            // The dialog saved the inventory through its own settings object.
            config.Reload();
        }

        #endregion

        #region help form and methods

        private void howToSetupAPlanManuallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            // The size is set after Show and scaled from the form's own size. The multiply comes
            // before the divide so integer division loses little. For example, a height of 600
            // gives 500.
            helpFrm.Size = new System.Drawing.Size(helpFrm.Width, 5 * helpFrm.Height / 6);
            helpFrm.richTextBox1.Rtf = Properties.Resources.ManualPlan;
            helpFrm.Refresh();
        }

        private void howToUseAutomationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(helpFrm.Width, 4 * helpFrm.Height / 5);
            helpFrm.richTextBox1.Rtf = Properties.Resources.AutoFeatures;
            helpFrm.Refresh();
        }

        private void copySharestoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height);
            helpFrm.richTextBox1.Rtf = Properties.Resources.CopyShares;
            helpFrm.Refresh();
        }

        private void copyMappedtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height / 2);
            helpFrm.richTextBox1.Rtf = Properties.Resources.CopyMapped;
            helpFrm.Refresh();
        }

        private void copyLocaltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height);
            helpFrm.richTextBox1.Rtf = Properties.Resources.CopyLocal;
            helpFrm.Refresh();
        }

        private void copyFromDEtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height);
            helpFrm.richTextBox1.Rtf = Properties.Resources.CopyFromDE;
            helpFrm.Refresh();
        }

        private void copyDiskToVolume_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height);
            helpFrm.richTextBox1.Rtf = Properties.Resources.DiskToVolume;
            helpFrm.Refresh();
        }

        private void autocopytoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height);
            helpFrm.richTextBox1.Rtf = Properties.Resources.AutoCopy;
            helpFrm.Refresh();
        }

        private void inventorytoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help helpFrm = new Help();
            helpFrm.Show();
            helpFrm.Size = new System.Drawing.Size(2 * helpFrm.Width / 3, helpFrm.Height);
            helpFrm.richTextBox1.Rtf = Properties.Resources.Inventory;
            helpFrm.Refresh();
        }
        #endregion

        #region EventCode

        private void ttOn_CheckedChanged(object sender, EventArgs e)
        {
            config.tooltips = true;
            config.Save();
        }

        private void ttOff_CheckedChanged(object sender, EventArgs e)
        {
            config.tooltips = false;
            config.Save();
        }
        #endregion


        #region SortingFolderTrees

        private void driveFilepathSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This cast assumes the menu was opened over a ListView whose sorter is a
            // ListViewColumnSorter. Otherwise it throws.
            ListView lv = (ListView)contextMenuStrip1.SourceControl; 
            
            tvwColumnSorter = (ListViewColumnSorter)lv.ListViewItemSorter;
            
            // Perform the sort with these new sort options.
            tvwColumnSorter.SortColumn = 0;
            tvwColumnSorter.Alpha = true;
            // With Smart off, the full path is compared, including the server or drive part.
            tvwColumnSorter.Smart = false;
            // Any order other than Ascending switches to Ascending. On the first click, from None,
            // the list therefore sorts ascending.
            if (tvwColumnSorter.Order == SortOrder.Ascending)
            {
                tvwColumnSorter.Order = SortOrder.Descending;
            }
            else
            {
                tvwColumnSorter.Order = SortOrder.Ascending;
            }
            lv.Sort();
           
        }
        #endregion
    }



    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : System.Collections.IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private System.Collections.CaseInsensitiveComparer ObjectCompare;
        private bool SmartSort;
        private bool AlphaSort;
        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;
            AlphaSort = true;
            SmartSort = true;

            // Initialize the sort order to 'none'
            OrderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new System.Collections.CaseInsensitiveComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y)
        {
            // Both casts and the SubItems lookup throw if an item is not a ListViewItem or has
            // fewer cells than ColumnToSort.
            int compareResult = 0;
            ListViewItem listviewX, listviewY;

            // Cast the objects to be compared to ListViewItem objects
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            // The alpha branch compares cell text case-insensitively. The other branch compares
            // the cell text parsed as numbers.
            if (AlphaSort == true)
            {
                String sortX = listviewX.SubItems[ColumnToSort].Text;
                String sortY = listviewY.SubItems[ColumnToSort].Text;
                // The prefix is found in a lowered copy but cut from the original text. The
                // lengths match because lowering maps one character to one, so the index is valid
                // in both. For example, "\\srv\DE\Shares\Music" and "D:\DE\Shares\Photos" are
                // compared as "\Music" against "\Photos".
                if (SmartSort == true)
                {
                    // To emulate a 'Smart Sort' on folder path names, 
                    // we look for the \DE\Shares portion and compare only the later portion against each other.  
                    int pathxix = sortX.ToLower().IndexOf("\\de\\shares");
                    int pathyix = sortY.ToLower().IndexOf("\\de\\shares");
                    if (pathxix >= 0) sortX = sortX.Substring(pathxix+"\\DE\\Shares".Length);
                    if (pathyix >= 0) sortY = sortY.Substring(pathyix+"\\DE\\Shares".Length);
                }
                compareResult = ObjectCompare.Compare(sortX, sortY);
            }
            else 
            {
                double dblsortX=0, dblsortY=0;

                // Sorter for cells that contain memorysize values
                Double.TryParse(listviewX.SubItems[ColumnToSort].Text, out dblsortX);
                Double.TryParse(listviewY.SubItems[ColumnToSort].Text, out dblsortY);

                if (dblsortX == dblsortY)
                    compareResult = 0;
                else if (dblsortX > dblsortY)
                    compareResult = 1;
                else if (dblsortY > dblsortX)
                    compareResult = -1;
            }
            // Calculate correct return value based on object comparison

            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }
        public bool Alpha
        {
            set
            {
                AlphaSort = value;
            }
            get
            {
                return AlphaSort;
            }
        }

        public bool Smart
        {
            set
            {
                SmartSort = value;
            }
            get
            {
                return SmartSort;
            }
        }

        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }

    }

}
