/*
 * Drives the migration form end to end for the copy side. It covers saving and reloading a plan
 * with its passwords, running the copy programs over checked folders, custom copy arguments,
 * missing folders, desktop hand-offs and the program-location settings. Plan fills the server,
 * login and folder fields the way a user would. Ui.Answer queues the reply for the next dialog, so
 * each answer must be set up before the click that opens that dialog. Old and New name real
 * directories under /tmp that the \\tmp\… paths in the plan reach, and tests that create them
 * delete them in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PlanForm.Tests
{
    public class CopyTests
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID, fixed once when the class is initialised, so this
        /// run's /tmp directories and server names differ from those of other runs.
        /// </summary>
        private static readonly string Id = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// These are the two server roots. Plan types them as tmp\planold-… and tmp\plannew-…, and
        /// the copy tests check files here after the form has copied through the \\tmp\… form of
        /// the same names.
        /// </summary>
        private static readonly string Old = "/tmp/planold-" + Id, New = "/tmp/plannew-" + Id;

        /// <summary>The repo's stubs/tools, found above the test's base directory.</summary>
        private static string Tools()
        {
            // Walks up one directory at a time from the test assembly's directory until one holds
            // a stubs folder; the tools folder under it holds the program file the copy tests
            // point the form at.
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(d.FullName, "stubs"))) d = d.Parent;
            return Path.Combine(d.FullName, "stubs", "tools");
        }

        /// <summary>Types both servers and their logins and puts the folders, checked, on the first disk.</summary>
        private static void Plan(whsmigrate form, params string[] folders)
        {
            // Server names are typed without the leading \\ that the folder rows below carry.
            Ui.Get<ComboBox>(form, "whsv1").Text = @"tmp\planold-" + Id;
            Ui.Get<ComboBox>(form, "whs2011").Text = @"tmp\plannew-" + Id;
            Ui.Get<TextBox>(form, "whsuserID").Text = "olduser";
            Ui.Get<TextBox>(form, "whsPW").Text = "oldsecret";
            Ui.Get<TextBox>(form, "whs2011userID").Text = "admin";
            Ui.Get<TextBox>(form, "adminpw").Text = "newsecret";
            foreach (string f in folders)
            {
                // Each folder row holds the full source path and a size text of "0".
                ListViewItem li = new ListViewItem(new[] { @"\\tmp\planold-" + Id + @"\" + f, "0" });
                // The first sub-item is tagged false and the item itself 0.0, the tags the form's
                // folder rows carry.
                li.SubItems[0].Tag = false;
                li.Tag = 0.0;
                // Rows are added checked, since go_Click copies the checked folders of the disk
                // list.
                Ui.Get<ListView>(form, "listView2").Items.Add(li).Checked = true;
            }
        }

        private static string Log()
        {
            // Reads the shared error log's lines list by name and joins it with newlines, so a
            // test can search the whole log with one Contains.
            return string.Join("\n", Ui.Get<List<string>>(whsmigrate.errorlog, "lines"));
        }

        [Fact]
        public void ThePlanKeepsThePasswordsEncryptedAndRestoresThemOnRestart()
        {
            Ui.Run(form =>
            {
                Plan(form);
                // The reply is queued before the click, so the dialog that
                // setAlternateCredentials_Click opens is filled and closed with OK.
                Ui.Answer<AlterUser>(d => { d.altUser.Text = "alt"; d.altPW.Text = "altsecret"; d.DialogResult = DialogResult.OK; });
                Ui.Click(form, "setAlternateCredentials_Click");
            });
            // Read after the run has ended, from the plan the form saved; the old login's user
            // name is kept in plain text.
            string xml = new Settings1().xmlplan;
            Assert.Contains("<UserID>olduser</UserID>", xml);
            // Three password elements with content are expected: the two servers' Password
            // elements and AltPW. None of them may contain the typed text.
            Assert.Equal(3, Regex.Matches(xml, "<(AltPW|Password)>[^<]+</").Count);
            foreach (string pw in new[] { "oldsecret", "newsecret", "altsecret" }) Assert.DoesNotContain(pw, xml);
            // With keep: true the form starts again on the settings the first run left, so these
            // values can only come back from the saved plan.
            Ui.Run(form =>
            {
                Assert.Equal("oldsecret", Ui.Get<TextBox>(form, "whsPW").Text);
                Assert.Equal("newsecret", Ui.Get<TextBox>(form, "adminpw").Text);
                Assert.Equal("altsecret", Ui.Get<string>(form, "altPW"));
            }, keep: true);
        }

        [Fact]
        public void APlanWhoseUserNameWasEditedLoadsWithAnEmptyPasswordForIt()
        {
            Ui.Run(form => Plan(form));
            Settings1 s = new Settings1();
            // Only the user name in the saved plan is changed; the stored password element next to
            // it is left as it was.
            s.xmlplan = s.xmlplan.Replace("<UserID>olduser</UserID>", "<UserID>other</UserID>");
            s.Save();
            // The edited user name loads but its password comes back empty. The new server's
            // password, whose user was not changed, is still restored.
            Ui.Run(form =>
            {
                Assert.Equal("other", Ui.Get<TextBox>(form, "whsuserID").Text);
                Assert.Equal("", Ui.Get<TextBox>(form, "whsPW").Text);
                Assert.Equal("newsecret", Ui.Get<TextBox>(form, "adminpw").Text);
            }, keep: true);
        }

        [Fact]
        public void CopyRunsTheCopyProgramForEachCheckedFolder()
        {
            // The source has Music with one file. The target has Music and also Gone, which has no
            // source folder, so copying Gone fails and is logged as an error.
            Directory.CreateDirectory(Old + "/Music");
            File.WriteAllText(Old + "/Music/a.mp3", "a");
            Directory.CreateDirectory(New + "/Music");
            Directory.CreateDirectory(New + "/Gone");
            // The helper's application path is static and outlives this test, so it is saved here
            // and put back in finally.
            string bc = BeyondCompareHelper.ApplicationPath;
            try
            {
                Ui.Run(form =>
                {
                    // In the template, %frompath% becomes the source folder, %topath% the target
                    // root \\tmp\plannew-… and %tofolder% the folder name, as the music string
                    // below shows.
                    string template = "\"%frompath%\" \"%topath%\\%tofolder%\" /FSD /P:newsecret";
                    List<string> rows = new List<string>();
                    Ui.Set(form, "RichCopyLocation", Path.Combine(Tools(), "RichCopy.exe"));
                    // Both copy modes are pointed at the same program in the tools folder, so
                    // either mode can really copy.
                    BeyondCompareHelper.ApplicationPath = Path.Combine(Tools(), "RichCopy.exe");
                    // The two radio buttons select the two copy programs; the confirm dialog
                    // labels each row with the chosen program's name.
                    foreach (string mode in new[] { "radioButton2", "radioButton4" })
                    {
                        Ui.Get<RadioButton>(form, mode).Checked = true;
                        Ui.Get<TextBox>(form, "copyscript").Text = template;
                        // Each pass clears and refills the list and deletes the target file, so
                        // the existence check after go_Click proves that this pass copied it.
                        Ui.Get<ListView>(form, "listView2").Items.Clear();
                        Plan(form, "Music", "Gone");
                        File.Delete(New + "/Music/a.mp3");
                        Ui.Answer<CopyConfirm>(d =>
                        {
                            // Each confirm row is recorded as "name: arguments" before OK lets the
                            // copy run. A pass adds two rows, so rows[0] is Music in the first
                            // mode and rows[2] is Music in the second.
                            rows.AddRange(d.listView1.Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text));
                            d.DialogResult = DialogResult.OK;
                        });
                        Ui.Click(form, "go_Click");
                        Assert.True(File.Exists(New + "/Music/a.mp3"), mode);
                    }
                    // The expected argument line with C# escaping: source \\tmp\planold-…\Music,
                    // target \\tmp\plannew-…\Music, then the template's fixed switches.
                    string music = "\"\\\\tmp\\planold-" + Id + "\\Music\" \"\\\\tmp\\plannew-" + Id + "\\Music\" /FSD /P:newsecret";
                    Assert.Equal("RichCopy: " + music, rows[0]);
                    Assert.Equal("Beyond Compare: " + music, rows[2]);
                    // The log shows the started command with the password replaced by four
                    // asterisks, and the password appears nowhere in the log.
                    Assert.Contains("Beginning file copy: RichCopy " + music.Replace("newsecret", "****"), Log());
                    Assert.Contains("Error copying files using: \"\\\\tmp\\planold-" + Id + "\\Gone\"", Log());
                    Assert.DoesNotContain("newsecret", Log());
                    // One completion message is shown per folder in each of the two modes, the
                    // failed Gone folder included: 2 × 2 = 4.
                    Assert.Equal(4, Ui.Messages.Count(m => m == "File copy complete."));
                });
            }
            finally
            {
                BeyondCompareHelper.ApplicationPath = bc;
                Directory.Delete(Old, true);
                Directory.Delete(New, true);
            }
        }

        [Fact]
        public void CustomCopyListsItsArgumentsAndCanBeCancelled()
        {
            // Only the target Music folder is created, and the dialog is cancelled, so nothing is
            // copied.
            Directory.CreateDirectory(New + "/Music");
            try
            {
                Ui.Run(form =>
                {
                    string args = null;
                    // radioButton3 selects the custom copy, whose confirm row lists its quoted
                    // arguments.
                    Ui.Get<RadioButton>(form, "radioButton3").Checked = true;
                    Plan(form, "Music");
                    Ui.Answer<CopyConfirm>(d => { args = d.listView1.Items[0].SubItems[1].Text; d.DialogResult = DialogResult.Cancel; });
                    Ui.Click(form, "go_Click");
                    // The arguments come in this order: source folder, old user and password, this
                    // machine's host name, and the target folder's full path from DirectoryInfo.
                    // Then follow the new user and password, the target server name and the
                    // default disk letter D:.
                    Assert.Equal("\"\\\\tmp\\planold-" + Id + "\\Music\" \"olduser\" \"oldsecret\" \"" + System.Net.Dns.GetHostName() + "\" \""
                        + new DirectoryInfo(@"\\tmp\plannew-" + Id + @"\Music").FullName + "\" \"admin\" \"newsecret\" \"tmp\\plannew-" + Id + "\" \"D:\"", args);
                    // Cancelling leaves exactly one message, with no completion message.
                    Assert.Equal(new[] { "Copy operations cancelled by user." }, Ui.Messages);
                });
            }
            finally
            {
                Directory.Delete(New, true);
            }
        }

        [Fact]
        public void AFolderNoCredentialCanSeeIsReported()
        {
            Ui.Run(form =>
            {
                Ui.Get<RadioButton>(form, "radioButton2").Checked = true;
                // Nowhere exists on neither server, so the checks for both the target and the
                // source folder fail.
                Plan(form, "Nowhere");
                Ui.Click(form, "go_Click");
                ListView list = Ui.Get<ListView>(form, "listView2");
                // The row is selected with the list focused and events pumped, so the open item
                // acts on this row.
                list.Focus();
                list.Items[0].Selected = true;
                Application.DoEvents();
                Ui.Click(form, "openToolStripMenuItem_Click");
                string missing = "Target path not found using existing credentials: ";
                // The first message names the target folder, and the second names the source
                // folder with its trailing separator kept.
                Assert.Equal(missing + new DirectoryInfo(@"\\tmp\plannew-" + Id + @"\Nowhere").FullName, Ui.Messages[0]);
                Assert.Equal(missing + new DirectoryInfo(@"\\tmp\planold-" + Id + @"\Nowhere\").FullName, Ui.Messages[1]);
            });
        }

        [Fact]
        public void OpenAndTheVendorLinkHandTheFolderAndTheSiteToTheDesktop()
        {
            Directory.CreateDirectory(Old + "/Music");
            string path = Environment.GetEnvironmentVariable("PATH"), bin = Ui.TempDir(), opened = bin + "/opened";
            // The script appends its first argument to the opened file, so the test can see what
            // the form handed to the desktop.
            File.WriteAllText(bin + "/xdg-open", "#!/bin/sh\nprintf '%s\\n' \"$1\" >> " + opened + "\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + bin + "/xdg-open") { UseShellExecute = false }).WaitForExit();
            // bin comes first in PATH, so this script is found before any installed opener; the
            // tools folder follows it. PATH is put back in finally.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Tools() + ":" + path);
            try
            {
                Ui.Run(form =>
                {
                    ListView list = Ui.Get<ListView>(form, "listView1");
                    list.Items.Add(new ListViewItem(@"\\tmp\planold-" + Id + @"\Music") { Tag = 0.0 }).Selected = true;
                    list.Focus();
                    Application.DoEvents();
                    // The open hand-off is recorded rather than allowed to fail the test, because
                    // its outcome depends on the runtime, as the check below allows.
                    Exception handoff = Record.Exception(() => Ui.Click(form, "openToolStripMenuItem_Click"));
                    Ui.Click(form, "pictureBox1_Click");
                    Assert.Empty(Ui.Messages);
                    // The script runs in its own process, so the test polls up to 100 times at 50
                    // ms, about five seconds, for the site address to arrive.
                    for (int i = 0; i < 100 && !(File.Exists(opened) && File.ReadAllText(opened).Contains("vendor")); i++) Thread.Sleep(50);
                    Assert.Contains("http://www.vendor-site.example\n", File.ReadAllText(opened));
                    // This Mono finds xdg-open but never starts it: shell-executing a folder throws Win32Exception.
                    if (!(handoff is Win32Exception))
                    {
                        Assert.Null(handoff);
                        Assert.Contains("planold-" + Id, File.ReadAllText(opened));
                    }
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(Old, true);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void TheMapAndDisconnectItemsShowTheNetworkDriveDialogs()
        {
            Ui.Run(form =>
            {
                Ui.Click(form, "mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem_Click");
                Ui.Click(form, "mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem_Click");
                Ui.Click(form, "unmapdrive_Click");
                // Each of the three menu items produces exactly one message, in the order clicked.
                Assert.Equal(3, Ui.Messages.Count);
                Assert.Contains("Map Network Drive dialog", Ui.Messages[0]);
                Assert.Contains("Map Network Drive dialog", Ui.Messages[1]);
                Assert.Contains("Disconnect Network Drive dialog", Ui.Messages[2]);
            });
        }

        [Fact]
        public void TheChosenCopyProgramLocationsAreKeptInTheSettings()
        {
            string bc = BeyondCompareHelper.ApplicationPath;
            // The same program file answers both location pickers.
            string program = Path.Combine(Tools(), "RichCopy.exe");
            try
            {
                Ui.Run(form =>
                {
                    Ui.Set(form, "ProVersion", true);
                    foreach (string item in new[] { "setRichCopyLocation_Click", "setBeyondCompareLocationToolStripMenuItem_Click" })
                    {
                        // The file answer is queued again before each click, since each click
                        // opens its own file dialog.
                        Ui.AnswerFile(program);
                        Ui.Click(form, item);
                    }
                });
                // Read after the run has ended, both chosen locations are in the saved settings.
                Assert.Equal(program, new Settings1().RichCopyLocation);
                Assert.Equal(program, new Settings1().BeyondCompareLocation);
            }
            finally
            {
                BeyondCompareHelper.ApplicationPath = bc;
            }
        }
    }
}
