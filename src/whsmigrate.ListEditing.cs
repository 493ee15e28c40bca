/*
 * Event handlers for the plan-editing screen. The folder list is "listview1", and each disk is
 * another ListView whose Tag holds a SysInfo.LogicalDrive with its size, free space and label.
 * Users add, edit and delete entries through the context menu, the EntryUpdate dialog or a
 * double-click, and drag folders between views while free space is moved between the drives. The
 * edit, add, delete and drop paths end by turning the lists into XML with saveMigrationPlan,
 * storing it in config.xmlplan and calling config.Save. Dragging shares the form fields
 * draggedFrom, draggedTo and dragIndex between MouseDown and DragDrop, and the radio buttons and
 * the second background worker drive the rest of the screen's state.
 */
namespace PlanForm
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	using System.Management;
	using System.Windows.Forms;
    using System.Collections;
	using RemoteSysInformation;
	using System.Security.AccessControl;
	using System.Security.Principal;
    
	
	public partial class whsmigrate : Form
	{
			/// <summary>
			/// Stores the finished job's result in workresults2, cast to the type that the task in
			/// worktask2 produces: a UInt64 for dirinfo, a bool for copyscript and an ArrayList for
			/// the share, folder and network tasks. After an error or a cancel, workresults2 keeps
			/// its previous value, and so does an unlisted task.
			/// </summary>
			private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
				// First, handle the case where an exception was thrown.
				if (e.Error != null)
				{
					// The error is only logged, so callers that read workresults2 see the previous
					// value.
					errorlog.errorMsg(e.Error.Message, LogMode.LogEntry);
				}
				else if (e.Cancelled)	// Next, handle the case where the user cancelled the operation.
				{
					return;
				}
				else	// Finally, handle the case where the operation succeeded.
				{
					switch (worktask2)
					{
						case (int)Tasks.dirinfo:
							workresults2 = (UInt64) e.Result;
							break;
						case (int)Tasks.shareswhsv1:
							workresults2 = (ArrayList) e.Result;
							break;
						case (int)Tasks.shareswhs2011:
							workresults2 = (ArrayList) e.Result;
							break;
						case (int)Tasks.folders:
							workresults2 = (ArrayList) e.Result;
							break;
						case (int)Tasks.copyscript:
							workresults2 = (bool) e.Result;
							break;
						case (int)Tasks.network:
							workresults2 = (ArrayList) e.Result;
							break;
						default: 
							break;
					}
				}
			}


			/// <summary>
			/// A negative percentage is a text-only report. Any other percentage moves progressBar2
			/// and is capped at its Maximum, so a report of 150 against a Maximum of 100 sets the
			/// bar to 100.
			/// </summary>
			private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
			{
				if (e.ProgressPercentage < 0)						// message only
				{
					infotext2.Text = (string)e.UserState;
				}
				else
				{
					if (e.ProgressPercentage <= progressBar2.Maximum)
					{
						progressBar2.Value = e.ProgressPercentage;	// change the value
					}
					else
					{
						progressBar2.Value = progressBar2.Maximum;	// at max
					}
					// With a percentage, the text is optional: a null UserState leaves infotext2
					// unchanged.
					if (e.UserState != null)
					{
						infotext2.Text = (string)e.UserState;
					}
					
				}
			}
		
		/// <summary>
		/// Turns check boxes on or off for every ListView placed directly on the form except the
		/// folder list, compared case-insensitively. Views nested inside other containers are not
		/// reached.
		/// </summary>
		private void SetDiskChecked(bool check)
		{
			foreach ( Control thiscontrol in Controls)
			{
				if ((thiscontrol.GetType() == typeof(System.Windows.Forms.ListView)) & (thiscontrol.Name.ToLower() != "listview1" ))
				{
					((ListView) thiscontrol).CheckBoxes = check;
				}
			}
			
		}
		
		/// <summary>
		/// A radio button raises CheckedChanged both when it is checked and when it is unchecked,
		/// so on a switch the go and stop visibility ends up as set by whichever of the two
		/// handlers runs last.
		/// </summary>
		void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton thisbutton = (RadioButton) sender;
				
			// This mode hides the action buttons and the script box and removes the disk check
			// boxes. Unchecking it shows go again but leaves copyscript as it was.
			if (thisbutton.Checked)
			{
				go.Visible =false;
				copyscript.Visible = false;
				stop.Visible = false;
				SetDiskChecked(false);
			}
			else
			{
				go.Visible =true;
				stop.Visible = false;
				SetDiskChecked(true);
			}
		}
		
		void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton thisbutton = (RadioButton) sender;
				
			// The script box is reset to scriptdefault each time this mode is chosen, so any text
			// typed there earlier is replaced.
			if (thisbutton.Checked)
			{
				go.Visible =true;
				stop.Visible = false;
				copyscript.Text = scriptdefault;
				copyscript.Enabled=true;
				copyscript.Visible = true;
				SetDiskChecked(true);
			}
			else
			{
				go.Visible =false;
				stop.Visible = false;
			}

		}
		
		void radioButton3_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton thisbutton = (RadioButton) sender;
				
			// This mode runs without a script, so the script box is disabled and hidden.
			if (thisbutton.Checked)
			{
				go.Visible =true;
				stop.Visible = false;
				copyscript.Enabled=false;
				copyscript.Visible = false;
				SetDiskChecked(true);
			}
			else
			{
				go.Visible =false;
				stop.Visible = false;
			}

		}
		
		void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton thisbutton = (RadioButton) sender;
				
			// Same as the radioButton2 mode but with BCdefault loaded into the script box.
			if (thisbutton.Checked)
			{
				go.Visible =true;
				stop.Visible = false;
				copyscript.Text = BCdefault;
				copyscript.Enabled=true;
				copyscript.Visible = true;
				SetDiskChecked(true);
			}
			else
			{
				go.Visible =false;
				stop.Visible = false;
			}

		}
		                   
		void resetToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The folder list offers folder size, subfolders and open. Disk views offer add, delete
		/// and mark or unmark complete. Open is shown for both.
		/// </summary>
		void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			ContextMenuStrip thismenu = (ContextMenuStrip) sender;
			
			if (thismenu.SourceControl.Name.ToLower() == "listview1")
			{
				addDiskToolStripMenuItem.Visible =false;
				deleteDiskToolStripMenuItem.Visible = false;
				toolStripSeparator4.Visible = false;
				markCompleteToolStripMenuItem.Visible = false;
				unmarkCompleteToolStripMenuItem.Visible = false;
				toolStripSeparator5.Visible = true;
				toolStripSeparator8.Visible = true;
				folderSizeToolStripMenuItem.Visible = true;
				getSubfoldersToolStripMenuItem.Visible = true;
				openToolStripMenuItem.Visible = true;
			}
			else
			{
				addDiskToolStripMenuItem.Visible =true;
				markCompleteToolStripMenuItem.Visible = true;
				unmarkCompleteToolStripMenuItem.Visible = true;
				deleteDiskToolStripMenuItem.Visible = true;
				toolStripSeparator4.Visible = true;
				toolStripSeparator5.Visible = true;
				toolStripSeparator8.Visible = false;
				folderSizeToolStripMenuItem.Visible = false;
				getSubfoldersToolStripMenuItem.Visible = false;
				openToolStripMenuItem.Visible = true;
			}
		}
		
		/// <summary>
		/// Edits the first selected item of the focused ListView. Only the form's direct child
		/// views are searched, and nothing happens if none of them has focus.
		/// </summary>
		void editEntryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			foreach ( Control thiscontrol in Controls)
			{
				if (thiscontrol.GetType() == typeof(System.Windows.Forms.ListView))
				{
					if (thiscontrol.Focused)
					{
						ListView thislistview = (ListView) thiscontrol;
						if (thislistview.SelectedItems.Count > 0)
						{
							EntryUpdate EU = new EntryUpdate();
							EU.newname.Text = thislistview.SelectedItems[0].SubItems[0].Text;
							EU.newsize.Text = thislistview.SelectedItems[0].SubItems[1].Text;
				
							DialogResult thisresult = EU.ShowDialog();
							if (thisresult == DialogResult.OK)
							{
								double newsize;
								int sizewidth;
								// The name and size text are written before the size is parsed, so
								// a size that won't parse still shows as typed while the item's
								// Tag keeps its old byte count.
								thislistview.SelectedItems[0].SubItems[0].Text = EU.newname.Text;
								thislistview.SelectedItems[0].SubItems[1].Text =  EU.newsize.Text;
			
								// The leading "0" makes an empty box parse as 0 and ".5" parse as
								// 0.5. Tag holds bytes: 2 becomes 2 × 1024³ = 2147483648.
								if ((double.TryParse("0" + EU.newsize.Text, out newsize)))
								{
									thislistview.SelectedItems[0].SubItems[1].Text = EU.newsize.Text;
									thislistview.SelectedItems[0].Tag = 1024 * 1024 * 1024.0 * newsize;
								}
								// Column 0 is sized to its contents. If that made it narrower than
								// before, both columns are sized to their headers instead. Column
								// 1 always takes its header width.
								sizewidth = thislistview.Columns[0].Width;
								thislistview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent); // general autosize
								if (sizewidth > thislistview.Columns[0].Width)
								{
									thislistview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
								}
								thislistview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
							}
							// Saving sits outside the OK branch, so the plan is saved even when
							// the dialog is cancelled.
							string xmlstring;
							saveMigrationPlan(out xmlstring);		// save current state of lists to xml
							config.xmlplan = xmlstring;
							config.Save();
						}
						break; // only 1 list view can be focused at once
					}
				}
			}
		}
		void addEntryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			foreach ( Control thiscontrol in Controls)
			{
				if (thiscontrol.GetType() == typeof(System.Windows.Forms.ListView))
				{
					if (thiscontrol.Focused)
					{
						ListView thislistview = (ListView) thiscontrol;
						// A blank entry starts at 0 bytes and without the "This" flag, which
						// setupNewEntry reads to pick the folder icon.
						System.Windows.Forms.ListViewItem newitem = new ListViewItem( new string[] {
								"",
								""});
						EntryUpdate EU = new EntryUpdate();
						EU.newname.Text = "";
						EU.newsize.Text = "0";
						newitem.Tag = 0.0;
						newitem.SubItems[0].Tag = false; // not "This" line
						DialogResult thisresult = EU.ShowDialog();
						if (thisresult == DialogResult.OK)
						{
							setupNewEntry(ref thislistview, ref newitem, EU.newname.Text , EU.newsize.Text);
							string xmlstring;
							saveMigrationPlan(out xmlstring);		// save current state of lists to xml
							config.xmlplan = xmlstring;
							config.Save();
						}
						break; // only 1 list view can be focused at once
					}
				}
			}
		}
		
		/// <summary>
		/// Fills in a new item, gives it an icon and appends it to the view. Each call adds one
		/// image to both image lists and points the item at the last slot. ImageIndex is therefore
		/// right only while the two lists grow in step, one image per item.
		/// </summary>
		private void setupNewEntry(ref ListView thisview, ref ListViewItem newitem, string unewname, string unewsize)
		{
			// Reloaded so that the tooltip setting reflects the last saved configuration.
			config.Reload();
			newitem.SubItems[0].Text = unewname;
			double newsize;
			int sizewidth;
			
			if (config.tooltips)
			{
				newitem.ToolTipText = "Drag and drop this folder onto the desired server / disk. Freespace will automaticaly be adjusted.";
			}
			else
			{
				newitem.ToolTipText = "";
			}
			// Same parse rule as editing: "0" + the text, stored as bytes. If the text won't
			// parse, the size column keeps its initial text and Tag keeps 0.0.
			if ((double.TryParse("0" + unewsize, out newsize)))
			{
				newitem.SubItems[1].Text = unewsize;
				newitem.Tag = 1024 * 1024 * 1024.0 * newsize;
			}
			// A null flag counts as false, so only an explicit true gets the check icon.
			if ((newitem.SubItems[0].Tag != null) && ((bool)newitem.SubItems[0].Tag == true))
			{
				thisview.LargeImageList.Images.Add(PlanForm.Properties.Resources.check32);
				thisview.SmallImageList.Images.Add(PlanForm.Properties.Resources.check16);
				newitem.ImageIndex = thisview.SmallImageList.Images.Count - 1;
			}
			else
			{
				thisview.LargeImageList.Images.Add(PlanForm.Properties.Resources.folder32);
				thisview.SmallImageList.Images.Add(PlanForm.Properties.Resources.folder16);
				newitem.ImageIndex = thisview.SmallImageList.Images.Count - 1;
			}
			thisview.Items.Add(newitem);
			sizewidth = thisview.Columns[0].Width;
			thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent); // general autosize
			if (sizewidth > thisview.Columns[0].Width)
			{
				thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
			}
			thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
		}
		
		/// <summary>
		/// Removes the first selected item of the focused ListView after a Yes answer. Then it
		/// rebuilds both image lists from scratch, so the remaining items get slots 0, 1, 2… in
		/// their current order.
		/// </summary>
		void deleteEnrtyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			foreach ( Control thiscontrol in Controls)
			{
				if (thiscontrol.GetType() == typeof(System.Windows.Forms.ListView))
				{
					if (thiscontrol.Focused)
					{
						ListView thislistview = (ListView) thiscontrol;
						if (thislistview.SelectedItems.Count > 0)
						{
							if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Delete Folder from Plan?","Confirm Plan Change",MessageBoxButtons.YesNo))
							{
								ListViewItem itemtodelete = thislistview.SelectedItems[0];
								if (itemtodelete.ImageIndex >= 0)
								{
									thislistview.LargeImageList.Images.RemoveAt(itemtodelete.ImageIndex);
									thislistview.SmallImageList.Images.RemoveAt(itemtodelete.ImageIndex);
								}
								thislistview.Items.Remove(itemtodelete);
								thislistview.LargeImageList.Images.Clear();		// rebuild images
								thislistview.SmallImageList.Images.Clear();		// rebuild images
								foreach (ListViewItem thisitem in thislistview.Items)
								{
									// Items loaded without a flag get false here, so the bool cast
									// below cannot fail on a null Tag.
									if (thisitem.SubItems[0].Tag == null)
									{
										thisitem.SubItems[0].Tag = false; // not "This" line
									}
									if ((bool)thisitem.SubItems[0].Tag == true)			// this is the second "This" entry
									{
										thislistview.LargeImageList.Images.Add(PlanForm.Properties.Resources.check32);
										thislistview.SmallImageList.Images.Add(PlanForm.Properties.Resources.check16);
									}
									else
									{
										thislistview.LargeImageList.Images.Add(PlanForm.Properties.Resources.folder32);
										thislistview.SmallImageList.Images.Add(PlanForm.Properties.Resources.folder16);
									}
									thisitem.ImageIndex = thislistview.LargeImageList.Images.Count - 1;
								}								
								int oldsizewidth;
								oldsizewidth = thislistview.Columns[0].Width;
								thislistview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent); // general autosize
								if (oldsizewidth > thislistview.Columns[0].Width)
								{
									thislistview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
								}
								thislistview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
							}
							// As with editing, the save runs even when the user answers No.
							string xmlstring;
							saveMigrationPlan(out xmlstring);		// save current state of lists to xml
							config.xmlplan = xmlstring;
							config.Save();
						}
						break; // only 1 list view can be focused at once
					}
				}
			}
		}
		
		/// <summary>
		/// A single click selects the item under the pointer and, with the left button, starts a
		/// move drag. A double click edits the selected item or, on a disk view with nothing
		/// selected, the disk itself.
		/// </summary>
		void thisview_MouseDown(object sender, MouseEventArgs e)
		{
			ListView thisview = (ListView) sender;
			if (e.Clicks == 1)  // drag and drop setup
			{
				if (thisview.Items.Count == 0)
					return;
				if (thisview.HitTest(e.X, e.Y).Item == null)
					return;
				thisview.HitTest(e.X, e.Y).Item.Selected = true;
				if (e.Button == MouseButtons.Left)
				{
					// The source view's name is kept in draggedFrom for thisview_DragDrop, which
					// compares it with the drop target. DoDragDrop does not return until the drag
					// ends.
					dragIndex = thisview.SelectedIndices[0];
					if (dragIndex >= 0)
					{
						draggedFrom = thisview.Name;
						thisview.DoDragDrop(thisview.Items[dragIndex], DragDropEffects.Move);
					}
				}
			}
			else if (e.Clicks == 2)	// show edit
			{
				// Unlike the menu edit, this double-click edit does not save the plan.
				if (thisview.SelectedItems.Count > 0)
				{
					EntryUpdate EU = new EntryUpdate();
					EU.newname.Text = thisview.SelectedItems[0].SubItems[0].Text;
					EU.newsize.Text = thisview.SelectedItems[0].SubItems[1].Text;
		
					DialogResult thisresult = EU.ShowDialog();
					if (thisresult == DialogResult.OK)
					{
						double newsize;
						int sizewidth;
						thisview.SelectedItems[0].SubItems[0].Text = EU.newname.Text;
						thisview.SelectedItems[0].SubItems[1].Text =  EU.newsize.Text;
						if (double.TryParse("0" + EU.newsize.Text, out newsize))
							thisview.SelectedItems[0].Tag = 1024 * 1024 * 1024.0 * newsize;
						sizewidth = thisview.Columns[0].Width;
						thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent); // general autosize
						if (sizewidth > thisview.Columns[0].Width)
						{
							thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
						}
						thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
					}
				}
				else if (thisview.Name.ToLower() != "listview1")		// this disk view
				{
					// The disk's label carries the view in its Tag so that
					// thislabel_MouseDoubleClick can find which disk to edit.
					Label thislabel = ((SysInfo.LogicalDrive)thisview.Tag).label;
					thislabel.Tag = thisview; // pass this ListView in the Tag of the label
					thislabel_MouseDoubleClick(thislabel, e);	// show edit disk size / label
				}
			}
		}
		/// <summary>
		/// Only ListViewItem data may be dropped, and only as a move.
		/// </summary>
		void thisview_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}
		/// <summary>
		/// Moves the dragged item from the view named in draggedFrom to this view. When the target
		/// is a disk, its free space must cover the item's byte size. The folder list accepts any
		/// size.
		/// </summary>
		void thisview_DragDrop(object sender, DragEventArgs e)
		{
			ListView thisview = (ListView) sender;
			draggedTo = thisview.Name;
			// A drop on the view it came from changes nothing and is not saved.
			if (draggedFrom == draggedTo) return; // no change
			
			// Defaults are used for a view with no Tag, such as a folder list that holds no drive.
			SysInfo.LogicalDrive targetDrive = new SysInfo.LogicalDrive();	// the current selected disk
			SysInfo.LogicalDrive sourceDrive = new SysInfo.LogicalDrive();	// the disk the folder was on
			
			if (thisview.Tag != null)	// get disk info
			{
				targetDrive = (SysInfo.LogicalDrive) thisview.Tag;			// current drive info
			}
			if (((ListView)this.Controls[draggedFrom]).Tag != null)	// get disk info
			{
				sourceDrive = (SysInfo.LogicalDrive) ((ListView) this.Controls[draggedFrom]).Tag;			// current drive info
			}
			
			if (e.Data.GetData(typeof(ListViewItem)) != null)
			{
				ListViewItem dragItem = (ListViewItem) e.Data.GetData(typeof(ListViewItem));
				// Tag is the item's size in bytes, as set by the edit and add paths.
				double sizeitem = double.Parse(dragItem.Tag.ToString());
				double sourcefree = sourceDrive.freespace;
				if ((targetDrive.freespace >= sizeitem) || (thisview.Name.ToLower() == "listview1")) // there is enough space
				{
					try
					{
						// The dragged item's image slot stays in the source's image lists, so every
						// other item keeps the slot at its own ImageIndex. If the remove throws,
						// removedOk stays false and the item is not added to the target.
						((ListView)this.Controls[draggedFrom]).Items.Remove(dragItem);
						removedOk = true;
					}
					catch
					{
						removedOk = false;
					}
					if (removedOk)
					{
						thisview.Items.Add(dragItem);
						int index2 = dragItem.Index; // new index
						thisview.Items[index2].Selected = true;
						// Image lists are rebuilt with one image per item in item order, as in the
						// delete path, so each ImageIndex matches its item's position.
						thisview.LargeImageList.Images.Clear();		// rebuild images
						thisview.SmallImageList.Images.Clear();		// rebuild images
						foreach (ListViewItem thisitem in thisview.Items)
						{
							// Dropping back on the folder list clears every "This" flag. A path
							// that starts with \\ plus the whs2011 name plus \ (case-insensitive)
							// gets \\ plus that name replaced by \\ plus the whsv1 name, so
							// "\\new\docs" becomes "\\old\docs" when those boxes hold "new" and "old".
							if (thisview.Name.ToLower() == "listview1") 	// clear focused "This" entries
							{
								thisview.LargeImageList.Images.Add(PlanForm.Properties.Resources.folder32);
								thisview.SmallImageList.Images.Add(PlanForm.Properties.Resources.folder16);
								thisitem.SubItems[0].Tag = false; // not "This" line
								if (thisview.Items[index2].SubItems[0].Text.ToLower().IndexOf(@"\\" + whs2011.Text.ToLower() + @"\") == 0)
								{
									thisview.Items[index2].SubItems[0].Text = @"\\" + whsv1.Text + thisview.Items[index2].SubItems[0].Text.Substring((@"\\" + whs2011.Text).Length);
								}
							}
							else
							{
								// In a disk view every item must carry a bool flag. A null Tag
								// here would fail the cast.
								if ((bool)thisitem.SubItems[0].Tag == true)			// the "This" entries
								{
									thisview.LargeImageList.Images.Add(PlanForm.Properties.Resources.check32);
									thisview.SmallImageList.Images.Add(PlanForm.Properties.Resources.check16);
								}
								else
								{
									thisview.LargeImageList.Images.Add(PlanForm.Properties.Resources.folder32);
									thisview.SmallImageList.Images.Add(PlanForm.Properties.Resources.folder16);
								}
							}
							thisitem.ImageIndex = thisview.LargeImageList.Images.Count - 1;
						}
						// Example: a 2 GB item dropped from a disk with 10 GB free onto one with 5
						// GB free leaves 3 GB on the target and 12 GB on the source. Both drives
						// are written back into their views' Tags.
						targetDrive.freespace = targetDrive.freespace - sizeitem;		// target freespace was enough for the sizeitem
						sourceDrive.freespace = sourceDrive.freespace + sizeitem;		// add size back to the sourc disk
						((ListView)this.Controls[draggedFrom]).Tag = sourceDrive;			// put the updated disk info back in the source view
						
						double totalsize = targetDrive.size;
						double totalfree = targetDrive.freespace; // target total, (after successful drop)
						thisview.Tag = targetDrive;	// put the updated disk info back in the target view
						if (thisview.Name.ToLower() != "listview1")
						{
							// Every Label with a non-null Tag is treated as owning a ListView, so
							// the cast below requires that. The matching label gets the size and
							// free space in GB. A drive of 536870912000 bytes shows "500". The
							// "#.##" format drops trailing zeros and prints an exact 0 as empty
							// text.
							foreach ( Control thiscontrol2 in Controls)
							{
								if (thiscontrol2.GetType() == typeof(System.Windows.Forms.Label))
								{
									Label thislabel = (Label) thiscontrol2;
									if (thislabel.Tag != null)
									{
										if (((ListView) thislabel.Tag).Name == thisview.Name)
										{
											thislabel.Text = "(" + targetDrive.name + ") " + string.Format("{0:#.##}", totalsize / 1073741824.0) + ": Free(" + string.Format("{0:#.##}", totalfree / 1073741824.0) + ")" ;
										}
									}
								}
							}		// refresh target sized info
						}
						if (draggedFrom.ToLower() != "listview1")
						{
							foreach ( Control thiscontrol2 in Controls)
							{
								if (thiscontrol2.GetType() == typeof(System.Windows.Forms.Label))
								{
									Label thislabel = (Label) thiscontrol2;
									if (thislabel.Tag != null)
									{
										if (((ListView) thislabel.Tag).Name == draggedFrom)
										{
											thislabel.Text = "(" + sourceDrive.name + ") " + string.Format("{0:#.##}", sourceDrive.size / 1073741824.0) + ": Free(" + string.Format("{0:#.##}", sourceDrive.freespace / 1073741824.0) + ")" ;
										}
									}
								}
							}		// refresh source sized info
						}
						int sizewidth;
						sizewidth = thisview.Columns[0].Width;
						thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent); // general autosize
						if (sizewidth > thisview.Columns[0].Width)
						{
							thisview.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
						}
						thisview.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);	// header autosize
                        // The target is sorted ascending after each drop.
                        thisview.Sorting = SortOrder.Ascending;
                        thisview.Sort();
						// Check boxes are restored only while go is visible, which means a mode
						// other than radioButton1's.
						if ((go.Visible) && (thisview.Name.ToLower() != "listview1"))
							thisview.CheckBoxes = true;
						// The drag fields are cleared so that a later drop isn't compared against
						// this drag.
						draggedFrom = "";
                        draggedTo = "";
						string xmlstring;
						saveMigrationPlan(out xmlstring);		// save current state of lists to xml
						config.xmlplan = xmlstring;
						config.Save();
					}
				}
				else
				{
					// On too little space the item stays where it was and nothing is saved.
					errorlog.errorMsg("Not enough space on target drive.", LogMode.Message);
				}
			}
		}
		
		/// <summary>
		/// Shows the first hidden disk view in the form's Controls order, skipping listview1 and
		/// listview17. It empties the view and gives it new image lists, because deleted disks are
		/// only hidden and may still hold items.
		/// </summary>
		void addDiskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int visibleviews = 0;
			int height = 0;
			ListView foundit = null; // indicates we could not find first hidden view
			foreach ( Control thiscontrol in Controls)
			{
				if ((thiscontrol.GetType() == typeof(System.Windows.Forms.ListView)) & (!thiscontrol.Visible && thiscontrol.Name.ToLower() != "listview1" && thiscontrol.Name.ToLower() != "listview17"))
				{
					if (height == 16)
					{
						break;
					}
					foundit = (ListView) thiscontrol; // this is the first new view to show!!!!
					foundit.Items.Clear();
					foundit.LargeImageList = new ImageList();
					foundit.SmallImageList = new ImageList();
					foundit.Visible = true;
					// The view's Tag must already hold a LogicalDrive with its label, set up
					// before any view can be shown.
					Label thislabel = ((SysInfo.LogicalDrive)foundit.Tag).label;
					thislabel.Visible = true;
					break;
				}
			}
			if (foundit != null)
			{
				foundit.Visible = true;
				SysInfo.LogicalDrive foundme = (SysInfo.LogicalDrive) foundit.Tag;
				foundme.label.Text = "WHS 2011"; // default temp label
				// Resizing lays out the views again now that one more is visible.
				whsmigrate_SizeChanged(sender, e);	// this resets size of everything
			}
			else
			{
				// Reached when no hidden disk view is left.
				errorlog.errorMsg("Maximum disks supported is 15", LogMode.Message);
			}
		}
		/// <summary>
		/// Hides the focused disk view and its label instead of removing them. Its items stay in
		/// the hidden view until addDisk clears them on reuse.
		/// </summary>
		void deleteDiskToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int visibleviews = 0;
			ListView foundit = null;
			Label foundlabel;
			foreach ( Control thiscontrol in Controls)
			{
				if ((thiscontrol.GetType() == typeof(System.Windows.Forms.ListView)) && (thiscontrol.Name.ToLower() != "listview1"))
				{
					if (thiscontrol.Visible)
					{
						visibleviews++;
						if (thiscontrol.Focused)
						{
							foundit = (ListView) thiscontrol; // found it
						}
					}
				}
			}
			// At least two disk views must be visible so that one remains after the delete. With no
			// disk view focused there is no disk to delete, and nothing is asked.
			if (visibleviews >= 2)
			{
				if (foundit != null && DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Delete Disk from Plan?","Confirm Plan Change",MessageBoxButtons.YesNo))
				{
					foundit.Visible = false; // the last visible == hidden
					foundlabel = ((SysInfo.LogicalDrive)foundit.Tag).label;
					foundlabel.Visible = false;
					whsmigrate_SizeChanged(sender, e); // this resets size of everything
				}
			}
			else
			{
				errorlog.errorMsg("Must have at least one disk", LogMode.Message);
			}
		}
		
		/// <summary>
		/// Opens a new modeless About window on every click.
		/// </summary>
		void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About AB = new About();
			AB.Show();
		}
		
		/// <summary>
		/// Opens a new modeless Help window on every click.
		/// </summary>
		void userGuideToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Help MH = new Help();
			MH.Show();
		}
    }
}
