/*
 * Tests the main window's own commands: exit saving the plan, view modes, column and path sorting,
 * the tooltip setting, resetting the plan and printing it. Each test runs the form through Ui.Run
 * and drives handlers by name. It checks controls, the saved Settings1 values, or files handed to
 * a shell script named xdg-open placed first in PATH. With no real mouse, sorting is driven by
 * calling the protected OnColumnClick through reflection, and the context menu by sending the disk
 * list a window message.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PlanForm.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ExitSavesThePlanAndTheNextStartShowsIt()
        {
            Ui.Run(form =>
            {
                Ui.Get<ComboBox>(form, "whs2011").Text = "newserver";
                Ui.Click(form, "exitToolStripMenuItem_Click");
                // Exit closes and disposes the form and saves the plan with the typed target
                // server name; the next start shows that name.
                Assert.True(form.IsDisposed);
                Assert.Contains("<TargetServer name=\"newserver\">", new Settings1().xmlplan);
            });
            Ui.Run(form => Assert.Equal("newserver", Ui.Get<ComboBox>(form, "whs2011").Text), keep: true);
        }

        [Fact]
        public void ViewMenuSwitchesEveryList()
        {
            Ui.Run(form =>
            {
                // All sixteen ListViews are direct children of the form, and each view item sets
                // every one of them.
                ListView[] lists = form.Controls.OfType<ListView>().ToArray();
                Assert.Equal(16, lists.Length);
                Ui.Click(form, "largeIconsToolStripMenuItem_Click");
                Assert.All(lists, l => Assert.Equal(View.LargeIcon, l.View));
                Ui.Click(form, "smallIconsToolStripMenuItem_Click");
                Assert.All(lists, l => Assert.Equal(View.SmallIcon, l.View));
                Ui.Click(form, "textToolStripMenuItem_Click");
                Assert.All(lists, l => Assert.Equal(View.Details, l.View));
            });
        }

        [Fact]
        public void ColumnClickSortsAndASecondClickReversesAlsoAfterResetPlan()
        {
            Ui.Run(form =>
            {
                ListView folders = Ui.Get<ListView>(form, "listView1");
                AddEntries(form, folders);
                // The first click on a column sorts ascending and the next one reverses the order.
                ColumnClick(folders, 0);
                Assert.Equal(new[] { "a", "b", "c" }, Ui.Texts(folders));
                ColumnClick(folders, 0);
                Assert.Equal(new[] { "c", "b", "a" }, Ui.Texts(folders));
                // The size column sorts by number: c 1.5 < a 9 < b 10.
                ColumnClick(folders, 1);
                Assert.Equal(new[] { "c", "a", "b" }, Ui.Texts(folders));
                ColumnClick(folders, 1);
                Assert.Equal(new[] { "b", "a", "c" }, Ui.Texts(folders));

                // The disk list is set up again by Reset Plan; its column click must still be wired once.
                for (int load = 0; load < 2; load++)
                {
                    // Fetched again on each pass because Reset Plan sets the disk list up again.
                    ListView disk = Ui.Get<ListView>(form, "listView2");
                    AddEntries(form, disk);
                    ColumnClick(disk, 0);
                    Assert.Equal(new[] { "a", "b", "c" }, Ui.Texts(disk));
                    ColumnClick(disk, 0);
                    Assert.Equal(new[] { "c", "b", "a" }, Ui.Texts(disk));
                    // The reset at the end of the first pass is what the second pass checks.
                    Ui.Click(form, "resetPlan_Click");
                }
            });
        }

        [Fact]
        public void DriveFilePathSortSortsByTheWholePath()
        {
            Ui.Run(form =>
            {
                ListView disk = Ui.Get<ListView>(form, "listView2");
                // The sizes 2, 3 and 1 make the by-size order (Mid, Zeta, Alpha) differ from the
                // path order, so the result shows which key was used.
                Ui.AddEntry(form, disk, @"\\aa\DE\Shares\Zeta", "2");
                Ui.AddEntry(form, disk, @"\\bb\DE\Shares\Alpha", "3");
                Ui.AddEntry(form, disk, @"\\cc\DE\Shares\Mid", "1");
                string[] byPath = { @"\\aa\DE\Shares\Zeta", @"\\bb\DE\Shares\Alpha", @"\\cc\DE\Shares\Mid" };

                // The menu acts on the list it was opened over, as a right click opens it.
                ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(form, "contextMenuStrip1");
                Point p = disk.PointToScreen(new Point(5, 5));
                // The message carries the screen point packed as Y in the high 16 bits and X in
                // the low 16. For example, (120, 300) gives (300 << 16) | 120. The protected
                // WndProc is invoked through reflection to open the menu over the disk list.
                Message m = Message.Create(disk.Handle, 0x7B, disk.Handle, (IntPtr)((p.Y << 16) | (p.X & 0xFFFF)));
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(disk, new object[] { m });
                Assert.Same(disk, menu.SourceControl);
                menu.Close();

                // The first path sort is ascending by the whole path and the second reverses it.
                Ui.Click(form, "driveFilepathSortToolStripMenuItem_Click");
                Assert.Equal(byPath, Ui.Texts(disk));
                Ui.Click(form, "driveFilepathSortToolStripMenuItem_Click");
                Assert.Equal(byPath.Reverse(), Ui.Texts(disk));
                // After a sort by size it still sorts by the path, not by the size column.
                ColumnClick(disk, 1);
                // A path sort after a size sort gives the descending path order again, not the
                // size order.
                Ui.Click(form, "driveFilepathSortToolStripMenuItem_Click");
                Assert.Equal(byPath.Reverse(), Ui.Texts(disk));
            });
        }

        [Fact]
        public void ToolTipChoiceIsKeptForTheNextStart()
        {
            Ui.Run(form =>
            {
                Ui.Get<RadioButton>(form, "ttOff").PerformClick();
                // Clicking ttOff saves false at once, and rows added afterwards get no tooltip
                // text.
                Assert.False(new Settings1().tooltips);
                ListView folders = Ui.Get<ListView>(form, "listView1");
                Ui.AddEntry(form, folders, "Music", "1");
                Assert.Equal("", folders.Items[0].ToolTipText);
            });
            Ui.Run(form =>
            {
                // The next start restores ttOff; switching to ttOn saves true, and the third start
                // shows it.
                Assert.True(Ui.Get<RadioButton>(form, "ttOff").Checked);
                Assert.False(Ui.Get<RadioButton>(form, "ttOn").Checked);
                Ui.Get<RadioButton>(form, "ttOn").PerformClick();
                Assert.True(new Settings1().tooltips);
            }, keep: true);
            Ui.Run(form => Assert.True(Ui.Get<RadioButton>(form, "ttOn").Checked), keep: true);
        }

        [Fact]
        public void ResetPlanBringsBackTheDefaultPlan()
        {
            Ui.Run(form =>
            {
                ListView folders = Ui.Get<ListView>(form, "listView1");
                Ui.AddEntry(form, folders, "Music", "1");
                Ui.Get<ComboBox>(form, "whsv1").Text = "oldserver";
                Ui.Click(form, "addDiskToolStripMenuItem_Click");
                // With a folder, a server name and a second disk added, two disk lists are visible
                // besides the folder list.
                Assert.Equal(2, form.Controls.OfType<ListView>().Count(l => l.Visible && l != folders));

                Ui.Click(form, "resetPlan_Click");
                // Reset empties the folder list and the server name, and leaves listView2 as the
                // only visible disk list, with the default header and label. It saves exactly the
                // DefaultPlan resource, compared without surrounding whitespace.
                Assert.Empty(folders.Items);
                Assert.Equal("", Ui.Get<ComboBox>(form, "whsv1").Text);
                ListView[] disks = form.Controls.OfType<ListView>().Where(l => l.Visible && l != folders).ToArray();
                Assert.Equal(new[] { "listView2" }, disks.Select(l => l.Name));
                Assert.Equal("Server Data", disks[0].Columns[0].Text);
                Assert.Equal("(D:) 931.51: Free(931.51)", Ui.Get<Label>(form, "label2").Text);
                Assert.Equal(PlanForm.Properties.Resources.DefaultPlan.Trim(), new Settings1().xmlplan.Trim());
            });
        }

        [Fact]
        public void PrintPlanSavesAJpegAndHandsItToTheOpener()
        {
            string bin = Ui.TempDir();
            string opened = Path.Combine(bin, "opened");
            // The script writes its first argument to the opened file, so the test can see which
            // file the form handed to the opener.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Ui.Run(form =>
                {
                    // The print item writes printthis.jpg beside the executable; it is deleted
                    // first so that an old file cannot pass the check.
                    string jpg = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "printthis.jpg");
                    File.Delete(jpg);
                    Ui.Click(form, "printPlanToolStripMenuItem_Click");
                    byte[] head = File.ReadAllBytes(jpg).Take(3).ToArray();
                    File.Delete(jpg);
                    // JPEG files start with FF D8 FF, so the first three bytes show that the saved
                    // image is a JPEG.
                    Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, head);
                    // No message means the opener started, so the test polls for up to about five
                    // seconds (100 × 50 ms) for it to record the path.
                    if (Ui.Messages.Count == 0)
                    {
                        for (int i = 0; i < 100 && !File.Exists(opened); i++) Thread.Sleep(50);
                        Assert.Equal(jpg, File.ReadAllText(opened).Trim());
                    }
                    else
                    {
                        // Mono 6.8 looks the opener up but never starts it: the error is that of
                        // running the picture itself, which shows the picture was found where handed.
                        Assert.Equal(new[] { "Access denied" }, Ui.Messages);
                    }
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        /// <summary>Adds folders b (10 GB), a (9 GB) and c (1.5 GB) to the list.</summary>
        private static void AddEntries(whsmigrate form, ListView list)
        {
            // The folders are added out of both name and size order, so every sort on either
            // column has to move rows.
            Ui.AddEntry(form, list, "b", "10");
            Ui.AddEntry(form, list, "a", "9");
            Ui.AddEntry(form, list, "c", "1.5");
        }

        /// <summary>Raises the list's ColumnClick event as a click on the header does.</summary>
        private static void ColumnClick(ListView list, int column)
        {
            // OnColumnClick is protected, so it is invoked through reflection with the column's
            // index.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { new ColumnClickEventArgs(column) });
        }
    }
}
