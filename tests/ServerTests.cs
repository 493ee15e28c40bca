/*
 * Checks how entering or finding servers fills the window. Server boxes are filled from a search,
 * the old server's shares are listed, and the new server gets one disk list per drive. The tests
 * also cover the source scenario's DE shares and the listing and sizing of subfolders. MakeHost
 * builds a host whose shares are plain folders at Folder(host), so each test creates that tree and
 * later deletes it. Enter types a name and sends a carriage-return key press to the box's handler,
 * as pressing Enter would.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using RemoteSysInformation;
using Xunit;

namespace PlanForm.Tests
{
    public class ServerTests
    {
        /// <summary>
        /// The message expected whenever a remote server is entered with an empty password.
        /// </summary>
        private const string NoPassword = "Password can't be empty for remote access.";

        /// <summary>A host named tmp\planold-xxxxxxxx: the folder /tmp/planold-xxxxxxxx with the given shares.</summary>
        private static string MakeHost(params string[] shares)
        {
            // A fresh eight-character suffix keeps hosts from separate runs apart.
            string host = @"tmp\planold-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (string s in shares) Directory.CreateDirectory(Path.Combine(Folder(host), s));
            return host;
        }

        private static string Folder(string host)
        {
            // For example, tmp\planold-1a2b3c4d becomes /tmp/planold-1a2b3c4d.
            return "/" + host.Replace('\\', '/');
        }

        private static void Enter(whsmigrate form, string box, string handler, string host)
        {
            ComboBox c = Ui.Get<ComboBox>(form, box);
            c.Text = host;
            Ui.Call(form, handler, c, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void FindServersFillsBothServerBoxesAndKeepsTypedNames()
        {
            string me = Dns.GetHostName().ToUpper();
            Ui.Run(form =>
            {
                ComboBox whsv1 = Ui.Get<ComboBox>(form, "whsv1");
                ComboBox whs2011 = Ui.Get<ComboBox>(form, "whs2011");
                // Only the first letter of this machine's name, in lower case.
                whsv1.Text = me.Substring(0, 1).ToLower();
                whs2011.Text = "no-such-server";
                Ui.Click(form, "popServers_Click");
                Assert.Contains(me, whsv1.Items.Cast<string>());
                Assert.Contains(me, whs2011.Items.Cast<string>());
                // A typed partial name that matches a found server is kept, while an unknown name
                // is cleared.
                Assert.Equal(me.Substring(0, 1).ToLower(), whsv1.Text);
                Assert.Equal("", whs2011.Text);

                whsv1.Text = "no-such-server";
                whs2011.Text = me.Substring(0, 1).ToLower();
                // The items are cleared so that the double-click has to fill both boxes again on
                // its own.
                whsv1.Items.Clear();
                whs2011.Items.Clear();
                Ui.Call(form, "targetgroup_MouseDoubleClick", form, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Contains(me, whsv1.Items.Cast<string>());
                Assert.Contains(me, whs2011.Items.Cast<string>());
                Assert.Equal("", whsv1.Text);
                Assert.Equal(me.Substring(0, 1).ToLower(), whs2011.Text);
            });
        }

        [Fact]
        public void EnteringTheOldServerListsItsDiskSharesSorted()
        {
            string host = MakeHost("Photos", "Music", "ADMIN$");
            try
            {
                Ui.Run(form =>
                {
                    Ui.Get<TextBox>(form, "whsuserID").Text = "admin";
                    Ui.Get<TextBox>(form, "whsPW").Text = "secret";
                    Enter(form, "whsv1", "whsv1_KeyPress", host);
                    // Shares come back as UNC paths on the host, sorted by name, and ADMIN$ is
                    // left out.
                    Assert.Equal(new[] { @"\\" + host + @"\Music", @"\\" + host + @"\Photos" }, Ui.Texts(Ui.Get<ListView>(form, "listView1")));
                    Assert.Empty(Ui.Messages);
                });
            }
            finally
            {
                Directory.Delete(Folder(host), true);
            }
        }

        [Fact]
        public void RemoteServerWithoutPasswordIsRefused()
        {
            string host = MakeHost("Photos");
            try
            {
                Ui.Run(form =>
                {
                    ListView list = Ui.Get<ListView>(form, "listView1");
                    // Neither password box is set, so the remote host is refused and nothing is
                    // listed.
                    Enter(form, "whsv1", "whsv1_KeyPress", host);
                    Assert.Equal(new[] { NoPassword }, Ui.Messages);
                    Assert.Empty(list.Items);

                    Ui.Get<TextBox>(form, "whsPW").Text = "secret";
                    // whsPW belongs to the old server and the new server's password box is still
                    // empty, so this is refused too and the first disk keeps its default header.
                    Enter(form, "whs2011", "whs2011_KeyPress", host);
                    Assert.Equal(new[] { NoPassword, NoPassword }, Ui.Messages);
                    Assert.Equal("Server Data", Ui.Get<ListView>(form, "listView2").Columns[0].Text);

                    Ui.Messages.Clear();
                    Ui.Get<TextBox>(form, "whsPW").Text = "";
                    // This machine's own name is accepted with no password.
                    Enter(form, "whsv1", "whsv1_KeyPress", Dns.GetHostName().ToUpper());
                    Assert.Empty(Ui.Messages);
                });
            }
            finally
            {
                Directory.Delete(Folder(host), true);
            }
        }

        [Fact]
        public void EnteringTheNewServerShowsOneDiskListPerDisk()
        {
            // For each drive SysInfo reports on this machine, builds the expected header and label
            // joined by "|". That is the volume label or "(none)", then the drive name, then the
            // total and free sizes in units of 1073741824 bytes to at most two decimals.
            Func<string[]> expected = () =>
            {
                SysInfo si = new SysInfo();
                si.GetSubset(Dns.GetHostName(), null, null);
                return si.LogicalDrives.Select(d =>
                {
                    DriveInfo di = new DriveInfo(d.name);
                    return (di.VolumeLabel.Trim() == "" ? "(none)" : di.VolumeLabel) + "|(" + di.Name + ") "
                        + string.Format("{0:#.##}", di.TotalSize / 1073741824.0) + ": Free("
                        + string.Format("{0:#.##}", di.TotalFreeSpace / 1073741824.0) + ")";
                }).ToArray();
            };
            Ui.Run(form =>
            {
                // Computed both before and after entering, because free space may change in
                // between; each shown disk must match one of the two.
                string[] before = expected();
                Ui.Get<TextBox>(form, "whs2011userID").Text = "admin";
                Ui.Get<TextBox>(form, "adminpw").Text = "secret";
                Enter(form, "whs2011", "whs2011_KeyPress", @"tmp\plannew");
                string[] after = expected();
                for (int k = 0; k < before.Length; k++)
                {
                    // Disk k is shown in listView(k+2), starting at listView2.
                    ListView disk = Ui.Get<ListView>(form, "listView" + (k + 2));
                    string shown = disk.Columns[0].Text + "|" + ((SysInfo.LogicalDrive)disk.Tag).label.Text;
                    Assert.True(disk.Visible);
                    Assert.Contains(shown, new[] { before[k], after[k] });
                }
                // The list after the last drive stays hidden.
                Assert.False(Ui.Get<ListView>(form, "listView" + (before.Length + 2)).Visible);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SourceScenarioAddsTheDESharesWithTheirSizes()
        {
            // The volumes are this machine's drives ("/"), so the DE shares can only be at /DE/Shares.
            string share = "/DE/Shares/" + Guid.NewGuid().ToString("N");
            // Only folders that did not already exist are recorded, child before parent, so
            // cleanup removes just those and in an order that works.
            string[] made = new[] { "/DE/Shares", "/DE" }.Where(d => !Directory.Exists(d)).ToArray();
            Directory.CreateDirectory(share);
            File.WriteAllBytes(Path.Combine(share, "a.txt"), new byte[1000]);
            try
            {
                Ui.Run(form =>
                {
                    ListView list = Ui.Get<ListView>(form, "listView1");
                    Enter(form, "whsv1", "whsv1_KeyPress", Dns.GetHostName());
                    // Without the source scenario, the DE share is not listed.
                    Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text.EndsWith(Path.GetFileName(share)));

                    Ui.Get<CheckBox>(form, "setSourceScenario").Checked = true;
                    Enter(form, "whsv1", "whsv1_KeyPress", Dns.GetHostName());
                    ListViewItem de = list.Items.Cast<ListViewItem>().Single(i => i.Text.EndsWith(Path.GetFileName(share)));
                    Assert.Equal(1000.0, de.Tag);
                    // The 1000 bytes are kept in Tag, while the size column shows "0".
                    Assert.Equal("0", de.SubItems[1].Text);
                });
            }
            finally
            {
                Directory.Delete(share, true);
                foreach (string d in made)
                {
                    // An IOException, such as one for a folder that still holds other content,
                    // leaves that folder in place.
                    try { Directory.Delete(d); } catch (IOException) { }
                }
            }
        }

        [Fact]
        public void FolderListGetsSubfoldersAndFolderSize()
        {
            string host = MakeHost("Photos/sub1", "Photos/sub2");
            string photos = Path.Combine(Folder(host), "Photos");
            File.WriteAllBytes(Path.Combine(photos, "a.jpg"), new byte[1000]);
            File.WriteAllBytes(Path.Combine(photos, "Thumbs.db"), new byte[500]);
            File.WriteAllBytes(Path.Combine(photos, "sub2", "desktop.ini"), new byte[300]);
            using (FileStream big = File.Create(Path.Combine(photos, "sub1", "big.jpg")))
            {
                // SetLength gives a file of 1610612736 bytes, 1.5 times 1073741824, without
                // writing its contents.
                big.SetLength(1610612736);
            }
            try
            {
                Ui.Run(form =>
                {
                    ListView list = Ui.Get<ListView>(form, "listView1");
                    Ui.Get<TextBox>(form, "whsPW").Text = "secret";
                    Enter(form, "whsv1", "whsv1_KeyPress", host);
                    ListViewItem item = list.Items[0];
                    item.Selected = true;
                    Ui.Click(form, "getSubfoldersToolStripMenuItem_Click");
                    // Subfolder rows are added as local paths under the share's folder, not as UNC
                    // paths.
                    string[] expected = { @"\\" + host + @"\Photos", Path.Combine(photos, "sub1"), Path.Combine(photos, "sub2") };
                    Assert.Equal(expected.OrderBy(t => t), Ui.Texts(list).OrderBy(t => t));

                    // Clearing first leaves only the share row selected after the listing.
                    list.SelectedItems.Clear();
                    item.Selected = true;
                    Ui.Click(form, "folderSizeToolStripMenuItem_Click");
                    // 1610612736 plus a.jpg's 1000 gives 1610613736, so Thumbs.db and desktop.ini
                    // are not counted.
                    Assert.Equal(1610613736.0, item.Tag);
                    // The size column shows the total in units of 1073741824 bytes.
                    Assert.Equal("1.5", item.SubItems[1].Text);
                });
            }
            finally
            {
                Directory.Delete(Folder(host), true);
            }
        }
    }
}
