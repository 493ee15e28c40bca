/*
 * Handles the migration form's commands: cancelling its two background workers, discovering
 * network computers, loading, resetting and saving the plan, mapping drives, setting tool
 * locations, marking folders done and running the copy jobs. go_Click does the main work. For each
 * checked source folder in each visible target list view it finds a reachable destination, picks
 * the credentials that can see it, and fills a command template. It then shows the commands in a
 * CopyConfirm dialog and runs the accepted ones one by one under impersonation. backgroundWorker1
 * and backgroundWorker2 each pair with a StopIT flag and a worktask/workresults field pair.
 * secureUser and securePW hold the last credentials found to reach a path, and config is saved
 * after persistent changes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using aejw.Network;
using System.Threading;
using System.Diagnostics;
using System.Management;
using System.Drawing;
using RemoteSysInformation;
using PlanForm;
using SecureAccess;

namespace PlanForm
{
    public partial class whsmigrate : Form
    {
        /// <summary>
        /// Cancels the first worker and hides its stop button. The worker is touched only while it
        /// is busy and not already cancelling, so a second click does nothing to it. StopIT is set
        /// either way, for code that polls it.
        /// </summary>
        private void stop_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1 != null)
            {
                if (!backgroundWorker1.CancellationPending && backgroundWorker1.IsBusy)
                {
                    // Progress is pushed to 100 before the cancel request so the progress display
                    // shows the end at once rather than waiting for the worker to notice the
                    // cancel.
                    backgroundWorker1.ReportProgress(100);
                    backgroundWorker1.CancelAsync();
                }
            }
            stop.Visible = false;
            StopIT = true;
        }

        /// <summary>
        /// Cancels the second worker, which runs discovery for the target group. StopIT2 is also
        /// the flag that go_Click checks before starting each copy job, so this stops any jobs that
        /// are still queued.
        /// </summary>
        private void stop2_Click(object sender, EventArgs e)
        {
            if (backgroundWorker2 != null)
            {
                if (!backgroundWorker2.CancellationPending)
                {
                    if (backgroundWorker2.IsBusy)
                    {
                        // The order is the reverse of stop_Click: the cancel is requested first,
                        // then progress is pushed to 100.
                        backgroundWorker2.CancelAsync();
                        backgroundWorker2.ReportProgress(100);
                    }
                }
            }
            stop2.Visible = false;
            StopIT2 = true;
        }

        /// <summary>
        /// Masks passwords before text reaches the log. Each non-empty value among whsPW, adminpw
        /// and altPW is replaced everywhere with four asterisks. For example, with whsPW "abc", the
        /// text "copy /p:abc" becomes "copy /p:****". Null or empty text is returned unchanged, and
        /// empty secrets are skipped so that Replace never gets an empty search value.
        /// </summary>
        private String hideSecrets(String text)
        {
            if (String.IsNullOrEmpty(text))
                return text;
            // Secrets are replaced in this fixed order, so a secret that contains another is
            // matched only if it comes first.
            foreach (String secret in new String[] { this.whsPW.Text, this.adminpw.Text, altPW })
                if (!String.IsNullOrEmpty(secret))
                    text = text.Replace(secret, "****");
            return text;
        }

        /// <summary>
        /// Builds, confirms and runs the copy jobs. Each visible ListView other than listview1
        /// stands for one target disk, and its Tag holds a SysInfo.LogicalDrive. The checked items
        /// give the source paths. One CopyConfirm dialog is shown per target list view, and its
        /// accepted rows are run in order on the UI thread, each waiting for its process to exit.
        /// </summary>
        private void go_Click(object sender, EventArgs e)
        {
            // Refuses to start while discovery or other work on the second worker is still
            // running.
            if ((backgroundWorker2 != null) && (backgroundWorker2.IsBusy))
            {
                errorlog.errorMsg("Still working on prior task.",LogMode.Both);
                return;
            }
            Int32 count = 0;
            infotext2.Text = "";
            // Local system information is read here so the branch below can compare this machine's
            // OS name.
            RemoteSysInformation.SysInfo info = new SysInfo();
            info.Get(System.Net.Dns.GetHostName());
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == typeof(ListView))
                    if (c.Name.ToLower() != "listview1")
                        if (c.Visible == true)
                        {

                            // count numbers the visible target list views. It is raised before the
                            // Tag check, so the message for a view with no drive information gives
                            // that view's position.
                            count++;
                            if (c.Tag != null)
                                if (((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).name != null)
                                {

                                    // One dialog collects the commands for every checked item of
                                    // this list view. data is shared by all of its items: slot 0
                                    // holds the task, 1 the command, 2 the credentials and 3 the
                                    // mode.
                                    CopyConfirm CCF = new CopyConfirm();
                                    CCF.listView1.View = View.Details;
                                    object[] data = new Object[4];

                                    foreach (ListViewItem li in ((ListView)c).Items)
                                    {
                                        if (li.Checked == true)
                                        {

                                            ListViewItem newli = new ListViewItem(new string[2] { "", "" });
                                            String command = "";

                                            String tovolume = "";
                                            DirectoryInfo dest = null;

                                            // Chooses the destination root. In the target
                                            // scenario, or when this machine is the whs2011 server
                                            // with a matching OS name, the root is the drive's
                                            // ServerFolders, and the folder name of the source is
                                            // added. A network drive is used directly. Otherwise
                                            // the root is the whs2011 share root, \\ plus the
                                            // server name.
                                            if (setTargetScenario.Checked)
                                            {
                                                tovolume = ((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).name + "\\ServerFolders";
                                                dest = new DirectoryInfo(tovolume + "\\" + Path.GetFileName(li.SubItems[0].Text));

                                            }
                                            else
                                                if (((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).drivetype == SysInfo.DriveTypes.Network_Drive)
                                                {
                                                    tovolume = ((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).name;
                                                    dest = new DirectoryInfo(tovolume + "\\");
                                                }
                                                else
                                                    if (System.Net.Dns.GetHostName().ToLower() == this.whs2011.Text.ToLower() &
                                                    info.OSName.Replace(" ", "").ToLower().Contains("microsoftwindowshomeserver2011"))
                                                    {
                                                        tovolume = ((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).name + "\\ServerFolders";
                                                        dest = new DirectoryInfo(tovolume + "\\" + Path.GetFileName(li.SubItems[0].Text));
                                                    }
                                                    else
                                                    {
                                                        tovolume = "\\\\" + this.whs2011.Text;
                                                        dest = new DirectoryInfo(tovolume + "\\" + Path.GetFileName(li.SubItems[0].Text));
                                                    }
                                            // Probes the destination under three sets of
                                            // credentials, nested in order: whs2011userID and
                                            // adminpw, then whsuserID and whsPW, then altUser and
                                            // altPW. The first set under which the path exists
                                            // becomes secureUser and securePW. These are fields,
                                            // so later items overwrite them, and the run loop
                                            // below uses the values set last.
                                            using (Impersonator imp1 = new Impersonator(this.whs2011userID.Text, "", this.adminpw.Text))
                                            {
                                                if (!dest.Exists)
                                                {
                                                    using (Impersonator imp2 = new Impersonator(this.whsuserID.Text, "", this.whsPW.Text))
                                                    {
                                                        if (!Directory.Exists(dest.FullName))
                                                        {
                                                            using (Impersonator imp3 = new Impersonator(altUser, "", altPW))
                                                            {
                                                                if (!Directory.Exists(dest.FullName))
                                                                {
                                                                    errorlog.errorMsg("Target path not found using existing credentials: " + dest.FullName, LogMode.Both);
                                                                    // This break leaves the loop over this view's items.
                                                                    // Later checked items get no command, but commands
                                                                    // already added are still shown for confirmation.
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    secureUser = altUser;
                                                                    securePW = altPW;
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            secureUser = this.whsuserID.Text;
                                                            securePW = this.whsPW.Text;

                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    secureUser = this.whs2011userID.Text;
                                                    securePW = this.adminpw.Text;
                                                }
                                            }

                                            ArrayList files = new ArrayList();
                                            // Resets the second progress bar to a 0–100 range
                                            // before the job runs.
                                            this.progressBar2.Value = 0;
                                            this.progressBar2.Minimum = 0;
                                            this.progressBar2.Maximum = 100;

                                            // The four account fields travel with each job in
                                            // data[2]. The order is whs2011 user, admin password,
                                            // whsuserID and whsPW.
                                            String[] args = { this.whs2011userID.Text, this.adminpw.Text, this.whsuserID.Text, this.whsPW.Text };
                                            data[0] = whsmigrate.Tasks.copyscript;
                                            data[2] = args;
                                            // The mode comes from the radio buttons, which don't
                                            // change during this loop, so every item in one click
                                            // gets the same data[3]. RichCopy and BeyondCompare
                                            // modes use the copyscript text as a template. Custom
                                            // mode builds a quoted list of eight arguments for
                                            // CustomCopy.bat. Any other choice produces an empty
                                            // command.
                                            if (this.radioButton2.Checked == true)
                                            {
                                                data[3] = whsmigrate.ModeOption.RichCopy;
                                                command = this.copyscript.Text;
                                                newli.SubItems[0].Text = "RichCopy";

                                            }
                                            else
                                                if (this.radioButton3.Checked == true)
                                                {
                                                    data[3] = whsmigrate.ModeOption.Custom;
                                                    // The Custom arguments are, in order: the source
                                                    // path, whsuserID, whsPW, this host, the
                                                    // destination, whs2011userID, adminpw, whs2011 and
                                                    // the target drive name. Each is wrapped in double
                                                    // quotes so that values with spaces stay single
                                                    // arguments.
                                                    command = "\"" + li.SubItems[0].Text + "\"";

                                                    command += " \"" + this.whsuserID.Text + "\"";
                                                    command += " \"" + this.whsPW.Text + "\"";
                                                    command += " \"" + System.Net.Dns.GetHostName() + "\"";
                                                    command += " \"" + dest.FullName + "\"";
                                                    command += " \"" + this.whs2011userID.Text + "\"";
                                                    command += " \"" + this.adminpw.Text + "\"";
                                                    command += " \"" + this.whs2011.Text + "\"";
                                                    command += " \"" + ((RemoteSysInformation.SysInfo.LogicalDrive)li.ListView.Tag).name + "\"";
                                                    newli.SubItems[0].Text = "Custom";

                                                }
                                                else
                                                    if (this.radioButton4.Checked == true)
                                                    {
                                                        data[3] = whsmigrate.ModeOption.BeyondCompare;
                                                        command = this.copyscript.Text;
                                                        newli.SubItems[0].Text = "Beyond Compare";
                                                    }

                                                    else
                                                    {
                                                        data[3] = whsmigrate.ModeOption.Plan;
                                                        command = "";
                                                        newli.SubItems[0].Text = "Plan Only - Shoudn't be here!";
                                                        newli.SubItems[1].Text = command;
                                                    }
                                            // Fills the template. For example, with the template
                                            // "%frompath% %topath%\%tofolder%", source
                                            // "\\OLD\Photos" and tovolume "\\NEW", the command is
                                            // "\\OLD\Photos \\NEW\Photos". For a network drive,
                                            // "%tofolder%" and the backslash after it are removed
                                            // instead of replaced.
                                            command = command.Replace("%frompath%", li.SubItems[0].Text);
                                            command = command.Replace("%topath%", tovolume);
                                            if (((RemoteSysInformation.SysInfo.LogicalDrive)c.Tag).drivetype == SysInfo.DriveTypes.Network_Drive)
                                            {
                                                command = command.Replace("%tofolder%\\", "");
                                            }
                                            else
                                            {
                                                command = command.Replace("%tofolder%", Path.GetFileName(li.SubItems[0].Text));
                                            }

                                            // The dialog row shows the mode in column 0 and the
                                            // command in column 1, and starts checked so it runs
                                            // unless the user unchecks it.
                                            newli.SubItems[1].Text = command;
                                            newli.Checked = true;
                                            CCF.listView1.Items.Add(newli);

                                        }

                                    }
                                    // Jobs run only if at least one command was built and the
                                    // dialog was not cancelled. Columns are sized to their content
                                    // first so long commands are readable.
                                    bool runJobs = false;
                                    if (CCF.listView1.Items.Count > 0)
                                    {
                                        runJobs = true;
                                        CCF.listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                                        if (DialogResult.Cancel == CCF.ShowDialog())
                                        {
                                            errorlog.errorMsg("Copy operations cancelled by user.", LogMode.Message);
                                            runJobs = false;
                                        }

                                    }
                                    // Runs each checked row of the dialog in order. StopIT2 is
                                    // checked before each row, so a stop request skips the rows
                                    // not yet started. A job that has already started still runs
                                    // to its end.
                                    if (runJobs)
                                        foreach (ListViewItem li in CCF.listView1.Items)
                                        {
                                            if (li.Checked == true)
                                                if (StopIT2 == false)
                                                {
                                                    try
                                                    {
                                                        // The command is read back from the dialog row, not
                                                        // from the earlier loop, so the run uses whatever
                                                        // that row holds when the dialog closes.
                                                        data[1] = li.SubItems[1].Text;

                                                        // The command is logged through hideSecrets because
                                                        // Custom commands contain passwords in plain text.
                                                        errorlog.errorMsgw("Beginning file copy: " + li.SubItems[0].Text + " " + hideSecrets(li.SubItems[1].Text), LogMode.LogEntry, backgroundWorker2);
                                                        // worktask2 and workresults2 are set as for a worker
                                                        // task, although the job itself runs here on the UI
                                                        // thread. workresults2 is then overwritten with this
                                                        // job's outcome.
                                                        this.worktask2 = (Int32)whsmigrate.Tasks.copyscript;
                                                        this.workresults2 = true;

                                                        // The job runs as the credentials chosen by the
                                                        // probe above.
                                                        using (Impersonator imp1 = new Impersonator(secureUser, "", securePW))
                                                        {
                                                            switch ((Int32)data[3])
                                                            {
                                                                case (Int32)whsmigrate.ModeOption.Plan:
                                                                    break;
                                                                case (Int32)whsmigrate.ModeOption.RichCopy:
                                                                    // Runs the executable at RichCopyLocation with the
                                                                    // command as its arguments and blocks until it
                                                                    // exits.
                                                                    using (Process p = new Process())
                                                                    {
                                                                        ProcessStartInfo psi1 = new ProcessStartInfo();
                                                                        psi1.UseShellExecute = false;
                                                                        psi1.WindowStyle = ProcessWindowStyle.Maximized;
                                                                        psi1.FileName = RichCopyLocation;
                                                                        psi1.Arguments = (String)data[1];
                                                                        psi1.RedirectStandardInput = true;
                                                                        psi1.RedirectStandardOutput = true;

                                                                        p.StartInfo = psi1;
                                                                        p.Start();
                                                                        p.WaitForExit();
                                                                        // The absolute exit code decides the result. Zero
                                                                        // counts as success. Two specific codes also count
                                                                        // as success but log a cancellation, so for example
                                                                        // -1073741819 is handled the same as 1073741819. Any
                                                                        // other code sets workresults2 to false.
                                                                        switch (Math.Abs(p.ExitCode))
                                                                        {
                                                                            case 0:
                                                                                workresults2 = true;
                                                                                break;
                                                                            case 1073741819:
                                                                                workresults2 = true;
                                                                                errorlog.errorMsg("Cancelled by user.", LogMode.Both);
                                                                                break;
                                                                            case 1073741510:
                                                                                workresults2 = true;
                                                                                errorlog.errorMsg("Cancelled by user.", LogMode.Both);
                                                                                break;
                                                                            default:
                                                                                workresults2 = p.ExitCode == 0;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;
                                                                case (Int32)whsmigrate.ModeOption.Custom:
                                                                    using (Process p = new Process())
                                                                    {
                                                                        ProcessStartInfo psi1 = new ProcessStartInfo();
                                                                        psi1.UseShellExecute = false;
                                                                        psi1.WindowStyle = ProcessWindowStyle.Normal;
                                                                        // The batch file is looked for next to the
                                                                        // executable. The quoted argument list from Custom
                                                                        // mode is passed to it as is.
                                                                        psi1.FileName = Path.GetDirectoryName(Application.ExecutablePath) + @"\CustomCopy.bat";
                                                                        psi1.Arguments = (String)data[1];

                                                                        psi1.Verb = "call";

                                                                        p.StartInfo = psi1;
                                                                        p.Start();
                                                                        p.WaitForExit();
                                                                        // Uses the same exit-code rules as the RichCopy
                                                                        // branch.
                                                                        switch (Math.Abs(p.ExitCode))
                                                                        {
                                                                            case 0:
                                                                                workresults2 = true;
                                                                                break;
                                                                            case 1073741819:
                                                                                workresults2 = true;
                                                                                errorlog.errorMsg("Cancelled by user.", LogMode.Both);
                                                                                break;
                                                                            case 1073741510:
                                                                                workresults2 = true;
                                                                                errorlog.errorMsg("Cancelled by user.", LogMode.Both);
                                                                                break;
                                                                            default:
                                                                                workresults2 = p.ExitCode == 0;
                                                                                break;
                                                                        }
                                                                    }
                                                                    break;



                                                                case (Int32)whsmigrate.ModeOption.BeyondCompare:
                                                                    // In this mode the copy goes through
                                                                    // BeyondCompareHelper, and its return value becomes
                                                                    // the job's result.
                                                                    workresults2 = BeyondCompareHelper.CopyFiles((String)data[1]);
                                                                    break;
                                                            }
                                                        }
                                                        // workresults2 is an object field and is cast here.
                                                        // "File copy complete." is logged for both outcomes,
                                                        // so the log marks the end of every job, and a
                                                        // failure adds an error line with the command
                                                        // masked.
                                                        if ((Boolean)workresults2)
                                                        {
                                                            errorlog.errorMsgw("File copy complete.", LogMode.Both, backgroundWorker2);
                                                        }
                                                        else
                                                        {
                                                            errorlog.errorMsg("Error copying files using: " + hideSecrets((String)data[1]), LogMode.Both);
                                                            errorlog.errorMsgw("File copy complete.", LogMode.Both, backgroundWorker2);
                                                        }

                                                    }
                                                    catch (Exception E)
                                                    {
                                                        // An exception is logged for this job only, and the
                                                        // loop goes on to the next checked row.
                                                        errorlog.errorMsg(E.Message + " " + hideSecrets((String)data[1]), LogMode.LogEntry);
                                                        errorlog.errorMsg("Error processing Copy).", LogMode.Message);
                                                    }
                                                }
                                        }
                                }
                                else
                                {
                                    // Reached when a visible target view's Tag holds a drive whose
                                    // name is null. The message gives that view's position.
                                    infotext2.Text = "No drive information defined for target server disk :" + count.ToString();

                                }
                        }
                }
            // Clears StopIT2 after all views are processed, so a stop request affects only this
            // run.
            stop2.Visible = false;
            StopIT2 = false;
        }

        /// <summary>
        /// Casts the sender to a Process and keeps no result.
        /// </summary>
        private void p_Exited(object sender, EventArgs e)
        {
            Process p = (Process)sender;

        }

        /// <summary>
        /// Loads a plan chosen by the user. SizeChanged is unhooked during the load and called once
        /// afterward, so the layout is updated a single time after all controls have changed.
        /// </summary>
        private void loadPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SizeChanged -= new EventHandler(whsmigrate_SizeChanged);
            openFileDialog1.DefaultExt = ".xml";
            // A FileName equal to the dialog's designer name is cleared so it doesn't appear as a
            // suggested file.
            if (openFileDialog1.FileName == "openFileDialog1") openFileDialog1.FileName = "";
            openFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                String xml = "";
                try
                {
                    // Plan files are read as UTF-16 text (Encoding.Unicode). Read or parse errors
                    // go to the log with the file name, and the user sees a short message.
                    xml = File.ReadAllText(openFileDialog1.FileName, Encoding.Unicode);
                    loadMigrationPlan(xml);
                }
                catch (Exception E)
                {
                    errorlog.errorMsg(E.Message + " " + openFileDialog1.FileName, LogMode.LogEntry);
                    errorlog.errorMsg("Error loading PLan file. (See log).", LogMode.Message);
                }

            }
            this.SizeChanged += new EventHandler(whsmigrate_SizeChanged);
            whsmigrate_SizeChanged(sender, e);
        }


        /// <summary>
        /// Discovers network computers on the first worker and fills both server combo boxes. The
        /// handler starts the worker and then pumps messages with Application.DoEvents until it
        /// finishes, so the UI stays responsive while this method waits for the list.
        /// </summary>
        private void sourcegroup_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (backgroundWorker1 != null)
                if (backgroundWorker1.IsBusy)
                {
                    errorlog.errorMsg("Still working on prior task.", LogMode.Message);
                    return;
                }
            infotext1.Text = "Seaarching for network computers ...";
            this.stop.Visible = true;
            this.StopIT = false;
            String[] args = { this.whs2011userID.Text, this.adminpw.Text, this.whsuserID.Text, this.whsPW.Text };
            // The worker receives the task, an empty command, the four account fields and no mode,
            // in the same slot layout as go_Click's data.
            Object[] data = new Object[4] { whsmigrate.Tasks.network, "", args, null };
            this.worktask1 = (Int32)whsmigrate.Tasks.network;
            // workresults1 is cleared before the run, so a null value after the wait leaves the
            // combo boxes as they were.
            this.workresults1 = null;
            backgroundWorker1.RunWorkerAsync(data);

            ArrayList serverlist;

            while (backgroundWorker1.IsBusy)
            {
                Application.DoEvents();
            }
            if (this.workresults1 != null)
            {

                // Key and selection handlers are removed while the lists are cleared and refilled,
                // so clearing the text and adding items doesn't start their actions. They are
                // added back at the end of this block.
                this.whs2011.KeyPress -= new KeyPressEventHandler(whs2011_KeyPress);
                this.whsv1.KeyPress -= new KeyPressEventHandler(whsv1_KeyPress);
                this.whsv1.SelectedIndexChanged -= new EventHandler(whsv1_SelectedIndexChanged);
                this.whs2011.SelectedIndexChanged -= new EventHandler(whs2011_SelectedIndexChanged);

                String selectedv1 = this.whsv1.Text;
                String selected2011 = this.whs2011.Text;

                this.whs2011.Items.Clear();
                this.whs2011.Text = "";
                this.whsv1.Items.Clear();
                this.whsv1.Text = "";

                // workresults1 is cast to an ArrayList of strings. Every name goes into both combo
                // boxes.
                serverlist = (ArrayList)this.workresults1;
                foreach (String name in serverlist)
                {
                    whsv1.Items.Add(name);
                    whs2011.Items.Add(name);

                }

                // The earlier text is restored if FindString finds it. FindString matches a
                // case-insensitive prefix, so "SRV" is kept when the list holds "SRV2".
                if (whsv1.FindString(selectedv1) >= 0)
                    whsv1.Text = selectedv1;

                if (whs2011.FindString(selected2011) >= 0)
                    whs2011.Text = selected2011;

                this.whs2011.KeyPress += new KeyPressEventHandler(whs2011_KeyPress);
                this.whsv1.KeyPress += new KeyPressEventHandler(whsv1_KeyPress);
                this.whsv1.SelectedIndexChanged += new EventHandler(whsv1_SelectedIndexChanged);
                this.whs2011.SelectedIndexChanged += new EventHandler(whs2011_SelectedIndexChanged);
            }
            infotext1.Text = "Complete ...";
            this.stop.Visible = false;
            this.StopIT = false;
        }

        /// <summary>
        /// Works the same as sourcegroup_MouseDoubleClick but runs on the second worker, using
        /// stop2, StopIT2, infotext2 and workresults2. It fills the same two combo boxes.
        /// </summary>
        private void targetgroup_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (backgroundWorker2 != null)
                if (backgroundWorker2.IsBusy)
                {
                    errorlog.errorMsg("Still working on prior task.", LogMode.Message);
                    return;
                }
            infotext2.Text = "Seaarching for network computers ...";
            this.stop2.Visible = true;
            this.StopIT2 = false;
            String[] args = { this.whs2011userID.Text, this.adminpw.Text, this.whsuserID.Text, this.whsPW.Text };
            Object[] data = new Object[4] { whsmigrate.Tasks.network, "", args, null };
            this.worktask2 = (Int32)whsmigrate.Tasks.network;
            // Cleared first, so a null value after the wait leaves both lists untouched.
            this.workresults2 = null;
            backgroundWorker2.RunWorkerAsync(data);

            ArrayList serverlist;

            // Busy-waits with Application.DoEvents, so stop2 can still be clicked to cancel
            // discovery.
            while (backgroundWorker2.IsBusy)
            {
                Application.DoEvents();
            }
            if (this.workresults2 != null)
            {

                this.whs2011.KeyPress -= new KeyPressEventHandler(whs2011_KeyPress);
                this.whsv1.KeyPress -= new KeyPressEventHandler(whsv1_KeyPress);
                this.whsv1.SelectedIndexChanged -= new EventHandler(whsv1_SelectedIndexChanged);
                this.whs2011.SelectedIndexChanged -= new EventHandler(whs2011_SelectedIndexChanged);

                String selectedv1 = this.whsv1.Text;
                String selected2011 = this.whs2011.Text;

                this.whs2011.Items.Clear();
                this.whs2011.Text = "";
                this.whsv1.Items.Clear();
                this.whsv1.Text = "";

                serverlist = (ArrayList)this.workresults2;
                foreach (String name in serverlist)
                {
                    whs2011.Items.Add(name);
                    whsv1.Items.Add(name);

                }

                if (whsv1.FindString(selectedv1) >= 0)
                    whsv1.Text = selectedv1;

                if (whs2011.FindString(selected2011) >= 0)
                    whs2011.Text = selected2011;

                this.whs2011.KeyPress += new KeyPressEventHandler(whs2011_KeyPress);
                this.whsv1.KeyPress += new KeyPressEventHandler(whsv1_KeyPress);
                this.whsv1.SelectedIndexChanged += new EventHandler(whsv1_SelectedIndexChanged);
                this.whs2011.SelectedIndexChanged += new EventHandler(whs2011_SelectedIndexChanged);
            }


            infotext2.Text = "Complete ...";
            this.stop2.Visible = false;
            this.StopIT2 = false;
        }

        /// <summary>
        /// Opens a fixed web address by passing it to explorer.exe.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.FileName = "explorer.exe";
            p.StartInfo.Arguments = "http://www.vendor-site.example";
            p.Start();
        }

        /// <summary>
        /// Edits the alternate credentials in an AlterUser dialog filled with the current values.
        /// Only on OK are they stored and the plan saved into config, so Cancel leaves everything
        /// unchanged.
        /// </summary>
        private void setAlternateCredentials_Click(object sender, EventArgs e)
        {
            AlterUser au = new AlterUser();
            au.altPW.Text = this.altPW;
            au.altUser.Text = this.altUser;
            if (DialogResult.OK == au.ShowDialog())
            {
                altPW = au.altPW.Text;
                altUser = au.altUser.Text;
                String xml;
                saveMigrationPlan(out xml);
                config.xmlplan = xml;
                config.Save();
            }
        }

        /// <summary>
        /// Shows the system connect dialog for a network drive while impersonating the whsuserID
        /// account.
        /// </summary>
        private void mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Impersonator imp1 = new Impersonator(whsuserID.Text, "", whsPW.Text))
            {
                NetworkDrive nd = new NetworkDrive();
                nd.ShowConnectDialog(this);
                nd = null;
            }
        }

        /// <summary>
        /// Picks the BeyondCompare executable. Only when ProVersion is set does the choice show
        /// radioButton4, go to BeyondCompareHelper and get saved in config. Otherwise the selected
        /// file is ignored.
        /// </summary>
        private void setBeyondCompareLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.CheckFileExists = true;
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (DialogResult.OK == ofd.ShowDialog())
            {
                if (ProVersion)
                {
                    radioButton4.Visible = true;
                    BeyondCompareHelper.ApplicationPath = ofd.FileName;
                    config.BeyondCompareLocation = ofd.FileName;
                    config.Save();
                }
            }
        }

        /// <summary>
        /// Works the same as the other drive-mapping item but impersonates the whs2011userID
        /// account with adminpw.
        /// </summary>
        private void mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Impersonator imp1 = new Impersonator(whs2011userID.Text, "", adminpw.Text))
            {
                NetworkDrive nd = new NetworkDrive();
                nd.ShowConnectDialog(this);
                nd = null;
            }
        }

        /// <summary>
        /// Opens the folder of the first selected item in the focused list view. It uses the same
        /// three-step credential probe as go_Click and stores the result in secureUser and
        /// securePW.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListView thisview = new ListView();
            foreach (Control c in this.Controls)
                if (c.GetType() == typeof(ListView))
                {
                    if (c.Focused)
                    {
                        thisview = (ListView)c;
                        break;
                    }
                }

            // A trailing backslash is added so the path is treated as a directory.
            DirectoryInfo path = new DirectoryInfo(thisview.SelectedItems[0].SubItems[0].Text + @"\");
            using (Impersonator imp = new Impersonator(this.whs2011userID.Text, "", this.adminpw.Text))
            {
                if (!path.Exists)
                {
                    using (Impersonator imp1 = new Impersonator(this.whsuserID.Text, "", this.whsPW.Text))
                    {
                        if (!Directory.Exists(path.FullName))
                        {
                            using (Impersonator imp2 = new Impersonator(altUser, "", altPW))
                            {
                                if (!Directory.Exists(path.FullName))
                                {
                                    errorlog.errorMsg("Target path not found using existing credentials: " + path.FullName, LogMode.Both);
                                    stop2.Visible = false;
                                    StopIT2 = false;
                                    // When no credentials can see the path, stop2 and StopIT2 are
                                    // reset as at the end of go_Click, and nothing is opened.
                                    return;
                                }
                                else
                                {
                                    secureUser = altUser;
                                    securePW = altPW;
                                }

                            }
                        }
                        else
                        {
                            secureUser = this.whsuserID.Text;
                            securePW = this.whsPW.Text;

                        }
                    }

                }
                else
                {
                    secureUser = this.whs2011userID.Text;
                    securePW = this.adminpw.Text;
                }
            }


            // Opens the folder as the probed account. Process.Start uses the shell here, so the
            // "open" verb shows the folder.
            using (Impersonator imp = new Impersonator(secureUser, "", securePW))
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = path.FullName;
                    p.StartInfo.Verb = "open";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    p.Start();

                }
            }

        }



        /// <summary>
        /// Prints the plan by capturing the form from the screen into a JPEG next to the
        /// executable, then opening that file with the shell's "open" verb.
        /// </summary>
        private void printPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu is hidden and the form redrawn, with a 200 ms wait, so the dropdown isn't
            // captured. Because the capture reads the screen, any window covering the form at that
            // moment appears in the image.
            this.fileToolStripMenuItem.HideDropDown();
            this.Refresh();
            Thread.Sleep(200);

            Bitmap imageCapture = new Bitmap(this.Width, this.Height);
            Graphics graphicsOfImageCapture;
            graphicsOfImageCapture = Graphics.FromImage(imageCapture);


            // Copies a rectangle of the form's size from the screen, starting at the form's
            // top-left corner, into the bitmap.
            graphicsOfImageCapture.CopyFromScreen(this.Location.X, this.Location.Y, 0, 0, imageCapture.Size);
            graphicsOfImageCapture.Dispose();
            try
            {
                imageCapture.Save(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "printthis.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                Process p = new Process();
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "printthis.jpg");
                p.StartInfo.Verb = "open";
                
                p.Start();
            }
            catch (Exception E1)
            {
                MessageBox.Show(E1.Message, "Error printing plan.");
            }
            imageCapture.Dispose();
        }




        /// <summary>
        /// Picks the RichCopy executable. Only when ProVersion is set does the choice show
        /// radioButton2, set RichCopyLocation and get saved in config.
        /// </summary>
        private void setRichCopyLocation_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.CheckFileExists = true;
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (DialogResult.OK == ofd.ShowDialog())
            {
                if (ProVersion)
                {
                    radioButton2.Visible = true;
                    RichCopyLocation = ofd.FileName;
                    config.RichCopyLocation = ofd.FileName;
                    config.Save();
                }
            }
        }

        /// <summary>
        /// Reloads the built-in default plan resource, with the same SizeChanged unhook and single
        /// relayout as loading a plan file.
        /// </summary>
        private void resetPlan_Click(object sender, EventArgs e)
        {
            this.SizeChanged -= new EventHandler(whsmigrate_SizeChanged);
            loadMigrationPlan(PlanForm.Properties.Resources.DefaultPlan);
            this.SizeChanged += new EventHandler(whsmigrate_SizeChanged);
            whsmigrate_SizeChanged(sender, e);
        }

        /// <summary>
        /// Shows the system dialog for disconnecting a mapped network drive. No impersonation is
        /// used.
        /// </summary>
        private void unmapdrive_Click(object sender, EventArgs e)
        {
            NetworkDrive nd = new NetworkDrive();
            nd.ShowDisconnectDialog(this);
            nd = null;
        }

        /// <summary>
        /// Marks the first selected item of the focused list view as done, moves its path from the
        /// old server to the new one if it points at the old one, and saves the plan to config. The
        /// method returns after the first focused list view, whether or not anything was selected.
        /// </summary>
        private void markCompleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls)
                if (c.GetType() == typeof(ListView))
                {
                    if (c.Focused)
                    {
                        ListView target = (ListView)c;
                        if (target.SelectedItems.Count > 0)
                        {
                            Int32 index = target.SelectedIndices[0];
                            // The check icons replace the images at the item's ImageIndex in both
                            // image lists. Any other item that uses the same index shows the check
                            // too.
                            target.LargeImageList.Images[target.Items[index].ImageIndex] = PlanForm.Properties.Resources.check32;
                            target.SmallImageList.Images[target.Items[index].ImageIndex] = PlanForm.Properties.Resources.check16;

                            // The done state is kept as true in the first subitem's Tag.
                            target.Items[index].SubItems[0].Tag = true;
                            // Rewrites a source path on the old server (\\ plus its whole name plus
                            // \) to the new server, ignoring case. For example, with whsv1 "OLDSRV"
                            // and whs2011 "NEWSRV", "\\oldsrv\Photos" becomes "\\NEWSRV\Photos".
                            if (target.Items[index].SubItems[0].Text.ToLower().IndexOf(@"\\" + whsv1.Text.ToLower() + @"\") == 0)
                            {
                                target.Items[index].SubItems[0].Text = @"\\" + whs2011.Text + target.Items[index].SubItems[0].Text.Substring((@"\\" + whsv1.Text).Length);
                            }

                            // The view is redrawn and the plan saved at once, so the mark and the
                            // new path are stored in config.
                            target.Refresh();
                            String xml;
                            saveMigrationPlan(out xml);
                            config.xmlplan = xml;
                            config.Save();
                        }
                        return;
                    }
                }
        }

    }

}
