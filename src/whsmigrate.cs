/*
 * Drives a Windows Forms window that shows source-server shares in listView1 beside a grid of
 * per-disk list views for a target server, and keeps the user's layout as an XML plan in
 * application settings. The constructor sets up every ListView for details view, drag and drop and
 * the shared context menu. It also pairs each disk list with its caption label through their Tag
 * properties, and adjustLists and whsmigrate_SizeChanged rely on that pairing to arrange lists
 * three to a row. Loading fills in blank settings, searches for external copy programs in pro
 * mode, restores the saved plan and does the first layout. Picking a target server runs
 * backgroundWorker2 while the UI thread pumps messages, then fills at most fourteen disk lists,
 * saves the plan, and closing the form saves the plan again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Net;
using RemoteSysInformation;
using System.Xml.Serialization;
using PlanForm.Properties;


namespace PlanForm 
	{
		public partial class whsmigrate : System.Windows.Forms.Form
		{

	#region Definitions
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Fixed at false here, so the constructor hides the plan, copy-script and scenario
		/// controls and whsmigrate_Load skips the copy-program search; the true branches show what
		/// pro mode changes.
		/// </summary>
		bool ProVersion = false;
			// Tasks that can be executed
		int worktask1 = 0;
		/// <summary>
		/// Set to the Tasks value just before the matching worker starts, as
		/// whs2011_SelectedIndexChanged does with Tasks.shareswhs2011.
		/// </summary>
		int worktask2 = 0;

		/// <summary>
		/// Result slots read on the UI thread once the matching worker is no longer busy;
		/// whs2011_SelectedIndexChanged casts workresults2 to an ArrayList of per-disk entries, so
		/// it must hold an ArrayList by then or the cast throws.
		/// </summary>
		private object workresults1 = new object();
		private object workresults2 = new object();
		/// <summary>
		/// StopIT2 is cleared before and after each target-server fetch, and the disk-filling loop
		/// breaks as soon as it is set.
		/// </summary>
		private bool StopIT = false;
		private bool StopIT2 = false;
		private bool removedOk = true;
		// One tool tip serves every hover, so hovering adds no new one.
		private ToolTip hoverTip = new ToolTip();

		private string draggedFrom = ""; // used for drag and drop operations
		private string draggedTo = "";
		/// <summary>
		/// Copy command template put in the copyscript box in pro mode, with %frompath%, %topath%
		/// and %tofolder% tokens; the escaped double quotes keep each path, spaces included, as one
		/// quoted argument.
		/// </summary>
		private string scriptdefault = @"""%frompath%\"" ""%topath%\%tofolder%\"" /FSD /TSD /TSU /NE /FEF Thumbs.db;AlbumArt*;Folder.jpg;Desktop.ini";
		private string BCdefault = @"""%frompath%\"" ""%topath%\%tofolder%\"" /favorleft";

		/// <summary>
		/// Default size of each disk list; its height stays fixed on resize, and it also serves as
		/// listView1's minimum size.
		/// </summary>
		private Size listSize = new Size(300, 200);
		/// <summary>
		/// Only X is rewritten, to listView1's right edge plus 5; Y stays 187 and is subtracted
		/// from the form height when sizing listView1.
		/// </summary>
		private Point startPos = new Point(210, 187);
		private int hSpace = 4; // horizontal space between lists
		private int vSpace = 18; // vertical space between lists for labels
		private int labelDeltaX = 10; // x push for label
		private int labelDeltaY = 3; // y pull for label

		private string BasicTitle = "WHS Migration Assistant Basic V1.06";
        private string ProTitle = "WHS Migration Assistant Pro V1.06";

		private string secureUser = "";
		private string securePW = "";
		private string altUser = "";
		private string altPW = "";

		/// <summary>
		/// Default copy-program location; whsmigrate_Load stores it in settings when the saved
		/// location is blank, and replaces it only when a search finds the program.
		/// </summary>
		private string RichCopyLocation = @"C:\Program Files\Microsoft Rich Tools\RichCopy 4.0\RichCopy.exe";

		/// <summary>
		/// Handlers and the progress and cancellation flags for both workers are attached in
		/// InitializeBackgroundWorker, which the constructor calls right after InitializeComponent.
		/// </summary>
		BackgroundWorker backgroundWorker1 = new BackgroundWorker();
		BackgroundWorker backgroundWorker2 = new BackgroundWorker();
		/// <summary>
		/// Reloaded in the constructor and before each tooltip hover so the last saved tooltips
		/// value applies; most setting changes are saved at once.
		/// </summary>
		Settings1 config = new Settings1();
		#endregion


            /// <summary>
            /// Arranges every visible ListView except listView1 in a grid of three columns sorted
            /// by drive name, and moves each list's caption label under it. The sort key is the
            /// name in the list's LogicalDrive tag, or the control name when the tag or its name is
            /// empty. Columns start at the startPos argument's X and rows at listView1's top.
            /// </summary>
            void adjustLists(Size listSize, Point startPos, int hSpace, int vSpace, int labelDeltaX, int labelDeltaY)
            {
                SortedDictionary<string, string> listNames = new SortedDictionary<string, string>();
                foreach (Control c in this.Controls)
                    if (c.GetType() == typeof(ListView)
                        && c.Name.ToLower() != "listview1" // only do these if it is not listview1
                        && c.Visible
                        )
                    {
                        RemoteSysInformation.SysInfo.LogicalDrive ld = new RemoteSysInformation.SysInfo.LogicalDrive();
                        ld.name = c.Name;
                        if (c.Tag != null)
                        {
                            // The constructor replaced each disk list's string Tag with a
                            // LogicalDrive, so this cast expects that form.
                            ld.name = ((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).name;
                            if (ld.name != null && ld.name != "")
                            {
                                // A repeated drive name gets the control name appended so
                                // SortedDictionary.Add does not throw; e.g. if listView5 is the
                                // second list named "D:", its key is "D:listView5" and it sorts
                                // right after the first.
                                if (!listNames.ContainsKey(ld.name))
                                    listNames.Add(ld.name, c.Name);
                                else
                                    listNames.Add(ld.name + c.Name, c.Name);
                            }
                            else
                                listNames.Add(c.Name, c.Name);
                        }
                        else
                            listNames.Add(c.Name, c.Name);
                    }

                int listNum = 0;
                Point newPos = new Point(this.startPos.X, listView1.Location.Y);

                foreach (string key in listNames.Keys)
                {
                    string lname = listNames[key].ToString();
                    Control c = this.Controls[lname];
                    int x;
                    // DivRem splits the running index into row (quotient) and column (remainder):
                    // index 4 gives row 1, column 1, so the list sits one width plus hSpace to the
                    // right and one height plus vSpace down.
                    int y = Math.DivRem(listNum, 3, out x);
                    c.Size = new Size(listSize.Width, listSize.Height);
                    c.Location = new Point(startPos.X + x * (hSpace + listSize.Width), newPos.Y + y * (vSpace + c.Height));

                    // find label associate with listview, adjust its size and position
                    foreach (Control l in this.Controls)
                        if (l.GetType() == typeof(Label) && l.Tag != null && c.Name == ((ListView)l.Tag).Name)
                        {
                            // The constructor tied each label to its list by setting label.Tag to
                            // the ListView; the label goes labelDeltaY below the list's bottom
                            // edge and labelDeltaX in from its left edge.
                            l.Location = new Point(c.Location.X + labelDeltaX, c.Location.Y + labelDeltaY + c.Height);
                            break;
                        }
                    listNum++;
                }
            }


            /// <summary>
            /// Both workers get their DoWork, completion and progress handlers and allow progress
            /// reports and cancellation; running this twice would attach every handler twice.
            /// </summary>
            private void InitializeBackgroundWorker ()
            {
                backgroundWorker1.DoWork +=
                    new DoWorkEventHandler (backgroundWorker1_DoWork);
                backgroundWorker1.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler (backgroundWorker1_RunWorkerCompleted);
                backgroundWorker1.ProgressChanged +=
                    new ProgressChangedEventHandler (backgroundWorker1_ProgressChanged);
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.WorkerSupportsCancellation = true;

                backgroundWorker2.DoWork +=
                    new DoWorkEventHandler(backgroundWorker2_DoWork);
                backgroundWorker2.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(backgroundWorker2_RunWorkerCompleted);
                backgroundWorker2.ProgressChanged +=
                    new ProgressChangedEventHandler(backgroundWorker2_ProgressChanged);
                backgroundWorker2.WorkerReportsProgress = true;
                backgroundWorker2.WorkerSupportsCancellation = true;
            }



		/// <summary>
		/// Controls must exist before the sorter, the worker setup and the loop that rewires every
		/// ListView. For each disk list, that loop turns the string Tag, which names the caption
		/// label, into a LogicalDrive that points to the Label, and sets the Label's Tag to the
		/// list.
		/// </summary>
		public whsmigrate()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
              InitializeComponent();
            InitializeBackgroundWorker();

			// Create an instance of a ListView column sorter and assign it 
			// to the ListView.
			lvwColumnSorter = new ListViewColumnSorter();
			// listView1_ColumnClick reads this sorter back through ListViewItemSorter, so it must
			// stay a ListViewColumnSorter.
			this.listView1.ListViewItemSorter = lvwColumnSorter;
			config.Reload();
			this.Icon = Resources.telbetec;

			this.SizeChanged += new System.EventHandler(this.whsmigrate_SizeChanged);
			this.Load += new System.EventHandler(this.whsmigrate_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.whsmigrate_FormClosing);


			// With ProVersion false, pro-only menu items, radio buttons and the copy script box
			// are hidden.
			if (!ProVersion)
			{
				wHSMigrationAssistantProV10ToolStripMenuItem.Text = BasicTitle;
                loadPlanToolStripMenuItem.Visible = false;
                savePlanToolStripMenuItem.Visible = false;
                radioButton2.Visible = false;
                radioButton3.Visible = false;
                radioButton4.Visible = false;
                copyscript.Visible = false;
                optionsToolStripMenuItem.Visible = false;
                autocopytoolStripMenuItem.Visible = false;
                copyFromDEtoolStripMenuItem.Visible = false;
                copyLocaltoolStripMenuItem.Visible = false;
                copyMappedtoolStripMenuItem.Visible = false;
                copySharestoolStripMenuItem.Visible = false;
                copyDiskToVolume.Visible = false;
			}

			else
			{
                wHSMigrationAssistantProV10ToolStripMenuItem.Text = ProTitle;
			}
			
			infotext1.Text = "";
			progressBar1.Value = 0;
			infotext2.Text = "";
			progressBar2.Value = 0;
			progressBar1.Minimum = 0;
			progressBar1.Maximum = 100;
			progressBar2.Minimum = 0;
			progressBar2.Maximum = 100;
			this.whsv1.SelectedIndexChanged += new System.EventHandler(this.whsv1_SelectedIndexChanged);
			this.whs2011.SelectedIndexChanged += new System.EventHandler(this.whs2011_SelectedIndexChanged);
			this.whsv1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.whsv1_KeyPress);
			this.whs2011.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.whs2011_KeyPress);


			// The form starts at 640x480, and listView1 takes a quarter of the width and the
			// height below startPos.Y minus 35 (55 with a horizontal scroll bar); with no scroll
			// bar that gives 160 by 258.
			Size = new Size(640, 480);
			listView1.Size = new Size(this.Width / 4, this.Height - startPos.Y - (this.HorizontalScroll.Visible ? 55 : 35));
			listView1.ColumnClick += new ColumnClickEventHandler(listView1_ColumnClick);
			// Disk lists start 5 pixels to the right of listView1.
			startPos.X = listView1.Location.X + listView1.Width + 5;
			StartPosition = FormStartPosition.CenterScreen;
			listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			this.copyscript.MouseHover += new EventHandler(copyscript_MouseHover);
			this.go.MouseHover += new EventHandler(go_MouseHover);
			this.setTargetScenario.CheckedChanged += new EventHandler(setTargetScenario_CheckedChanged);
			this.setSourceScenario.CheckedChanged += new EventHandler(setSourceScenario_CheckedChanged);
			foreach (Control c in this.Controls)
			{
				if (c.GetType() == typeof(ListView))
				{
					ListView lv = (ListView)c;
					lv.View = View.Details;
					lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
					// Every list, listView1 included, shares contextMenuStrip1 and the same drag
					// and drop handlers.
					lv.ContextMenuStrip = this.contextMenuStrip1;
					lv.CheckBoxes = false;
					lv.DragDrop += new DragEventHandler(this.thisview_DragDrop);
					lv.DragOver += new DragEventHandler(thisview_DragOver);
					lv.MouseDown += new MouseEventHandler(thisview_MouseDown);
					lv.ShowItemToolTips = true;

					lv.AllowDrop = true;
					// Default columns are added only when the designer gave the list none.
					if (lv.Columns.Count == 0)
					{
						ColumnHeader[] columns = new ColumnHeader[2];
						columns[0] = new ColumnHeader("");
						columns[1] = new ColumnHeader("");
						columns[0].Text = "Server Folder";
						columns[1].Text = "Size (GB)";
						lv.Columns.AddRange(columns);
					}
					if (lv.LargeImageList == null)
					{
						ImageList largeImage = new ImageList();
						lv.LargeImageList = largeImage;
					}
					if (lv.SmallImageList == null)
					{
						ImageList smallImage = new ImageList();
						lv.SmallImageList = smallImage;
					}
				}

				if (c.GetType() == typeof(ListView) && c.Name.ToLower() != "listview1")
				{
					ListView lv = (ListView)c;
					lv.View = View.Details;
					lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
					RemoteSysInformation.SysInfo.LogicalDrive ld = new RemoteSysInformation.SysInfo.LogicalDrive();
					Label label = new Label();
					// Tag must still be a string here, the label's name; after this block it holds
					// a LogicalDrive, so this loop can run only once per list.
					label.Name = (string)lv.Tag;
					// If no control has that name, the new Label is linked to the list but never
					// added to the form.
					if (this.Controls.ContainsKey(label.Name))
						label = (Label)this.Controls[label.Name];
					label.Tag = lv;
					ld.label = label;
					lv.Tag = ld;
					// Removing before adding leaves exactly one hover subscription even if the
					// label was wired before.
					label.MouseHover -= new EventHandler(thislabel_MouseHover);
					label.MouseHover += new EventHandler(thislabel_MouseHover);
				}

				// Only labels whose names contain lowercase "label" (case-sensitive here) get the
				// double-click handler, again with remove-then-add so it fires once.
				if (c.Name.Contains("label") & c.GetType() == typeof(Label))
				{
					Label label = (Label)c;
					label.MouseDoubleClick -= new MouseEventHandler(thislabel_MouseDoubleClick);
					label.MouseDoubleClick += new MouseEventHandler(thislabel_MouseDoubleClick);
				}
			}

        }
			/// <summary>
			/// Column 0 sorts alphabetically, and other columns sort with Alpha off. Clicking the
			/// current column flips the order, while a new column starts ascending.
			/// </summary>
			private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
			{
				lvwColumnSorter = (ListViewColumnSorter)listView1.ListViewItemSorter;
				lvwColumnSorter.Alpha = (e.Column == 0);
				lvwColumnSorter.Smart = true;
				if (e.Column == lvwColumnSorter.SortColumn)
				{
					// Reverse the current sort direction for this column.
					if (lvwColumnSorter.Order == SortOrder.Ascending)
					{
						lvwColumnSorter.Order = SortOrder.Descending;
					}
					else
					{
						lvwColumnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					// Set the column number that is to be sorted; default to ascending.
					lvwColumnSorter.SortColumn = e.Column;
					lvwColumnSorter.Order = SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				listView1.Sort();
			}

			/// <summary>
			/// Same toggle logic for any list; the sender's ListViewItemSorter must already be a
			/// ListViewColumnSorter, or the cast throws.
			/// </summary>
			private void thisview_ColumnClick(object sender, ColumnClickEventArgs e)
			{
				tvwColumnSorter = (ListViewColumnSorter)((ListView)sender).ListViewItemSorter;
				tvwColumnSorter.Alpha = (e.Column == 0);
				 tvwColumnSorter.Smart = true;
				 if (e.Column == tvwColumnSorter.SortColumn)
				{
					// Reverse the current sort direction for this column.
					if (tvwColumnSorter.Order == SortOrder.Ascending)
					{
						tvwColumnSorter.Order = SortOrder.Descending;
					}
					else
					{
						tvwColumnSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					// Set the column number that is to be sorted; default to ascending.
					tvwColumnSorter.SortColumn = e.Column;
					tvwColumnSorter.Order = SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				((ListView)sender).Sort();
			}

			/// <summary>
			/// When tooltips are on, the shared balloon tip is bound to the button; when off,
			/// nothing is changed, so text bound by an earlier hover stays in place.
			/// </summary>
			private void go_MouseHover(object sender, EventArgs e)
			{
				config.Reload();
				if (config.tooltips)
				{
					ToolTip toolTip = hoverTip;
					toolTip.IsBalloon = true;
					toolTip.ReshowDelay = 10000;
					toolTip.SetToolTip(((Button)sender), "Press this button to execute a copy commmand for each folder checked on the Target Server disks.\r\n You will be asked for confirmation before the copy starts.");
				}
			}

			/// <summary>
			/// The sender must be a TextBox for this cast, as copyscript is.
			/// </summary>
			private void copyscript_MouseHover(object sender, EventArgs e)
			{
				config.Reload();
				if (config.tooltips)
				{
					ToolTip toolTip = hoverTip;
					toolTip.IsBalloon = true;
					toolTip.ReshowDelay = 10000;
                    toolTip.SetToolTip(((TextBox)sender), "This shows the format of the paths that will be used for copying the data. You may edit this to suit your custom requirements."
                        + "\r\n You will have a chance to see and verify the fully formatted command before the copy starts." 
                        + "\r\n To start, Press \"GO\""
						);
				}
			}

            /// <summary>
            /// Tooltip radio handlers are detached while the buttons are set from settings, so this
            /// does not fire ttOn_CheckedChanged or ttOff_CheckedChanged. SizeChanged is detached
            /// until the end so no layout runs during setup. A blank saved plan is replaced by the
            /// DefaultPlan resource before loadMigrationPlan reads it.
            /// </summary>
            private void whsmigrate_Load(object sender, System.EventArgs e)
            {
                ttOn.CheckedChanged -= new EventHandler(ttOn_CheckedChanged);
                ttOff.CheckedChanged -= new EventHandler(ttOff_CheckedChanged);
                ttOn.Checked = config.tooltips;
                ttOff.Checked = !config.tooltips;
                ttOn.CheckedChanged += new EventHandler(ttOn_CheckedChanged);
                ttOff.CheckedChanged += new EventHandler(ttOff_CheckedChanged);
                this.SizeChanged -= new System.EventHandler(whsmigrate_SizeChanged);

                string loc;
                if (config.xmlplan.Trim() == "")
                {
                    config.xmlplan = Properties.Resources.DefaultPlan;
                    config.Save();
                }
                if (ProVersion)
                {
                    this.setTargetScenario.Checked = config.ForceWHS2011;
                    this.setSourceScenario.Checked = config.ForceWHSV1;

                    if (config.RichCopyLocation.Trim() == "")
                    {
                        config.RichCopyLocation = RichCopyLocation;
                        config.Save();
                    }
                    if (config.BeyondCompareLocation.Trim() == "")
                    {
                        config.BeyondCompareLocation = BeyondCompareHelper.ApplicationPath;
                        config.Save();
                    }
                    RichCopyLocation = config.RichCopyLocation;
                    BeyondCompareHelper.ApplicationPath = config.BeyondCompareLocation;
                    // A missing executable starts a search; the radio button is shown only when
                    // the search finds it, and the found path is saved.
                    if (!File.Exists(config.BeyondCompareLocation))
                    {
                        loc = FindCopyProgram("BCompare.exe");
                        if (loc != "")
                        {
                            BeyondCompareHelper.ApplicationPath = loc;
                            radioButton4.Visible = true;
                            config.BeyondCompareLocation = BeyondCompareHelper.ApplicationPath;
                            config.Save();
                        }
                        else
                            radioButton4.Visible = false;
                    }
                    RemoteSysInformation.SysInfo localinfo = new SysInfo();
                    localinfo.Get(Dns.GetHostName());
                    // The first processor decides the search: on x64 the 64-bit executable name is
                    // looked for, otherwise the plain one.
                    int arch = localinfo.Processors[0].architecture; // get the server type for the copy program
                    errorlog.errorMsg("Running on: " + localinfo.OSName, LogMode.LogEntry);
                    errorlog.errorMsg("Processor: " + Enum.GetName(typeof(RemoteSysInformation.SysInfo.CPU), arch), LogMode.LogEntry);
                    if (!File.Exists(config.RichCopyLocation))
                    {
                        loc = FindCopyProgram(arch == (int)SysInfo.CPU.x64 ? "RichCopy64.exe" : "RichCopy.exe");
                        if (loc != "")
                        {
                            RichCopyLocation = loc;
                            radioButton2.Visible = true;
                            config.RichCopyLocation = RichCopyLocation;
                            config.Save();
                        }
                        else
                            radioButton2.Visible = false;
                    }
                    // The copy script box is reset to the template on every load in pro mode.
                    copyscript.Text = scriptdefault;
                }
                // Reattach the handler, then force one layout pass after the plan is loaded.
                this.SizeChanged += new System.EventHandler(whsmigrate_SizeChanged);
                loadMigrationPlan(config.xmlplan);
                whsmigrate_SizeChanged(sender, e);
                errorlog.errorMsg("Initialized migration tool.", LogMode.LogEntry);
            }

            /// <summary>
            /// Saves the tooltip choice and the current plan, then disposes both workers; an
            /// exception from Dispose is ignored so closing goes on.
            /// </summary>
            private void whsmigrate_FormClosing(object sender, FormClosingEventArgs e)
            {
                config.tooltips = ttOn.Checked;
                config.Save();
                errorlog.errorMsg("Migration tool exit.", LogMode.LogEntry);
                string xmlplan;
                saveMigrationPlan(out xmlplan);
                config.xmlplan = xmlplan;
                config.Save();
                try { backgroundWorker1.Dispose(); } catch { }
                try { backgroundWorker2.Dispose(); } catch { }
            }

        /// <summary>
        /// Detaches itself while working so nothing done here re-enters it, and reattaches at the
        /// end. The column count is the number of visible disk lists capped at 3, with zero counted
        /// as one.
        /// </summary>
        private void whsmigrate_SizeChanged(object sender, EventArgs e)
        {
            this.SizeChanged -= new System.EventHandler(this.whsmigrate_SizeChanged);
            int numlist = 0;
            foreach (Control c in this.Controls)
                if (c.GetType() == typeof(ListView)
                    && c.Name.ToLower() != "listview1" // only do these if it is not listview1
                    && c.Visible
                    )
                {
                    numlist++;
                    if (numlist == 3)
                        break;
                }
            if (numlist == 0)
                numlist = 1;
            // The minimum keeps listView1 at least 300x200, so at 640 wide the requested quarter
            // width of 160 becomes 300.
            listView1.MinimumSize = listSize;
            listView1.Size = new Size(this.Width / 4, this.Height - startPos.Y - (this.HorizontalScroll.Visible ? 55 : 35));
            startPos.X = listView1.Location.X + listView1.Width + 5;

            // Width per list is the space left of the form after listView1, split by column count,
            // less 3*hSpace. At 640 wide with listView1 at 300, no vertical scroll bar and three
            // lists this is (640-300-10)/3-12 = 98.
            Size newSize = new Size(((this.Width - listView1.Width - (this.VerticalScroll.Visible ? 20 : 10)) / numlist) - (3 * hSpace), listSize.Height);
            adjustLists(newSize, startPos, hSpace, vSpace, labelDeltaX, labelDeltaY);
            // Scrolls back so the menu strip stays in view after the lists move.
            this.ScrollControlIntoView(this.menuStrip1);
            this.SizeChanged += new System.EventHandler(this.whsmigrate_SizeChanged);
        }

			private void setSourceScenario_CheckedChanged(object sender, EventArgs e)
			{

				// The forced-source choice is saved at once, and whsmigrate_Load restores it in
				// pro mode.
				config.ForceWHSV1 = setSourceScenario.Checked;
				config.Save();
			}

			private void setTargetScenario_CheckedChanged(object sender, EventArgs e)
            {

                config.ForceWHS2011 = setTargetScenario.Checked;
                config.Save();
            }

            #region Application Routines
            /// <summary>
            /// Looks in every C:\ folder whose name starts with "Program Files", checking for prog
            /// directly in each subfolder and one level below that, and returns the first match. It
            /// returns an empty string when nothing matches, and callers treat that as not found.
            /// An access error stops only the current Program Files folder; it is logged as E01 and
            /// the search moves on.
            /// </summary>
            private string FindCopyProgram(string prog)
            {
                string foundIt = "";
                string[] PFdirs = System.IO.Directory.GetDirectories(@"C:\", @"Program Files*.*");
                foreach (string pd in PFdirs)
                {
                    string[] dir;
                    try
                    {
                        dir = System.IO.Directory.GetDirectories(pd, "*.*");
                        foreach (string d in dir)
                        {
                            string[] path = System.IO.Directory.GetFiles(d, prog, System.IO.SearchOption.TopDirectoryOnly);
                            if (path.Length > 0)
                                return path[0];
                            string[] subdirs = System.IO.Directory.GetDirectories(d, "*.*");
                            foreach (string s in subdirs)
                            {
                                path = System.IO.Directory.GetFiles(s, prog, System.IO.SearchOption.TopDirectoryOnly);
                                if (path.Length > 0)
                                    return path[0];
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        errorlog.errorMsg("E01 - Can't find copy programs " + ex.Message, LogMode.LogEntry);
                    }
                }
                return foundIt;
            }

            private void whs2011_SelectedIndexChanged(object sender, EventArgs e)
            {

                // A fetch still running is reported and the selection change is otherwise ignored.
                if ((backgroundWorker2 != null) && backgroundWorker2.IsBusy)
                {
                    errorlog.errorMsg("Still working on prior task.", LogMode.Message);
                }
                else // start the worker
                {
                    // Its own handlers are detached while Application.DoEvents pumps messages
                    // below, so a new selection or Enter key cannot start a second fetch; both
                    // exit paths reattach them.
                    whs2011.SelectedIndexChanged -= new System.EventHandler(whs2011_SelectedIndexChanged);
                    whs2011.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(whs2011_KeyPress);
                    infotext2.Text = "";
                    stop2.Visible = true;
                    StopIT2 = false;
                    ArrayList diskList;
                    progressBar2.Value = 0;
                    progressBar2.Minimum = 0;
                    progressBar2.Maximum = 100;
                    // Start background worker
                    object[] args = new object[3];
                    // The worker gets the task, the server name picked or typed, and these four
                    // credential strings in this order.
                    string[] credentials = {whs2011userID.Text, adminpw.Text, whsuserID.Text, whsPW.Text};
                    args[0] = Tasks.shareswhs2011;
                    args[1] = ((ComboBox)sender).Text;
                    args[2] = credentials;
                    worktask2 = (int)Tasks.shareswhs2011;
                    backgroundWorker2.RunWorkerAsync(args);
                    // Blocks this handler until the worker finishes, while keeping the form
                    // painting and responsive.
                    while (backgroundWorker2.IsBusy)
                        // Keep UI messages moving, so the form remains 
                        // responsive during the asynchronous operation.
                        System.Windows.Forms.Application.DoEvents();

                    // Background task has finished;
                    // Process the results.
                    diskList = (ArrayList)workresults2; // diskList is a list of lists
                    // An empty result leaves the current disk lists untouched.
                    if (diskList.Count == 0)
                    {   // exit
                        whs2011.SelectedIndexChanged -= new System.EventHandler(whs2011_SelectedIndexChanged);
                        whs2011.SelectedIndexChanged += new System.EventHandler(whs2011_SelectedIndexChanged);
                        whs2011.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(whs2011_KeyPress);
                        whs2011.KeyPress += new System.Windows.Forms.KeyPressEventHandler(whs2011_KeyPress);
                        stop2.Visible = false;
                        StopIT2 = false;
                        return;
                    }
                    else // load the lists
                    {
                        // Every disk list and caption label is hidden before refilling from the
                        // new result.
                        foreach (Control c in this.Controls)
                        {
                            if (c.Name.ToLower() != "listview1" & c.GetType() == typeof(ListView))
                                c.Visible = false;
                            if (c.Name.ToLower().Contains("label") & c.GetType() == typeof(Label))
                                c.Visible = false;
                        }
                        progressBar2.Value = 0;
                        progressBar2.Minimum = 0;
                        progressBar2.Maximum = 100;
                        for (int k = 0; k < diskList.Count; k++)
                        {
                            // Disk k goes into listView(k+2), so k stops at 13 and listView15 is
                            // the last list used; a missing control is skipped but still counts
                            // toward progress.
                            if (k >= 14)
                            {
                                errorlog.errorMsg("Maximum number of disks supported is 15.", LogMode.Both);
                                break;
                            }
                            if (this.Controls.ContainsKey("listView" + (k + 2).ToString()))
                            {
                                ListView lv = (ListView)this.Controls["listView" + (k + 2).ToString()];
                                setupDisk(ref lv, diskList[k]);
                            }
                            // With 4 disks, progress goes 25, 50, 75, 100.
                            progressBar2.Value = 100 * (k + 1) / diskList.Count;
                            if (StopIT2) break;
                        }
                        stop2.Visible = false;
                        StopIT2 = false;
                        // Relayout and save the plan so the new disk set persists.
                        whsmigrate_SizeChanged(sender, e);
                        string xmlplan;
                        saveMigrationPlan(out xmlplan);
                        config.xmlplan = xmlplan;
                        config.Save();
                    }

                    whs2011.SelectedIndexChanged += new System.EventHandler(whs2011_SelectedIndexChanged);
                    whs2011.KeyPress += new System.Windows.Forms.KeyPressEventHandler(whs2011_KeyPress);

                } // start the worker

            }

            /// <summary>
            /// Fills listView1 either from DE shares, when the forced-source box is checked and
            /// some are found, or from network shares. The builders run directly in this call, with
            /// backgroundWorker1 passed along.
            /// </summary>
            private void whsv1_SelectedIndexChangedOld(object sender, EventArgs e)
            {
                if ((backgroundWorker1 != null) && backgroundWorker1.IsBusy)
                {
                    errorlog.errorMsg("Still working on prior task.", LogMode.Message);
                }
                else // start the worker
                {
                    RemoteSysInformation.SysInfo localinfo = new SysInfo();
                    localinfo.Get(Dns.GetHostName());
                    if (setSourceScenario.Checked)
                    {
                        ArrayList DEShares;
                        FindDEShares(out DEShares);
                        if (DEShares.Count > 0)
                            BuildDESharesListBox(ref listView1, DEShares, backgroundWorker1);
                        else
                        {
                            errorlog.errorMsgw("DE Shares expected, but not found on this server", LogMode.Both, backgroundWorker1);
                            BuildNetworkSharesListBox(ref listView1, backgroundWorker1);
                        }
                    }
                    else
                        BuildNetworkSharesListBox(ref listView1, backgroundWorker1);
                } // start the worker
            }

        /// <summary>
        /// Always builds network shares into listView1 first, then appends DE shares when the
        /// forced-source box is checked and any are found; the worker is only checked for being
        /// busy here.
        /// </summary>
        private void whsv1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((backgroundWorker1 != null) && backgroundWorker1.IsBusy)
            {
                errorlog.errorMsg("Still working on prior task.", LogMode.Message);
            }
            else // start the worker
            {
                RemoteSysInformation.SysInfo localinfo = new SysInfo();
                localinfo.Get(Dns.GetHostName());

                BuildNetworkSharesListBox(ref listView1, backgroundWorker1);
                if (setSourceScenario.Checked)
                {
                    ArrayList DEShares;
                    FindDEShares(out DEShares);
                    if (DEShares.Count > 0)
                        AddDESharesToListBox(ref listView1, DEShares, backgroundWorker1);
                }
            } // start the worker
        }


            private void whs2011_KeyPress(object sender, KeyPressEventArgs e)
            {
                // Enter in the combo box has the same effect as picking an entry.
                if (e.KeyChar == '\r')
                    this.whs2011_SelectedIndexChanged(sender, new EventArgs());
            }

            private void whsv1_KeyPress(object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '\r')
                    this.whsv1_SelectedIndexChanged(sender, new EventArgs());
            }


            /// <summary>
            /// Collects DE share folders only when the typed source server name matches this
            /// machine's host name, compared case-insensitively with outer spaces trimmed.
            /// Otherwise the list stays empty, which callers treat as none found. For a drive named
            /// D:, the folders under D:\DE\Shares\ are added.
            /// </summary>
            private void FindDESharesOld(out ArrayList DEShares)
            {
                // Find the DE shares -------------------------------
                RemoteSysInformation.SysInfo localinfo = new SysInfo();
                localinfo.Get(Dns.GetHostName());
                bool isLocal = Dns.GetHostName().ToLower() == whsv1.Text.ToLower().Trim();
                // local is all we support
                SysInfo.LogicalDrive[] LogDrive = localinfo.LogicalDrives;
                DEShares = new ArrayList();
                if (isLocal)
                {  // look at all drives to find DE folders and drives
                    infotext1.Text = "Searching for DE Shares";

                    foreach (SysInfo.LogicalDrive ld in LogDrive)
                        if (Directory.Exists(ld.name + @"\DE\Shares"))
                            DEShares.AddRange(Directory.GetDirectories(ld.name + @"\DE\Shares\"));
                }
            }

            #endregion
        }
} // namespace PlanForm
