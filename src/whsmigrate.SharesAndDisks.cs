/*
 * Finds share folders on a server, lists them in ListView columns with their sizes, and lets the
 * user edit folder and drive details, saving the migration plan after every change. FindDEShares
 * gathers folder paths, and the three list builders give the slow work to backgroundWorker1: they
 * pass an object array, set worktask1 to match, pump messages with Application.DoEvents until the
 * worker stops, then read workresults1. Each list item keeps its size in bytes in Tag and shows it
 * in GB. setupDisk links a ListView, the drive record in its Tag and a Label whose Tag points back
 * to the view, so the hover and double-click handlers can reach the drive from the label. During a
 * build, the StopIT flag is cleared, then checked after each item, and whsv1's handlers are
 * detached until the build ends.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net;
using sysInfo = RemoteSysInformation.SysInfo;
using System.ComponentModel;
using System.Data;

namespace PlanForm
{
    public partial class whsmigrate : Form
    {
        /// <summary>
        /// Returns, through the out list, the full path of every subfolder under each DE\Shares
        /// folder it finds. The list is always a new ArrayList, so it is empty rather than null
        /// when nothing matches. Duplicate folder names from different disks are kept as separate
        /// entries.
        /// </summary>
        void FindDEShares(out ArrayList DEShares)
        {
            sysInfo sysinfo = new sysInfo();
            // sysinfo is loaded for the local host name, not for the name typed in whsv1, so the
            // volumes checked in the else branch belong to this machine.
            sysinfo.Get(Dns.GetHostName());
            // The match ignores case and trims the typed name, so "Server " in whsv1 matches a
            // host named SERVER.
            bool isLocal = (Dns.GetHostName().ToLower() == whsv1.Text.ToLower().Trim());
            sysInfo.LogicalDrive[] logicalDrives = sysinfo.LogicalDrives;
            sysInfo.LogicalVolume[] logicalvolumes = sysinfo.LogicalVolumes;
            DEShares = new ArrayList();
            // Spaces are removed before the test, so "Microsoft Windows Server 2003 R2" becomes
            // "microsoftwindowsserver2003r2", which contains the target. Any other OS, or a server
            // name that is not this machine, takes the volume scan below.
            if (isLocal & sysinfo.OSName.Replace(" ", "").ToLower().Contains("microsoftwindowsserver2003"))
            {
                infotext1.Text = "Searching for DE Shares";
                // Entries come back as full paths, for example D:\DE\Shares\Music, and these paths
                // are what the list builders display and measure.
                if (Directory.Exists("D:\\DE\\Shares")) DEShares.AddRange(Directory.GetDirectories("D:\\DE\\Shares\\"));
                if (Directory.Exists("c:\\fs"))
                {
                    // Only the immediate children of C:\fs are checked. Each one may hold its own
                    // DE\Shares tree, and the results from all of them go into the same list.
                    foreach (string diskFolder in Directory.GetDirectories("C:\\fs", "*.*", SearchOption.TopDirectoryOnly))
                    {
                        if (Directory.Exists(diskFolder + "\\DE\\Shares"))
                        {
                            DEShares.AddRange(Directory.GetDirectories(diskFolder + "\\DE\\Shares\\"));
                        }
                    }
                }
            }
            else
            {
                foreach (sysInfo.LogicalVolume lv in logicalvolumes)
                {
                    if (lv.deviceID != null && lv.deviceID != null)
                    {
                        // A volume whose deviceID equals its name is treated as mounted at a root.
                        // The name is joined to "DE\Shares" with no separator added, so a name
                        // such as E:\ gives E:\DE\Shares. Any other volume is skipped and reported
                        // through errorlog to both log targets.
                        if (lv.deviceID == lv.name)
                        {
                            if (Directory.Exists(lv.name.ToString() + "DE\\Shares"))
                            {
                                DEShares.AddRange(Directory.GetDirectories(lv.name.ToString() + "DE\\Shares\\"));
                            }
                        }
                        else
                        {
                            errorlog.errorMsg("Please assign drive letter for:" + lv.deviceID.ToString(), LogMode.Both);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears listView1 and fills it with whatever the shareswhsv1 task returns for the server
        /// named in whsv1. The worker receives an array of the task, that server name, four
        /// credential strings and a null slot. After the wait, workresults1 is cast to ArrayList,
        /// so the worker must leave an ArrayList there for this task. Items get a Tag of 0.0 bytes
        /// and a blank size column, because no sizes are measured here.
        /// </summary>
        void BuildNetworkSharesListBox(ref ListView listView1, BackgroundWorker worker)
        {
            ImageList imglst1;
            ImageList imglst2;
            int increase;
            stop.Visible = false;
            string xmlplan;
            StopIT = false;
            infotext1.Text = "";

            // While DoEvents pumps messages below, changes to whsv1 do not reach its
            // SelectedIndexChanged or KeyPress handlers. Both handlers are attached again at the
            // end of the method.
            whsv1.SelectedIndexChanged -= whsv1_SelectedIndexChanged;
            whsv1.KeyPress -= whsv1_KeyPress;
            stop.Visible = true;
            StopIT = false;
            listView1.Items.Clear();
            listView1.View = View.Details;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            ArrayList DEShares;
            progressBar1.Value = (0);
            progressBar1.Minimum = (0);
            progressBar1.Maximum = (100);
            
            // The credentials travel only as a positional array, so this order (whs2011userID,
            // adminpw, whsuserID, whsPW) must match what the worker expects.
            string[] wmiAccountAccess = new string[4] { whs2011userID.Text, adminpw.Text, whsuserID.Text, whsPW.Text };
            object[] data={Tasks.shareswhsv1,
                                    whsv1.Text,
                                    wmiAccountAccess,
                                    null};
            worktask1 = (int)Tasks.shareswhsv1;
            backgroundWorker1.RunWorkerAsync(data);
            // The UI thread loops here, processing window messages, until the worker finishes. The
            // form stays responsive, but this method does not return until the result is ready.
            while (backgroundWorker1.IsBusy)
                Application.DoEvents();
            DEShares = (ArrayList)workresults1;

            listView1.CheckBoxes = false;
            imglst1 = new ImageList();
            imglst2 = new ImageList();
            progressBar1.Value = (50);
            progressBar1.Minimum = (0);
            progressBar1.Maximum = (100);
            // Each item adds one image to each image list, so ImageIndex i points at the i-th
            // copy. Progress runs from 50 to 100 using integer math: with 4 shares, after index 1
            // it is 50 + 50*2/4 = 75. StopIT is checked after the item is added, so the item in
            // progress is kept.
            for (int i = 0; i < DEShares.Count; i++)
            {
                imglst1.Images.Add(PlanForm.Properties.Resources.folder32);

                imglst2.Images.Add(PlanForm.Properties.Resources.folder16);
                ListViewItem lvi = new ListViewItem();
                string[] items = new string[2] { "", "" };
                lvi.SubItems.AddRange(items);
                lvi.SubItems[0].Text = DEShares[i].ToString();
                DirectoryInfo di = new DirectoryInfo(
                     @"\\" + whsv1.Text + @"\" + DEShares[i].ToString());
                lvi.Tag = 0.0;
                lvi.ImageIndex = i;
                lvi.SubItems[0].Tag = false;
                listView1.Items.Add(lvi);
                progressBar1.Value = 50 + 50 * (1 + i) / DEShares.Count;
                if (StopIT) break;        
            }

            listView1.LargeImageList = imglst1;
            listView1.SmallImageList = imglst2;
            // The width of column 0 is recorded before fitting to content. If content fitting made
            // the column narrower, every column is refit to its header instead, so a short list
            // does not shrink the header.
            increase = listView1.Columns[0].Width;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (increase > listView1.Columns[0].Width)
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            listView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            stop.Visible = false;
            StopIT = false;
            progressBar1.Value = (100);
            // The whole plan is serialized to XML and stored in config, so the new list is saved
            // at once.
            saveMigrationPlan(out xmlplan);
            config.xmlplan = xmlplan;
            config.Save();

            whsv1.SelectedIndexChanged += new EventHandler(whsv1_SelectedIndexChanged);
            whsv1.KeyPress += new KeyPressEventHandler(whsv1_KeyPress);
        }

        /// <summary>
        /// Sets up thisview as a pseudo-drive named "DE Shares" with zero size and zero free space,
        /// then asks whether to clear it. Yes clears the items, No appends to them, and Cancel or
        /// closing the box restores the stop button and the whsv1 handlers and returns. Each path
        /// in DEShares is then measured in turn by the dirinfo task, and its size is shown in GB.
        /// </summary>
        void BuildDESharesListBox(ref ListView thisview, ArrayList DEShares, BackgroundWorker worker)
        {
            sysInfo.LogicalDrive thisdrive = new sysInfo.LogicalDrive();
            thisdrive.drivetype = sysInfo.DriveTypes.Local_Disk;
            thisdrive.freespace = 0;
            thisdrive.size = 0;
            thisdrive.name = "DE Shares";
            thisdrive.volumename = "DE Shares";
            // setupDisk returns at once when thisview.Tag is null. When it goes past that check,
            // it also clears the items and sets up the columns, and this happens before the
            // question below is asked.
            setupDisk(ref thisview, thisdrive);
            // The form's resize handler is called directly with placeholder arguments to redo the
            // layout after the view changes.
            whsmigrate_SizeChanged(new object(), new EventArgs());
            thisview.CheckBoxes = false;
            ImageList imglst1 = new ImageList();
            ImageList imglst2 = new ImageList();
            int increase;
            stop.Visible = false;
            string xmlplan;
            StopIT = false;
            infotext1.Text = "";

            whsv1.SelectedIndexChanged -= whsv1_SelectedIndexChanged;
            whsv1.KeyPress -= whsv1_KeyPress;
            stop.Visible = true;
            StopIT = false;
            DialogResult dr= MessageBox.Show("Clear Left-hand side first?","Please Decide",MessageBoxButtons.YesNoCancel);
            if (dr == DialogResult.Yes)
            {
                thisview.Items.Clear();
            }
            else if (dr == DialogResult.Cancel)
            {
                stop.Visible = false;
                whsv1.SelectedIndexChanged += new EventHandler(whsv1_SelectedIndexChanged);
                whsv1.KeyPress += new KeyPressEventHandler(whsv1_KeyPress);
                return;
            }
            
            thisview.View = View.Details;
            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            progressBar1.Value = (0);
            progressBar1.Minimum = (0);
            progressBar1.Maximum = (100);

            string[] wmiAccountAccess = new string[4] { whs2011userID.Text, adminpw.Text, whsuserID.Text, whsPW.Text };
            // Slot 1 stays null here and is filled with a DirectoryInfo for each share inside the
            // loop. The same array is reused for every run.
            object[] data={Tasks.dirinfo,
                         null,
                         wmiAccountAccess,
                         null};
            worktask1 = (int)Tasks.dirinfo;
            thisview.CheckBoxes = false;
            progressBar1.Value = (50);
            progressBar1.Minimum = (0);
            progressBar1.Maximum = (100);
            for (int i = 0; i < DEShares.Count; i++)
            {
                imglst1.Images.Add(PlanForm.Properties.Resources.folder32);

                imglst2.Images.Add(PlanForm.Properties.Resources.folder16);
                ListViewItem lvi = new ListViewItem();
                string[] items = new string[2] { "", "" };
                lvi.SubItems.AddRange(items);
                lvi.SubItems[0].Text = DEShares[i].ToString();
                DirectoryInfo di = new DirectoryInfo(DEShares[i].ToString());
                data[1]=di;
                // One worker run per share. RunWorkerAsync throws while the worker is still busy,
                // so the wait loop must end before the next pass starts it again.
                backgroundWorker1.RunWorkerAsync(data);
                while (backgroundWorker1.IsBusy)
                    Application.DoEvents();
                // For the dirinfo task, workresults1 must hold a boxed double giving the folder
                // size in bytes.
                double sizecal = (double)workresults1;
                lvi.Tag = sizecal;
                // The format "#.##" drops leading and trailing zeros. 1610612736 bytes shows as
                // "1.5", 0.3 GB shows as ".3", and 0 formats as an empty string, which the next
                // line replaces with "0".
                lvi.SubItems[1].Text = string.Format("{0:#.##}", (sizecal) / (1024.0 * 1024.0 * 1024.0));
                if (lvi.SubItems[1].Text == "") lvi.SubItems[1].Text = "0";
                lvi.ImageIndex = i;
                lvi.SubItems[0].Tag = false;
                thisview.Items.Add(lvi);
                // Same integer progress formula as the other builders, ending at 100 for the last
                // share.
                progressBar1.Value = 50 + 50 * (1 + i) / DEShares.Count;
                if (StopIT) break;
            }
            thisview.LargeImageList = imglst1;
            thisview.SmallImageList = imglst2;
            increase = thisview.Columns[0].Width;
            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (increase > thisview.Columns[0].Width)
                thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            stop.Visible = false;
            StopIT = false;
            progressBar1.Value = (100);
            // The layout is redone again because the column widths may have changed.
            whsmigrate_SizeChanged(new object(), new EventArgs());
            saveMigrationPlan(out xmlplan);
            config.xmlplan = xmlplan;
            config.Save();

            whsv1.SelectedIndexChanged += new EventHandler(whsv1_SelectedIndexChanged);
            whsv1.KeyPress += new KeyPressEventHandler(whsv1_KeyPress);
        }
        /// <summary>
        /// Appends measured shares to thisview without calling setupDisk and without clearing it,
        /// so existing items and headers stay. It reuses the view's own image lists, adding one
        /// image to each per share. Otherwise the per-share measuring, formatting and plan saving
        /// are the same as in BuildDESharesListBox.
        /// </summary>
        void AddDESharesToListBox(ref ListView thisview, ArrayList DEShares, BackgroundWorker worker)
        {
            // The view must already have both image lists, which setupDisk assigns. The same lists
            // are set on the view again after the loop.
            ImageList imglst1 = thisview.LargeImageList;
            ImageList imglst2 = thisview.SmallImageList;
            int increase;
            stop.Visible = false;
            string xmlplan;
            StopIT = false;
            infotext1.Text = "";

            whsv1.SelectedIndexChanged -= whsv1_SelectedIndexChanged;
            whsv1.KeyPress -= whsv1_KeyPress;
            stop.Visible = true;
            StopIT = false;

            progressBar1.Value = (0);
            progressBar1.Minimum = (0);
            progressBar1.Maximum = (100);

            string[] wmiAccountAccess = new string[4] { whs2011userID.Text, adminpw.Text, whsuserID.Text, whsPW.Text };
            object[] data={Tasks.dirinfo,
                        null,
                        wmiAccountAccess,
                        null};
            worktask1 = (int)Tasks.dirinfo;
            progressBar1.Value = (50);
            progressBar1.Minimum = (0);
            progressBar1.Maximum = (100);
            for (int i = 0; i < DEShares.Count; i++)
            {
                imglst1.Images.Add(PlanForm.Properties.Resources.folder32);

                imglst2.Images.Add(PlanForm.Properties.Resources.folder16);
                ListViewItem lvi = new ListViewItem();
                string[] items = new string[2] { "", "" };
                lvi.SubItems.AddRange(items);
                lvi.SubItems[0].Text = DEShares[i].ToString();
                DirectoryInfo di = new DirectoryInfo(DEShares[i].ToString());
                data[1]=di;
                backgroundWorker1.RunWorkerAsync(data);
                while (backgroundWorker1.IsBusy)
                    Application.DoEvents();
                double sizecal = (double)workresults1;
                lvi.Tag = sizecal;
                lvi.SubItems[1].Text = string.Format("{0:#.##}", (sizecal) / (1024.0 * 1024.0 * 1024.0));
                if (lvi.SubItems[1].Text == "") lvi.SubItems[1].Text = "0";
                lvi.ImageIndex = i;
                lvi.SubItems[0].Tag = false;
                thisview.Items.Add(lvi);
                progressBar1.Value = 50 + 50 * (1 + i) / DEShares.Count;
                if (StopIT) break;
            }

            thisview.LargeImageList = imglst1;
            thisview.SmallImageList = imglst2;
            increase = thisview.Columns[0].Width;
            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (increase > thisview.Columns[0].Width)
                thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            stop.Visible = false;
            StopIT = false;
            progressBar1.Value = (100);

            whsmigrate_SizeChanged(new object(), new EventArgs());
            saveMigrationPlan(out xmlplan);
            config.xmlplan = xmlplan;
            config.Save();

            whsv1.SelectedIndexChanged += new EventHandler(whsv1_SelectedIndexChanged);
            whsv1.KeyPress += new KeyPressEventHandler(whsv1_KeyPress);
        }


        /// <summary>
        /// Prepares a ListView to show one drive. It adds two columns the first time, switches to
        /// detail view, and turns checkboxes off when radioButton1 is checked and on otherwise. It
        /// also attaches the click handlers, installs a new descending sorter on column 0, and
        /// gives the view empty image lists. The old record in thisview.Tag supplies the Label.
        /// Afterwards Tag holds odrive with that label, and the label's Tag points back to the
        /// view.
        /// </summary>
        private void setupDisk(ref ListView thisview, object odrive)
        {
            if (thisview.Tag == null) return;
            sysInfo.LogicalDrive thisdrive = (sysInfo.LogicalDrive)thisview.Tag;
            Label thislabel = thisdrive.label;
            // Columns are created only when none exist. Later calls keep them and only rewrite the
            // header text.
            if (thisview.Columns.Count == 0)
            {
                ColumnHeader[] columnheads ={
						new ColumnHeader(""),
						new ColumnHeader("")
					};
                columnheads[0].Text = "Server Folder";
                columnheads[1].Text = "Size";
                thisview.Columns.AddRange(columnheads);
            }
            thisview.Items.Clear();
            thisview.View = View.Details;
            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            thisview.Visible = true;
            if (radioButton1.Checked)
            {
                thisview.CheckBoxes = false;
            }
            else
            {
                thisview.CheckBoxes = true;
            }
            // Removing each handler before adding it keeps a single subscription even when
            // setupDisk runs many times on the same view. Removing a handler that is not attached
            // does nothing.
            thisview.MouseDoubleClick -= thisview_MouseDoubleClick;
            thisview.MouseDoubleClick += new MouseEventHandler(thisview_MouseDoubleClick);

            thisview.ColumnClick -= thisview_ColumnClick;
            thisview.ColumnClick += new ColumnClickEventHandler(thisview_ColumnClick);

            // Create an instance of a ListView column sorter and assign it
            // to the ListView control.
            tvwColumnSorter = new ListViewColumnSorter();
            // The form field is replaced on each call, so it refers to the sorter of the view set
            // up most recently.
            tvwColumnSorter.Order = SortOrder.Descending;
            tvwColumnSorter.Alpha = true;
            tvwColumnSorter.Smart = false;
            tvwColumnSorter.SortColumn = 0;
            thisview.ListViewItemSorter = tvwColumnSorter;


            // Prepare image lists for display
            ImageList imglst1 = new ImageList();
            ImageList imglst2 = new ImageList();
            // Associate with the view

            thisview.LargeImageList = imglst1;
            thisview.SmallImageList = imglst2;
            // From here, thisdrive is the new record from odrive. Only the label is carried over
            // from the old Tag.
            thisdrive = (sysInfo.LogicalDrive)odrive;
            thisview.Columns[0].Tag = thisdrive;
            thisview.Columns[0].Text = thisdrive.volumename;
            // A blank or whitespace volume name is shown as "(none)".
            if (thisview.Columns[0].Text.Trim() == "") thisview.Columns[0].Text = "(none)";
            // Sizes are converted from bytes to GB. For example, 500107862016 bytes of size and
            // 1610612736 free give the label "(E:) 465.76: Free(1.5)" for a drive named E:.
            double thissize = thisdrive.size / (1024.0 * 1024.0*1024.0);
            double thisfreespace = thisdrive.freespace / (1024.0 * 1024.0*1024.0);
            thislabel.Text = "(" + thisdrive.name 
                + ") " + string.Format("{0:#.##}",
            thissize) +
            ": Free(" + string.Format("{0:#.##}", thisfreespace)
            + ")";

            // The label is stored in the new record, so later handlers can read it from the view's
            // Tag.
            thisdrive.label = thislabel;
            thisview.Tag = thisdrive;
            thislabel.Tag = thisview;
            thislabel.MouseHover -= thislabel_MouseHover;
            thislabel.MouseHover += new EventHandler(thislabel_MouseHover);
            thislabel.Visible = true;
            thislabel.MouseDoubleClick -= thislabel_MouseDoubleClick;
            thislabel.MouseDoubleClick += new MouseEventHandler(thislabel_MouseDoubleClick);
            int increase = thisview.Columns[0].Width;
            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (increase > thisview.Columns[0].Width)
                thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        /// <summary>
        /// Detaches itself while it runs and attaches again at the end, so setting the tooltip does
        /// not re-enter this handler. When the label's view holds a drive record with notes, the
        /// shared hoverTip is set up as a balloon with a 10000 ms reshow delay and shows the notes
        /// on the label.
        /// </summary>
        private void thislabel_MouseHover(object sender, EventArgs e)
        {
            Label thislabel = (Label)sender;
            thislabel.MouseHover -= thislabel_MouseHover;
            sysInfo.LogicalDrive thisdrive;
            // A label that setupDisk has not linked to a view has a null Tag, and then nothing is
            // set.
            if (((Label)sender).Tag != null)
            {
                ListView thisview = (ListView)thislabel.Tag;
                if (thisview.Tag != null)
                {
                    thisdrive = (sysInfo.LogicalDrive)thisview.Tag;
                    if (thisdrive.notes != null)
                    {
                        ToolTip t = hoverTip;
                        t.IsBalloon = true;
                        t.ReshowDelay = 10000;
                        t.SetToolTip((Label)sender, thisdrive.notes);
                    }
                }
            }
            thislabel.MouseHover += thislabel_MouseHover;
        }

        /// <summary>
        /// Edits the first selected item of listView1 in an EntryUpdate dialog, which assumes an
        /// item is selected. The size is typed in GB. On OK, if it parses, the name, the formatted
        /// size and the byte count in Tag are updated and the plan is saved. For example, 2.5
        /// becomes 2684354560 bytes. If it does not parse, nothing changes, not even the name.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            EntryUpdate eform = new EntryUpdate();
            eform.newname.Text = listView1.SelectedItems[0].SubItems[0].Text;
            eform.newsize.Text = listView1.SelectedItems[0].SubItems[1].Text;
            DialogResult dr = eform.ShowDialog();
            if (dr == DialogResult.OK)
            {
                double size;
                if (double.TryParse(eform.newsize.Text, out size))
                {
                    listView1.SelectedItems[0].SubItems[0].Text = eform.newname.Text;
                    listView1.SelectedItems[0].SubItems[1].Text = string.Format("{0:#.##}", (size));
                    listView1.SelectedItems[0].Tag = 1024.0 * 1024.0 * 1024.0 * size;
                    string xmlplan;
                    saveMigrationPlan(out xmlplan);
                    config.xmlplan = xmlplan;
                    config.Save();
                }
                else
                {
                    errorlog.errorMsg("Size value incorrect - No changes made.", LogMode.Message);
                }
            }
        }

        /// <summary>
        /// Opens DriveSpecs filled from the drive record of the label's view, including the
        /// inventory grid loaded from the XML in drivesInUSe. On OK, the drive letter, volume name,
        /// type and notes are assigned to thisdrive first. The size, free space, label, header,
        /// inventory XML and saved plan are updated only when both numbers parse.
        /// </summary>
        private void thislabel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Label thislabel = (Label)sender;
            ListView thisview = (ListView)thislabel.Tag;
            sysInfo.LogicalDrive thisdrive = (sysInfo.LogicalDrive)thisview.Tag;
            double szdbl = thisdrive.size / (1024.0 * 1024.0 * 1024.0);
            double freedbl = thisdrive.freespace / (1024.0 * 1024.0 * 1024.0);
            DriveSpecs specs = new DriveSpecs();
            specs.diskInventory.DataError += new DataGridViewDataErrorEventHandler(diskInventory_DataError);
            // A drive name is preselected when the letter list holds it.
            if (specs.driveletter.FindString(thisdrive.name) >= 0)
            {
                specs.driveletter.SelectedIndex = specs.driveletter.FindString(thisdrive.name);
            }
            specs.newname.Text = thisview.Columns[0].Text;
            specs.newsize.Text = string.Format("{0:#.##}", szdbl);
            specs.newspace.Text = string.Format("{0:#.##}", freedbl);
            specs.notestext.Text = thisdrive.notes;
            // A null inventory is turned into "", so the test below treats null and empty alike as
            // no saved inventory.
            if (thisdrive.drivesInUSe == null) thisdrive.drivesInUSe = "";
            DataTable dt;
            if (thisdrive.drivesInUSe != "")
            {
                specs.diskInventory.Rows.Clear();
                System.Text.UTF8Encoding thisencode = new System.Text.UTF8Encoding();
                // The inventory is kept as XML text; it is turned back into bytes with UTF-8 to
                // load the table.
                MemoryStream thisstream = new System.IO.MemoryStream(thisencode.GetBytes(thisdrive.drivesInUSe));
                specs.useddrives.ReadXml(thisstream);
                dt = specs.useddrives;
                // Rows are copied by ItemArray, so the grid's columns must be in the same order as
                // the columns of useddrives.
                foreach (DataRow dr in specs.useddrives.Rows)
                {
                    specs.diskInventory.Rows.Add(dr.ItemArray);
                }
            }
            // An unknown drive type is reset to Local_Disk on the record, and the dialog's type
            // text is not set here.
            switch (thisdrive.drivetype)
            {
                case sysInfo.DriveTypes.Local_Disk:
                    {
                        specs.driveType.Text = "Local Disk";
                    }
                    break;
                case sysInfo.DriveTypes.Network_Drive:
                    {
                        specs.driveType.Text = "Network Drive";
                    }
                    break;
                default:
                    {
                        thisdrive.drivetype = sysInfo.DriveTypes.Local_Disk;
                    } break;
            }

            DialogResult dr1 = specs.ShowDialog();
            if (dr1 == DialogResult.OK)
            {
                thisdrive.name = specs.driveletter.SelectedItem.ToString();
                thisdrive.volumename = specs.newname.Text;

                // The text chosen in the dialog is mapped back to the enum, and any text other
                // than the two known ones becomes Local_Disk.
                switch (specs.driveType.Text)
                {
                    case "Local Disk":
                        {
                            thisdrive.drivetype = sysInfo.DriveTypes.Local_Disk;
                        } break;
                    case "Network Drive":
                        {
                            thisdrive.drivetype = sysInfo.DriveTypes.Network_Drive;
                        } break;
                    default:
                        {
                            thisdrive.drivetype = sysInfo.DriveTypes.Local_Disk;
                        } break;
                }
                thisdrive.notes = specs.notestext.Text;
                if (double.TryParse(specs.newsize.Text, out szdbl))
                {
                    if (double.TryParse(specs.newspace.Text, out freedbl))
                    {
                        // GB is converted back to bytes. For example, 465.76 gives 500105991946.24
                        // bytes.
                        thisdrive.size = double.Parse((1024.0 * 1024.0 * 1024.0 * szdbl).ToString());
                        thisdrive.freespace = double.Parse((1024.0 * 1024.0 * 1024.0 * freedbl).ToString());
                        thislabel.Text = "(" + thisdrive.name 
                            + ") " + string.Format("{0:#.##}",
                        szdbl) +
                        ": Free(" + string.Format("{0:#.##}", freedbl)
                        + ")";
                        thisview.Columns[0].Text = specs.newname.Text;
                        int increase = thisview.Columns[0].Width;
                        thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                        if (increase > thisview.Columns[0].Width)
                            thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

                        // The table is cleared and rebuilt from the grid, so rows deleted in the
                        // dialog are removed from the saved inventory.
                        dt = specs.useddrives;
                        dt.Clear();
                        foreach (DataGridViewRow dgvr in specs.diskInventory.Rows)
                        {
                            // The last grid row is skipped; when the grid allows adding rows, that
                            // row is the blank row for new entries.
                            if (dgvr.Index != specs.diskInventory.Rows.Count - 1)
                            {
                                DataRow dtr = dt.NewRow();
                                foreach (DataGridViewCell dc in dgvr.Cells)
                                {
                                    // Empty cells are given defaults: drivessize gets
                                    // DriveSize.GB1000, comment gets "", and any other column gets
                                    // 0. Each grid column's Name must match a table column name,
                                    // or the DataRow indexer throws.
                                    if (dc.Value != null)
                                    {
                                        dtr[dc.OwningColumn.Name] = dc.Value;
                                    }
                                    else
                                    {
                                        switch (dc.OwningColumn.Name)
                                        {
                                            case "drivessize":
                                                {
                                                    dtr[dc.OwningColumn.Name] = DriveSize.GB1000;
                                                } break;
                                            case "comment":
                                                {
                                                    dtr[dc.OwningColumn.Name] = "";
                                                }; break;
                                            default:
                                                dtr[dc.OwningColumn.Name] = 0;
                                                break;
                                        }
                                    }
                                }
                                dt.Rows.Add(dtr);
                            }
                        }
                        // MemoryStream.ToArray returns every byte written, whatever the stream's
                        // position, so the XML can be read without rewinding.
                        MemoryStream thisstream = new System.IO.MemoryStream();
                        dt.WriteXml(thisstream);
                        StreamReader sr = new StreamReader(thisstream);
                        System.Text.UTF8Encoding thisencode = new System.Text.UTF8Encoding();
                        // Stored as the UTF-8 text WriteXml wrote.
                        thisdrive.drivesInUSe = thisencode.GetString(thisstream.ToArray());
                        // The Tags are reassigned so the view holds the updated record and the
                        // label still points at the view.
                        thisview.Tag = thisdrive;
                        thislabel.Tag = thisview;
                        string xmlplan;
                        saveMigrationPlan(out xmlplan);
                        config.xmlplan = xmlplan;
                        config.Save();
                    }
                    else
                    {
                        errorlog.errorMsg("Freespace value incorrect - No changes made.", LogMode.Message);
                    }
                }
                else
                {
                    errorlog.errorMsg("Size value incorrect - No changes made.", LogMode.Message);
                }
            }
        }

        /// <summary>
        /// Handling DataError with an empty body stops DataGridView from showing its default error
        /// dialog, so invalid cell values are not reported.
        /// </summary>
        private void diskInventory_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }


        /// <summary>
        /// Edits the first selected item of any drive view; it does nothing when no item is
        /// selected. The name and size text are stored exactly as typed. Tag changes only when "0"
        /// plus the text parses: ".5" becomes 0.5 GB, "" becomes 0, "5" becomes 5, and "-1" becomes
        /// "0-1", which fails and leaves Tag as it was. The plan is saved in every OK case.
        /// </summary>
        private void thisview_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView thisview = (ListView)sender;
            if (thisview.SelectedItems.Count > 0)
            {
                EntryUpdate eform = new EntryUpdate();
                eform.newname.Text = thisview.SelectedItems[0].SubItems[0].Text;
                eform.newsize.Text = thisview.SelectedItems[0].SubItems[1].Text;
                DialogResult dr = eform.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    thisview.SelectedItems[0].SubItems[0].Text = eform.newname.Text;
                    thisview.SelectedItems[0].SubItems[1].Text = eform.newsize.Text;
                    // As in the other edits, a size that parses is stored in Tag as bytes and
                    // the plan is saved.
                    double newsize;
                    if (double.TryParse("0" + eform.newsize.Text, out newsize))
                        thisview.SelectedItems[0].Tag = 1024 * 1024 * 1024.0 * newsize;
                    string xmlplan;
                    saveMigrationPlan(out xmlplan);
                    config.xmlplan = xmlplan;
                    config.Save();
                    // The same width rule as the builders: if fitting to content narrows column 0,
                    // the columns are fit to their headers instead.
                    int increase = thisview.Columns[0].Width;
                    thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    if (increase > thisview.Columns[0].Width)
                        thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
        }

        /// <summary>
        /// Stores the item index in dragIndex and starts a move drag of that item. DoDragDrop does
        /// not return until the drag ends. The event is raised for both selecting and deselecting,
        /// and the only check on the index is that it is not negative.
        /// </summary>
        private void thisview_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ListView thisview = (ListView)sender;
            dragIndex = e.ItemIndex;
            if (!(dragIndex < 0))
            {
                thisview.DoDragDrop(thisview.Items[dragIndex], DragDropEffects.Move);
            }
        }
    }
}
