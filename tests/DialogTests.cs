/*
 * Exercises the form's editing dialogs and side windows: plan entries, the disk-specs dialog
 * behind the disk label, the physical disk inventory, alternate credentials, the log viewer, log
 * routing from a background worker, and the help and about windows. Each test queues a dialog
 * reply with Ui.Answer or Ui.AnswerEntry, triggers a handler by name with Ui.Click or Ui.Call,
 * then checks the controls and the plan XML saved in Settings1. Sizes typed in gigabytes are
 * stored in bytes, with 1 GB being 1073741824. Text that does not parse leaves the stored size and
 * the plan unchanged. Runs passed keep: true expect what the previous run saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RemoteSysInformation;
using Xunit;
using Res = PlanForm.Properties.Resources;

namespace PlanForm.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Left button with a click count of 2, passed to the mouse handlers that open the edit
        /// dialogs.
        /// </summary>
        private static readonly MouseEventArgs DoubleClick = new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0);

        [Fact]
        public void AddEditAndDeleteAnEntryInTheFocusedList()
        {
            Ui.Run(form =>
            {
                ListView disk = Ui.Get<ListView>(form, "listView2");
                // The add, edit and delete items act on the focused list, so the disk list is
                // focused before each.
                Ui.Focus(disk);
                Ui.AnswerEntry(@"\\old\Music", "1.5");
                Ui.Click(form, "addEntryToolStripMenuItem_Click");
                // 1.5 GB is saved as 1.5 × 1073741824 = 1610612736 bytes, with complete set to
                // False.
                Assert.Contains("<Folder name=\"\\\\old\\Music\" size=\"1610612736\" complete=\"False\"/>", new Settings1().xmlplan);

                // Editing needs a selected row and focus; 2 GB is saved as 2147483648.
                disk.Items[0].Selected = true;
                Ui.Focus(disk);
                Ui.AnswerEntry(@"\\old\Photos", "2");
                Ui.Click(form, "editEntryToolStripMenuItem_Click");
                Assert.Contains("<Folder name=\"\\\\old\\Photos\" size=\"2147483648\" complete=\"False\"/>", new Settings1().xmlplan);

                Ui.AnswerEntry(@"\\old\Video", "3");
                // A double click with a row still selected edits that row: 3 GB gives the text "3"
                // and the Tag 3221225472.0, stored as a double.
                Ui.Call(form, "thisview_MouseDown", disk, DoubleClick);
                Assert.Equal(new object[] { @"\\old\Video", "3", 3221225472.0 }, new[] { disk.Items[0].Text, disk.Items[0].SubItems[1].Text, disk.Items[0].Tag });

                Ui.Focus(disk);
                // Delete asks first; that question is the only message. Afterwards the row and
                // every Folder element are gone.
                Ui.Click(form, "deleteEnrtyToolStripMenuItem_Click");
                Assert.Equal(new[] { "Delete Folder from Plan?" }, Ui.Messages);
                Assert.Empty(disk.Items);
                Assert.DoesNotContain("<Folder name=", new Settings1().xmlplan);
            });
        }

        [Fact]
        public void AnEntrySizeThatDoesNotParseKeepsTheStoredSize()
        {
            Ui.Run(form =>
            {
                ListView source = Ui.Get<ListView>(form, "listView1");
                Ui.Focus(source);
                Ui.AnswerEntry(@"\\old\Music", "1");
                Ui.Click(form, "addEntryToolStripMenuItem_Click");
                source.Items[0].Selected = true;
                Ui.Focus(source);

                // The text "abc" is shown as typed, but the Tag and the saved size stay at 1 GB
                // (1073741824). Folders of this source list are saved with a path attribute, where
                // the disk list uses name.
                Ui.AnswerEntry(@"\\old\Photos", "abc");
                Ui.Click(form, "editEntryToolStripMenuItem_Click");
                Assert.Equal("abc", source.Items[0].SubItems[1].Text);
                Assert.Equal(1073741824.0, source.Items[0].Tag);
                Assert.Contains("<Folder path=\"\\\\old\\Photos\" size=\"1073741824\"", new Settings1().xmlplan);

                Ui.AnswerEntry(@"\\old\Video", "abc");
                // A double-click edit with an unparsable size likewise changes the path but not
                // the size.
                Ui.Call(form, "thisview_MouseDown", source, DoubleClick);
                Assert.Equal(@"\\old\Video", source.Items[0].Text);
                Assert.Equal(1073741824.0, source.Items[0].Tag);
            });
        }

        private static void AnswerDisk(string letter, string name, string size, string free, string type, string notes, string drive, string comment)
        {
            // Queues a reply for the next DriveSpecs dialog with letter, volume name, size and
            // free space in GB, type, notes and one inventory row, closed with OK.
            Ui.Answer<DriveSpecs>(d =>
            {
                d.driveletter.SelectedItem = letter;
                d.newname.Text = name;
                d.newsize.Text = size;
                d.newspace.Text = free;
                d.driveType.SelectedItem = type;
                d.notestext.Text = notes;
                d.diskInventory.Rows.Add(drive, comment);
                d.DialogResult = DialogResult.OK;
            });
        }

        [Fact]
        public void DiskSpecsEditedOnTheLabelAreShownSavedAndLoadAgain()
        {
            Ui.Run(form =>
            {
                Label label = Ui.Get<Label>(form, "label2");
                AnswerDisk("E:", "Media", "500", "400", "Network Drive", "backup disk", "GB500", "Seagate");
                Ui.Call(form, "thislabel_MouseDoubleClick", label, DoubleClick);
                // The label shows letter, size and free space in GB, and the disk list's first
                // column header becomes the volume name.
                Assert.Equal("(E:) 500: Free(400)", label.Text);
                Assert.Equal("Media", Ui.Get<ListView>(form, "listView2").Columns[0].Text);
                string plan = new Settings1().xmlplan;
                // Sizes are saved in bytes: 500 × 1073741824 = 536870912000 and 400 × 1073741824 =
                // 429496729600. The space after type= is part of the expected text.
                Assert.Contains("<Disk name=\"E:\" volumename=\"Media\" size=\"536870912000\" free=\"429496729600\" type= \"Network Drive\">", plan);
                Assert.Contains("<Notes>backup disk</Notes>", plan);
                Assert.Matches(@"<Inventory>\s*<Drive>\s*<drivessize>GB500</drivessize>\s*<comment>Seagate</comment>\s*</Drive>\s*</Inventory>", plan);
            });
            // After a restart the label is the same, and the dialog opens with every field and the
            // inventory row filled from the saved plan; the reply then cancels it.
            Ui.Run(form =>
            {
                Label label = Ui.Get<Label>(form, "label2");
                Assert.Equal("(E:) 500: Free(400)", label.Text);
                string[] shown = null;
                Ui.Answer<DriveSpecs>(d =>
                {
                    shown = new[] { (string)d.driveletter.SelectedItem, d.newname.Text, d.driveType.Text, d.notestext.Text,
                        (string)d.diskInventory.Rows[0].Cells["drivessize"].Value, (string)d.diskInventory.Rows[0].Cells["comment"].Value };
                    d.DialogResult = DialogResult.Cancel;
                });
                Ui.Call(form, "thislabel_MouseDoubleClick", label, DoubleClick);
                Assert.Equal(new[] { "E:", "Media", "Network Drive", "backup disk", "GB500", "Seagate" }, shown);
            }, keep: true);
        }

        [Fact]
        public void DiskSpecsWithASizeThatDoesNotParseChangeNothing()
        {
            Ui.Run(form =>
            {
                Label label = Ui.Get<Label>(form, "label2");
                ListView disk = Ui.Get<ListView>(form, "listView2");
                // The plan text is captured first, to prove that neither rejected edit saves
                // anything.
                string plan = new Settings1().xmlplan;
                AnswerDisk("E:", "Media", "abc", "400", "Network Drive", "notes", "GB500", "x");
                Ui.Call(form, "thislabel_MouseDoubleClick", label, DoubleClick);
                AnswerDisk("E:", "Media", "500", "abc", "Network Drive", "notes", "GB500", "x");
                Ui.Call(form, "thislabel_MouseDoubleClick", label, DoubleClick);
                // A bad size and a bad free space are each rejected with their own message and no
                // change.
                Assert.Equal(new[] { "Size value incorrect - No changes made.", "Freespace value incorrect - No changes made." }, Ui.Messages);
                // The disk list's Tag holds its SysInfo.LogicalDrive, which keeps the default
                // disk's values; null notes count as empty.
                SysInfo.LogicalDrive drive = (SysInfo.LogicalDrive)disk.Tag;
                Assert.Equal(new[] { "D:", "Server Data", "Local_Disk", "" }, new[] { drive.name, drive.volumename, drive.drivetype.ToString(), drive.notes ?? "" });
                Assert.Equal("(D:) 931.51: Free(931.51)", label.Text);
                Assert.Equal("Server Data", disk.Columns[0].Text);
                Assert.Equal(plan, new Settings1().xmlplan);
            });
        }

        [Fact]
        public void DoubleClickOnADiskListWithNothingSelectedEditsItsDisk()
        {
            Ui.Run(form =>
            {
                AnswerDisk("A:", "Backup", "200", "150", "Local Disk", "", "GB250", "");
                // With no row selected, a double click on the disk list opens the disk dialog
                // rather than an entry editor.
                Ui.Call(form, "thisview_MouseDown", Ui.Get<ListView>(form, "listView2"), DoubleClick);
                Assert.Equal("(A:) 200: Free(150)", Ui.Get<Label>(form, "label2").Text);
                // The first letter in the list is preselected when the disk is edited again.
                object shown = null;
                // This reply cancels, so the second opening changes nothing.
                Ui.Answer<DriveSpecs>(d => { shown = d.driveletter.SelectedItem; d.DialogResult = DialogResult.Cancel; });
                Ui.Call(form, "thisview_MouseDown", Ui.Get<ListView>(form, "listView2"), DoubleClick);
                Assert.Equal("A:", shown);
            });
        }

        [Fact]
        public void PhysicalDiskInventoryIsKeptInTheSettingsAndThePlan()
        {
            Ui.Run(form =>
            {
                Ui.Answer<ViewInventory>(v =>
                {
                    // The inventory window's grid gets a row and its OK button is pressed, as a
                    // user would do it.
                    Ui.Get<DataGridView>(v, "diskInventory").Rows.Add("GB2000", "spare");
                    Ui.Get<Button>(v, "okButton").PerformClick();
                });
                Ui.Click(form, "physicalDiskInventoryToolStripMenuItem_Click");
            });
            // After the run the inventory is stored both on its own in Settings1.inventory and
            // inside the plan's Inventory element.
            Assert.Matches(@"<drivessize>GB2000</drivessize>\s*<comment>spare</comment>", new Settings1().inventory);
            Assert.Matches(@"<Inventory>\s*<Drive>\s*<drivessize>GB2000</drivessize>\s*<comment>spare</comment>\s*</Drive>\s*</Inventory>", new Settings1().xmlplan);
            Ui.Run(form =>
            {
                string[] shown = null;
                // On the next start the window shows the saved row; Cancel closes it unchanged.
                Ui.Answer<ViewInventory>(v =>
                {
                    DataGridViewRow row = Ui.Get<DataGridView>(v, "diskInventory").Rows[0];
                    shown = new[] { (string)row.Cells["drivessize"].Value, (string)row.Cells["comment"].Value };
                    v.DialogResult = DialogResult.Cancel;
                });
                Ui.Click(form, "physicalDiskInventoryToolStripMenuItem_Click");
                Assert.Equal(new[] { "GB2000", "spare" }, shown);
            }, keep: true);
        }

        [Fact]
        public void AlternateCredentialsAreKeptInThePlanAndRestored()
        {
            Ui.Run(form =>
            {
                Ui.Answer<AlterUser>(a =>
                {
                    a.altUser.Text = "backupadmin";
                    a.altPW.Text = "s3cret";
                    a.DialogResult = DialogResult.OK;
                });
                Ui.Click(form, "setAlternateCredentials_Click");
                // The user name is saved as typed, and the password only in a form that does not
                // contain the typed text.
                string plan = new Settings1().xmlplan;
                Assert.Contains("<AltUser>backupadmin</AltUser>", plan);
                Assert.Matches("<AltPW>[^<]+</AltPW>", plan);
                Assert.DoesNotContain("s3cret", plan);
            });
            Ui.Run(form =>
            {
                // altUser and altPW are form fields read by name; the second start restores both,
                // the password in clear.
                Assert.Equal("backupadmin", Ui.Get<string>(form, "altUser"));
                Assert.Equal("s3cret", Ui.Get<string>(form, "altPW"));
            }, keep: true);
        }

        [Fact]
        public void ViewLogShowsWhatTheStartLogged()
        {
            Ui.Run(form =>
            {
                string text = null;
                Ui.Answer<ErrorLog>(l =>
                {
                    text = Ui.Get<TextBox>(l, "logtext").Text;
                    l.DialogResult = DialogResult.OK;
                });
                Ui.Click(form, "viewToolStripMenuItem_Click");
                // The form logs this line when it starts, so with nothing else done it ends the
                // log text; TrimEnd drops trailing line breaks.
                Assert.EndsWith("Initialized migration tool.", text.TrimEnd());
            });
        }

        [Fact]
        public void LogMessagesFromABusyWorkerGoThroughItsProgressAndOtherwiseDirectly()
        {
            Ui.Run(form =>
            {
                // A fresh id marks this test's log lines, so lines left by other tests are
                // filtered out.
                string id = Guid.NewGuid().ToString("N");
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                // ProgressChanged is raised on the form's thread, which started the worker, and is
                // forwarded to the form's own handler.
                worker.ProgressChanged += (s, e) => Ui.Call(form, "backgroundWorker1_ProgressChanged", s, e);
                // While the worker is busy, errorMsgw routes through it. Message updates the
                // infotext1 label instead of showing a box, LogEntry only logs, and Both logs and
                // shows a message.
                worker.DoWork += (s, e) =>
                {
                    whsmigrate.errorlog.errorMsgw("status " + id, LogMode.Message, worker);
                    whsmigrate.errorlog.errorMsgw("entry " + id, LogMode.LogEntry, worker);
                    whsmigrate.errorlog.errorMsgw("both " + id, LogMode.Both, worker);
                };
                worker.RunWorkerAsync();
                // Pumping events until the worker finishes lets the queued progress reports reach
                // the form.
                while (worker.IsBusy)
                {
                    Application.DoEvents();
                }
                // With the worker idle, the same calls act directly: LogEntry logs and Message
                // shows a box.
                whsmigrate.errorlog.errorMsgw("idle " + id, LogMode.LogEntry, worker);
                whsmigrate.errorlog.errorMsgw("shown " + id, LogMode.Message, worker);
                Assert.Equal("status " + id, Ui.Get<Label>(form, "infotext1").Text);
                string[] logged = Ui.Get<List<string>>(whsmigrate.errorlog, "lines").Where(l => l.EndsWith(id)).ToArray();
                // Log lines end with the message text, so the next-to-last word is the tag word;
                // only entry, both and idle were logged, in that order.
                Assert.Equal(new[] { "entry", "both", "idle" }, logged.Select(l => l.Split(' ').Reverse().ElementAt(1)));
                Assert.Equal(new[] { "both " + id, "shown " + id }, Ui.Messages);
            });
        }

        [Fact]
        public void HelpTopicsTheUserGuideAndAboutOpenWithTheirText()
        {
            Ui.Run(form =>
            {
                // Each help menu handler is paired with the RTF resource its window should show.
                Dictionary<string, string> topics = new Dictionary<string, string>
                {
                    { "howToSetupAPlanManuallyToolStripMenuItem_Click", Res.ManualPlan },
                    { "howToUseAutomationToolStripMenuItem_Click", Res.AutoFeatures },
                    { "copySharestoolStripMenuItem_Click", Res.CopyShares },
                    { "copyMappedtoolStripMenuItem_Click", Res.CopyMapped },
                    { "copyLocaltoolStripMenuItem_Click", Res.CopyLocal },
                    { "copyFromDEtoolStripMenuItem_Click", Res.CopyFromDE },
                    { "copyDiskToVolume_Click", Res.DiskToVolume },
                    { "autocopytoolStripMenuItem_Click", Res.AutoCopy },
                    { "inventorytoolStripMenuItem_Click", Res.Inventory },
                    { "userGuideToolStripMenuItem_Click", Res.WHS2WHSHelp },
                };
                foreach (KeyValuePair<string, string> topic in topics)
                {
                    Ui.Click(form, topic.Key);
                    Help help = Application.OpenForms.OfType<Help>().Single();
                    // The resource is loaded into a throwaway RichTextBox, so plain text is
                    // compared rather than RTF markup.
                    Assert.Equal(new RichTextBox { Rtf = topic.Value }.Text, help.richTextBox1.Text);
                    // Closing each window keeps Single from finding two Help forms on the next
                    // pass.
                    help.Close();
                }

                Ui.Click(form, "aboutToolStripMenuItem_Click");
                About about = Application.OpenForms.OfType<About>().Single();
                Assert.True(about.Visible);
                // The About window's OK button closes it, leaving no About form open.
                Ui.Get<Button>(about, "okButton").PerformClick();
                Assert.Empty(Application.OpenForms.OfType<About>());
            });
        }
    }
}
