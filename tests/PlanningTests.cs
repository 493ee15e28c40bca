/*
 * Checks planning by driving the plan window through its own event handlers. It covers dragging
 * folder rows between the folder list and disk lists, with the free space tracked in each disk
 * label, and marking rows complete against the new server. It also covers adding and deleting
 * disks, saving and loading plans, and stopping background sizing and search. Each test sets
 * controls by name and calls private handlers directly, so those names must match the form. Drag
 * copies what a mouse-down records before the drop. StopAtFirstReport swaps the synchronization
 * context so that a stop click lands while the worker waits at its first report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PlanForm.Tests
{
    public class PlanningTests
    {
        [Fact]
        public void DraggingFoldersOntoADiskTakesTheirSpaceAndDraggingBackReturnsIt()
        {
            Ui.Run(form =>
            {
                ListView folders = Ui.Get<ListView>(form, "listView1");
                ListView disk = Ui.Get<ListView>(form, "listView2");
                Label label = Ui.Get<Label>(form, "label2");
                Ui.Get<ComboBox>(form, "whsv1").Text = "OLD";
                ListViewItem video = Ui.AddEntry(form, folders, @"\\OLD\Video", "2000");
                ListViewItem music = Ui.AddEntry(form, folders, @"\\OLD\Music", "100");
                ListViewItem photos = Ui.AddEntry(form, folders, @"\\OLD\Photos", "50");

                // Music takes 100 of the disk's 931.51, leaving 831.51.
                Drag(form, music, disk);
                Assert.Equal("(D:) 931.51: Free(831.51)", label.Text);
                // Video needs 2000, more than the 831.51 left, so the move is refused with one
                // message and video stays in the folder list.
                Drag(form, video, disk);
                Assert.Equal(new[] { "Not enough space on target drive." }, Ui.Messages);
                // The folder added last still moves after one added before it has left.
                Drag(form, photos, disk);
                Assert.Equal(new[] { music, photos }, disk.Items.Cast<ListViewItem>().OrderBy(i => i.Text));
                // 831.51 minus Photos' 50 gives 781.51.
                Assert.Equal("(D:) 931.51: Free(781.51)", label.Text);

                // With no new server named yet, the path comes back as it was.
                Drag(form, music, folders);
                // Video is still here from the refused drag, so the list holds music and video.
                Assert.Equal(new[] { music, video }, folders.Items.Cast<ListViewItem>().OrderBy(i => i.Text));
                Assert.Equal(@"\\OLD\Music", music.Text);
                // 781.51 plus Music's 100 returned gives 881.51.
                Assert.Equal("(D:) 931.51: Free(881.51)", label.Text);
            });
        }

        [Fact]
        public void MarkCompleteShowsTheCheckOnTheNewServerAndUnmarkGoesBack()
        {
            Ui.Run(form =>
            {
                Ui.Get<ComboBox>(form, "whsv1").Text = "OLD";
                Ui.Get<ComboBox>(form, "whs2011").Text = "NEW";
                // The path's lower-case server still counts as on OLD, and unmarking writes the
                // server back as typed in whsv1, in upper case.
                ListViewItem music = Ui.AddEntry(form, Ui.Get<ListView>(form, "listView2"), @"\\old\Music", "1");
                music.Selected = true;

                // Painting the icon red first means the pixel check below passes only if marking
                // swapped in the check icon.
                Paint(music);
                Ui.Click(form, "markCompleteToolStripMenuItem_Click");
                // SubItems[0].Tag holds the completion flag as a bool.
                Assert.Equal(true, music.SubItems[0].Tag);
                Assert.Equal(Properties.Resources.check16.GetPixel(0, 0), Icon(music));
                Assert.Equal(@"\\NEW\Music", music.Text);
                // The stored plan gives the size of 1 as 1073741824 bytes, which is 1 times 1024
                // cubed, and records the completion.
                Assert.Contains("name=\"\\\\NEW\\Music\" size=\"1073741824\" complete=\"True\"", new Settings1().xmlplan);

                Paint(music);
                Ui.Click(form, "unmarkCompleteToolStripMenuItem_Click");
                Assert.Equal(false, music.SubItems[0].Tag);
                Assert.Equal(Properties.Resources.folder16.GetPixel(0, 0), Icon(music));
                Assert.Equal(@"\\OLD\Music", music.Text);
            });
        }

        [Fact]
        public void MarkingRewritesOnlyAPathOnTheNamedServer()
        {
            Ui.Run(form =>
            {
                ComboBox oldServer = Ui.Get<ComboBox>(form, "whsv1");
                ComboBox newServer = Ui.Get<ComboBox>(form, "whs2011");
                ListView disk = Ui.Get<ListView>(form, "listView2");
                ListViewItem music = Ui.AddEntry(form, disk, @"\\OLD\Music", "1");
                ListViewItem video = Ui.AddEntry(form, disk, @"\\OLDER\Video", "1");

                // whsv1 is still empty here, so the path on OLD matches no named old server and
                // marking leaves it unchanged.
                newServer.Text = "NEW";
                music.Selected = true;
                Ui.Click(form, "markCompleteToolStripMenuItem_Click");
                Assert.Equal(@"\\OLD\Music", music.Text);

                oldServer.Text = "OLDER";
                // With whs2011 emptied, the path on OLDER is not on a named new server, so
                // unmarking leaves it as well.
                newServer.Text = "";
                video.Selected = true;
                Ui.Click(form, "unmarkCompleteToolStripMenuItem_Click");
                Assert.Equal(@"\\OLDER\Video", video.Text);
            });
        }

        [Fact]
        public void AddDiskShowsTheNextListEmptyAndDeleteDiskHidesTheFocusedOne()
        {
            Ui.Run(form =>
            {
                ListView first = Ui.Get<ListView>(form, "listView2");
                ListView added = Ui.Get<ListView>(form, "listView3");
                Label label = Ui.Get<Label>(form, "label3");
                Ui.Click(form, "addDiskToolStripMenuItem_Click");
                Assert.True(added.Visible);
                Assert.True(label.Visible);
                Assert.Equal("WHS 2011", label.Text);
                Ui.AddEntry(form, added, @"\\OLD\Music", "1");

                // The question is asked once, and then the disk and its label are hidden.
                Ui.Click(form, "deleteDiskToolStripMenuItem_Click");
                Assert.Equal(new[] { "Delete Disk from Plan?" }, Ui.Messages);
                Assert.False(added.Visible);
                Assert.False(label.Visible);

                // Adding again reuses listView3, and the Music entry added before deletion must be
                // gone.
                Ui.Click(form, "addDiskToolStripMenuItem_Click");
                Assert.True(added.Visible);
                Assert.Empty(added.Items);

                // Deletion acts on the focused list, here the first disk, even though it was not
                // the one added last.
                Ui.Focus(first);
                Ui.Click(form, "deleteDiskToolStripMenuItem_Click");
                Assert.False(first.Visible);
                Ui.Focus(added);
                // The last visible disk cannot be deleted: it stays visible and the refusal is the
                // latest message.
                Ui.Click(form, "deleteDiskToolStripMenuItem_Click");
                Assert.Equal("Must have at least one disk", Ui.Messages.Last());
                Assert.True(added.Visible);
                // With two disks and neither focused, nothing is asked or deleted.
                Ui.Click(form, "addDiskToolStripMenuItem_Click");
                Ui.Focus(Ui.Get<ListView>(form, "listView1"));
                int asked = Ui.Messages.Count;
                Ui.Click(form, "deleteDiskToolStripMenuItem_Click");
                Assert.Equal(asked, Ui.Messages.Count);
                Assert.True(first.Visible && added.Visible);

                // Listing the new server's disks (here one) hides the added disk with its label.
                ComboBox newServer = Ui.Get<ComboBox>(form, "whs2011");
                newServer.Text = Dns.GetHostName();
                // The handler is called directly, as a selection in the box would call it.
                Ui.Call(form, "whs2011_SelectedIndexChanged", newServer, EventArgs.Empty);
                Assert.True(first.Visible);
                Assert.False(added.Visible);
                Assert.False(label.Visible);
            });
        }

        [Fact]
        public void ASavedPlanLoadsBackWithItsListsServersUsersModeAndCopyCommand()
        {
            string file = Path.Combine(Ui.TempDir(), "plan.xml");
            // boxes and texts are paired by index: each named control gets the text at the same
            // position, and the reload must give back the same array.
            string[] boxes = { "whsv1", "whsuserID", "whsPW", "whs2011", "whs2011userID", "adminpw", "copyscript" };
            string[] texts = { "OLD", "olduser", "oldpw", "NEW", "admin", "adminpw", "\"%frompath%\" /sync" };
            Ui.Run(form =>
            {
                Ui.Get<RadioButton>(form, "radioButton4").Checked = true;
                for (int i = 0; i < boxes.Length; i++)
                    Ui.Get<Control>(form, boxes[i]).Text = texts[i];
                ListView folders = Ui.Get<ListView>(form, "listView1");
                Ui.AddEntry(form, folders, @"\\OLD\Photos", "3");
                // Only Music goes onto the first disk and Photos stays behind, so the reload can
                // show that each list keeps its own rows.
                Drag(form, Ui.AddEntry(form, folders, @"\\OLD\Music", "12"), Ui.Get<ListView>(form, "listView2"));
                SaveFileDialog dialog = Ui.Get<SaveFileDialog>(form, "saveFileDialog1");
                Ui.AnswerFile(file);
                Ui.Click(form, "savePlanToolStripMenuItem_Click");
                // The save dialog must open in the program's own folder.
                Assert.Equal(Path.GetDirectoryName(Application.ExecutablePath), dialog.InitialDirectory);
            });
            // The file starts with the UTF-16 little-endian byte order mark, so the plan is
            // written as Unicode.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));

            Ui.Run(form =>
            {
                Ui.Set(form, "ProVersion", true);
                Load(form, file);
                Assert.Equal(texts, boxes.Select(b => Ui.Get<Control>(form, b).Text));
                Assert.Equal(new[] { @"\\OLD\Photos" }, Ui.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { @"\\OLD\Music" }, Ui.Get<ListView>(form, "listView2").Items.Cast<ListViewItem>().Select(i => i.Text));
                // 931.51 minus Music's 12 gives 919.51, so the disk's used space is rebuilt from
                // the loaded rows.
                Assert.Equal("(D:) 931.51: Free(919.51)", Ui.Get<Label>(form, "label2").Text);
                Assert.True(Ui.Get<RadioButton>(form, "radioButton4").Checked);
            });
        }

        [Fact]
        public void LoadingAFileThatIsNotAPlanSaysSoAndKeepsThePlan()
        {
            string file = Path.Combine(Ui.TempDir(), "notes.xml");
            // Written as Unicode like a real plan, but without the plan's header text.
            File.WriteAllText(file, "shopping list", Encoding.Unicode);
            Ui.Run(form =>
            {
                List<string> log = Ui.Get<List<string>>(whsmigrate.errorlog, "lines");
                int logged = log.Count;
                Load(form, file);
                Assert.Equal(new[] { "Input file is not a Migration Plan" }, Ui.Messages);
                // Exactly one new log line appears, and it ends with the same message after a
                // space.
                Assert.EndsWith(" Input file is not a Migration Plan", log.Skip(logged).Single());
                // The label still shows the default disk fully free, so nothing from the file was
                // applied.
                Assert.Equal("(D:) 931.51: Free(931.51)", Ui.Get<Label>(form, "label2").Text);
                // The stored plan still holds its header, so the rejected file did not replace it.
                Assert.Contains("WHS Migration Plan Export", new Settings1().xmlplan);

                // A plan that cannot be read is reported, and the plan stays.
                File.WriteAllText(file, "<!-- WHS Migration Plan Export --><Migration><SourceServer name=\"X\"/>"
                    + "<TargetServer name=\"Y\"><Disks><Disk name=\"E:\" type=\"Floppy\"/></Disks></TargetServer></Migration>", Encoding.Unicode);
                Load(form, file);
                Assert.Equal("Error exporting Plan XML (Please report log info to author).", Ui.Messages.Last());
                Assert.Equal("(D:) 931.51: Free(931.51)", Ui.Get<Label>(form, "label2").Text);
                // The target server name Y never reaches the stored plan.
                Assert.DoesNotContain("\"Y\"", new Settings1().xmlplan);
            });
        }

        [Fact]
        public void StopEndsARunningSizingOrSearch()
        {
            // root holds x and y at the top and z inside a, each 1000 bytes, with a and b as
            // subfolders, so a full sizing would give 3000.
            string root = Ui.TempDir();
            Directory.CreateDirectory(Path.Combine(root, "a"));
            Directory.CreateDirectory(Path.Combine(root, "b"));
            foreach (string f in new[] { "x", "y", Path.Combine("a", "z") })
                File.WriteAllBytes(Path.Combine(root, f), new byte[1000]);
            // Port 0 lets the system pick a free loopback port, and the listener is stopped only
            // after the form has closed.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Ui.Run(form =>
            {
                ListView folders = Ui.Get<ListView>(form, "listView1");
                ListViewItem item = Ui.AddEntry(form, folders, root, "0");
                item.Selected = true;
                List<string> status = StopAtFirstReport(form, "backgroundWorker1", "stop_Click",
                    () => Ui.Click(form, "folderSizeToolStripMenuItem_Click"));
                // Only 1000 bytes, one file's worth, were counted before the stop took effect.
                Assert.Equal(1000.0, item.Tag);
                Assert.Equal("Task cancelled by user.", Ui.Get<Label>(form, "infotext1").Text);

                // The next listing runs to its end.
                Ui.Click(form, "getSubfoldersToolStripMenuItem_Click");
                // The row plus its two subfolders a and b gives 3.
                Assert.Equal(3, folders.Items.Count);
                // A stop handled after the task has ended leaves the window open.
                Ui.Click(form, "stop_Click");
                // StopIT stays true after the stop.
                Assert.True(Ui.Get<bool>(form, "StopIT"));
                Assert.True(form.Visible);
                // The next listing on the same row adds every subfolder again.
                Ui.Click(form, "getSubfoldersToolStripMenuItem_Click");
                // Rows already listed are not checked for, so a and b are added again: 3 + 2 = 5.
                Assert.Equal(5, folders.Items.Count);

                using (TcpClient client = new TcpClient())
                {
                    client.Connect((IPEndPoint)listener.LocalEndpoint);
                    status = StopAtFirstReport(form, "backgroundWorker2", "stop2_Click",
                        () => Ui.Call(form, "targetgroup_MouseDoubleClick", form, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                }
                // Here the cancellation text shows up among the worker's reports rather than in a
                // label.
                Assert.Contains("Task cancelled by user.", status);
            });
            listener.Stop();
        }

        /// <summary>Runs start, pressing stop at the worker's first report while the worker waits for it.</summary>
        private static List<string> StopAtFirstReport(whsmigrate form, string worker, string stop, Action start)
        {
            List<string> status = new List<string>();
            // Every report's text is collected, and only the first one triggers the stop handler,
            // so later reports are just recorded.
            ProgressChangedEventHandler press = (s, e) =>
            {
                status.Add(e.UserState as string);
                if (status.Count == 1) Ui.Click(form, stop);
            };
            BackgroundWorker w = Ui.Get<BackgroundWorker>(form, worker);
            // The current UI context is kept so that it can be restored afterwards.
            SynchronizationContext ui = SynchronizationContext.Current;
            w.ProgressChanged += press;
            // new SendContext() is built before the switch, so its ui field still holds the UI
            // context; a worker started inside start captures the SendContext and delivers its
            // reports through it.
            SynchronizationContext.SetSynchronizationContext(new SendContext());
            try
            {
                start();
            }
            finally
            {
                // Restoring in finally keeps a failing start from leaving the blocking context
                // installed; removing the handler stops later runs on the same worker from
                // pressing stop.
                SynchronizationContext.SetSynchronizationContext(ui);
                w.ProgressChanged -= press;
            }
            return status;
        }

        /// <summary>Hands the worker's reports to the UI thread and waits until they are handled.</summary>
        private class SendContext : SynchronizationContext
        {
            /// <summary>
            /// Initialised from Current at construction, so it must be created while the UI context
            /// is current.
            /// </summary>
            private readonly SynchronizationContext ui = Current;

            /// <summary>
            /// Post normally queues the callback and returns. Turning it into Send makes the worker
            /// thread wait until the handler has run on the UI thread, so stop is pressed before
            /// the worker carries on.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                ui.Send(d, state);
            }
        }

        private static void Load(whsmigrate form, string file)
        {
            Ui.AnswerFile(file);
            Ui.Click(form, "loadPlanToolStripMenuItem_Click");
        }

        /// <summary>Drags item onto list: what MouseDown sets before DoDragDrop, then the drop.</summary>
        private static void Drag(whsmigrate form, ListViewItem item, ListView list)
        {
            item.Selected = true;
            // draggedFrom holds the source list's name, as mouse-down would record it before the
            // drag.
            Ui.Set(form, "draggedFrom", item.ListView.Name);
            // The item itself is the dragged data, and Move is both the allowed and the chosen
            // effect.
            DragEventArgs drop = new DragEventArgs(new DataObject(item), 1, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            // The target list is passed as sender, which is how the handler learns where the drop
            // landed.
            Ui.Call(form, "thisview_DragDrop", list, drop);
        }

        /// <summary>Paints the item's icon red, so that a replaced one shows (the placeholders are blank).</summary>
        private static void Paint(ListViewItem item)
        {
            Bitmap red = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            // Replaces the image at the item's index in the list's shared small image list, so
            // every item using that index turns red too.
            item.ListView.SmallImageList.Images[item.ImageIndex] = red;
        }

        private static Color Icon(ListViewItem item)
        {
            // Only the top-left pixel is compared, and it tells the red paint apart from the real
            // icons.
            return ((Bitmap)item.ListView.SmallImageList.Images[item.ImageIndex]).GetPixel(0, 0);
        }
    }
}
