/*
 * Runs the form's long jobs on BackgroundWorker threads and holds a few menu handlers. DoWork
 * unpacks an object[] argument, picks a task by its id and calls the folder-size, folder-list,
 * share-lookup, network-scan or copy routine, putting its return value in e.Result;
 * RunWorkerCompleted then copies that value into workresults1, choosing the cast by worktask1. The
 * routines report back only through ReportProgress: a code of 0 or more moves the progress bar and
 * may set the status text, -1 sets the status text, -2 writes a log entry and -3 writes a log
 * entry and a message. Long loops poll CancellationPending and return what they have collected so
 * far.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace PlanForm {
    public partial class whsmigrate : Form {

        /* 1 background worker to handle CPU-intensive jobs (directory size calculations, etc) */
        public ArrayList GetFolders(DirectoryInfo d, BackgroundWorker worker) {
            // Lists only the immediate subdirectories of d, not deeper levels. A missing d gives
            // an empty list, and a listing error is logged and shown as a message, also giving an
            // empty list. The cancel check comes after the listing, so a cancel returns the same
            // list and only adds a status note.
            ArrayList items = new ArrayList();
            DirectoryInfo[] s;
            if (d.Exists) {
                try {
                    // Code -1 changes only the status text and leaves the progress bar where it
                    // is.
                    worker.ReportProgress(-1, "Folder: " + d.Name);
                    s = d.GetDirectories();
                    items.AddRange(s);
                    if (worker.CancellationPending) {
                        worker.ReportProgress(-1, "Task cancelled by user.");
                        return items;
                    }
                } catch (Exception e) {
                    errorlog.errorMsg(e.Message, LogMode.Both);
                }
            }
            return items;
        }

        /// <summary>
        /// Adds up file lengths in two layers: the files directly inside each child folder of d,
        /// and every file anywhere below each grandchild folder. Files lying directly in d are not
        /// added. A listing error is sent to the log as code -2, and the walk goes on with the next
        /// folder.
        /// </summary>
        public double DirSizeNew(DirectoryInfo d, BackgroundWorker worker) {
            double s = 0;
            int div = 0;

            worker.ReportProgress(0, "Folder: " + d.FullName);

            /* directories first */
            string[] d1 = new string[0];
            try { d1 = Directory.GetDirectories(d.FullName, "*.*", SearchOption.TopDirectoryOnly); } catch (Exception e) { worker.ReportProgress(-2, e.Message); };

            foreach (string f in d1) {
                string[] b = new string[0];
                worker.ReportProgress(0, "Folder: " + f);
                /* process files in subdir */
                try {
                    b = Directory.GetFiles(f, "*.*", SearchOption.TopDirectoryOnly);
                    // div is reset for each folder, so the bar restarts per folder; with 4 files
                    // it shows 25, 50, 75 and 100. The division is reached only inside the loop,
                    // where b.Length is at least 1.
                    div = b.Length;
                    /* process files */
                    for (int k = 0; k < b.Length; k++) {
                        FileInfo fi = new FileInfo(b[k]);
                        if (fi.Exists)
                            s += fi.Length;
                        worker.ReportProgress(100 * (1 + k) / div, "File: " + fi.FullName);
                    }
                } catch (Exception e) { worker.ReportProgress(-2, e.Message); };

                /* Directories one level up from files (second order directories) */
                string[] d2 = new string[0];
                try { d2 = Directory.GetDirectories(f, "*.*", SearchOption.TopDirectoryOnly); } catch (Exception e) { worker.ReportProgress(-2, e.Message); };

                foreach (string f2 in d2) {
                    b = new string[0];
                    worker.ReportProgress(0, "Folder: " + f2);
                    try {
                        // AllDirectories takes the whole subtree under the grandchild in one call.
                        // If that call throws, the error is logged and nothing from that
                        // grandchild's subtree is added.
                        b = Directory.GetFiles(f2, "*.*", SearchOption.AllDirectories);
                        div = b.Length;
                        /* process files */
                        for (int k = 0; k < b.Length; k++) {
                            FileInfo fi = new FileInfo(b[k]);
                            if (fi.Exists)
                                s += fi.Length;
                            worker.ReportProgress(100 * (1 + k) / div, "File: " + fi.FullName);
                            // Cancellation is polled only in this inner loop. The sum gathered so
                            // far is returned.
                            if (worker.CancellationPending) {
                                return s;
                            }
                        }
                    } catch (Exception e) { worker.ReportProgress(-2, e.Message); };
                }
            }
            return s;
        }

        /// <summary>
        /// Totals the lengths of the files in d and in every folder below it, as found by
        /// GetByLevel. Any file whose full path contains thumbs.db or desktop.ini, in any letter
        /// case, is left out. The result is a byte count as a double. It is 0 when d does not exist
        /// or GetByLevel throws, and it is a partial sum when the task is cancelled.
        /// </summary>
        public double DirSize(DirectoryInfo d, BackgroundWorker worker) {
            double size = 0;
            int div = 0;
            worker.ReportProgress(0, "Working... " + d.FullName);
            if (d.Exists) {

                FileInfo[] files = new FileInfo[0];
                // If d's own files can't be listed, the error is logged and they count as zero,
                // but the subfolders are still summed.
                try { files = d.GetFiles(); } catch (Exception e) { worker.ReportProgress(-2, e.Message); };

                DirectoryInfo[] folders = null;
                try {
                    folders = GetByLevel(d);
                    // div holds the folder count and serves only as the denominator of the
                    // per-folder percentage below. An empty array leaves that loop unrun, so a div
                    // of 0 is never divided by.
                    div = folders.Length;
                } catch (Exception e) {
                    worker.ReportProgress(-2, e.Message); 
                    return size;
                }

                for (int k = 0; k < files.Length; k++) {
                    FileInfo fi = files[k];
                    // The single & evaluates both tests. The match is a substring test on the
                    // whole path, so a folder whose name contains either text also removes its
                    // files from the total.
                    if (!fi.FullName.ToLower().Contains("thumbs.db") & !fi.FullName.ToLower().Contains("desktop.ini")) {
                        try {
                            if (fi.Exists)
                                size += fi.Length;
                            if (worker.CancellationPending) {
                                worker.ReportProgress(-1, "Task cancelled by user.");
                                return size;
                            }
                        } catch (Exception e) {
                            errorlog.errorMsgw("Cannot access: " + fi.FullName, LogMode.Message, worker);
                            errorlog.errorMsg(e.Message, LogMode.LogEntry);
                        }
                    }
                }
                // Resets the bar to 0. The text is empty rather than null, so the status line is
                // cleared too.
                worker.ReportProgress(0, "");

                for (int j = 0; j < folders.Length; j++) {

                    DirectoryInfo folder = null;
                    try {
                        folder = folders[j];
                    } catch {
                        errorlog.errorMsgw("E02 - Can't access directory: " + folder.FullName, LogMode.LogEntry, worker);
                    }
                    if (folder != null) {

                        files = null;
                        try {
                            files = folder.GetFiles();
                        } catch (Exception e) {
                            errorlog.errorMsgw("Cannot access: " + folder.FullName, LogMode.LogEntry, worker);
                            errorlog.errorMsg(e.Message, LogMode.LogEntry);
                        }

                        if (files != null) {
                            for (int k = 0; k < files.Length; k++) {
                                FileInfo fi = files[k];
                                if (!fi.FullName.ToLower().Contains("thumbs.db") & !fi.FullName.ToLower().Contains("desktop.ini")) {
                                    try {
                                        if (fi.Exists)
                                            size += fi.Length;
                                    } catch (Exception e) {
                                        errorlog.errorMsgw("Cannot access: " + fi.FullName, LogMode.Message, worker);
                                        errorlog.errorMsg(e.Message, LogMode.LogEntry);
                                    }
                                    if (worker.CancellationPending) {
                                        worker.ReportProgress(-1, "Task cancelled by user.");
                                        return size;
                                    }
                                }
                            }
                        }
                        // Integer percentage per folder: with 8 folders, j=0 gives 100*1/8 = 12
                        // and j=7 gives 100. It is also reported for a folder whose files could
                        // not be listed.
                        worker.ReportProgress(100 * (1 + j) / div, "Folder: " + folder.FullName);

                        if (worker.CancellationPending) {
                            worker.ReportProgress(-1, "Task cancelled by user.");
                            return size;
                        }
                    }
                }
            }
            return size;
        }

        /// <summary>
        /// Recursively collects every directory below d: first d's direct children, then each
        /// child's own result in turn. Example: d holds A and B, A holds A1 and A2, and A1 holds X;
        /// the result is [A, B, A1, A2, X]. Access errors are logged as entries and the unreadable
        /// branch is skipped.
        /// </summary>
        private DirectoryInfo[] GetByLevel(DirectoryInfo d) {

            DirectoryInfo[] items = null;

            ArrayList result = new ArrayList();
            ArrayList firstLevel = new ArrayList();
            try {
                result.AddRange(d.GetDirectories("*.*", SearchOption.TopDirectoryOnly));
                // The children are listed a second time into a separate list. The recursion walks
                // this list while result keeps growing.
                firstLevel.AddRange(d.GetDirectories("*.*", SearchOption.TopDirectoryOnly));
                foreach (DirectoryInfo s in firstLevel) {
                    try {
                        result.AddRange(GetByLevel(s));
                    } catch {
                        errorlog.errorMsg("E03 - Can't access directory: " + s.FullName, LogMode.LogEntry);
                    }
                }
            } catch (Exception e) {
                errorlog.errorMsg("E04 - Can't access directory: " + e.Message, LogMode.LogEntry);
            }

            // Copies the list into a typed array. An empty result gives a zero-length array rather
            // than null, so callers can read Length.
            if (result.Count > 0) {
                items = new DirectoryInfo[result.Count];
                result.CopyTo(items, 0);
            } else {
                items = new DirectoryInfo[0];
            }
            return items;
        }
        /** EXPERIMENTAL "CMD" CODE FOR E.G. UNC PATHS; NEVER USE FOR NORMAL SITUATIONS 
         * OR YOU WILL BRING THE COMPUTER TO ITS KNEES! */
        public double DirSizeOld(DirectoryInfo d, BackgroundWorker worker) {
            // Sums the files directly in d through FileInfo. For each subdirectory it then runs
            // "dir /s" in a hidden cmd.exe, sends the listing to a text file and adds the byte
            // figures parsed from the summary. Returns 0 when d does not exist.
            double s = 0;
            if (d.Exists) {
                worker.ReportProgress(0, "Folder: " + d.FullName);
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                int count = 0;

                double res = 0;

                ArrayList items = new ArrayList(d.GetFiles());

                foreach (FileInfo fi in items) {
                    s += fi.Length;
                }

                items = new ArrayList(d.GetDirectories());
                // One GUID is made per call, so every subdirectory's listing is written to the
                // same file path, replacing the previous one before it is read.
                Guid fileid = Guid.NewGuid();
                foreach (Object item in items) {
                    string FullName = "";
                    if (item.GetType() == typeof(DirectoryInfo)) {
                        FullName = ((DirectoryInfo)item).FullName;
                    } else {
                        FullName = ((FileInfo)item).FullName;
                    }
                    // Progress counts subdirectories, and the status text is the path; with 5
                    // subdirectories it shows 20, 40, 60, 80 and 100.
                    worker.ReportProgress(100 * (1 + count) / items.Count, FullName);
                    count++;

                    string tfpath = "c:\\temp\\" + fileid + ".txt";

                    p.StartInfo.FileName = "cmd.exe";
                    if (item.GetType() == typeof(DirectoryInfo)) {
                        p.StartInfo.Arguments = "/c dir \"" + FullName + "\\*.*\" /s > \"" + tfpath + "\"";
                    } else {
                        p.StartInfo.Arguments = "/c dir \"" + FullName + "\" /s > \"" + tfpath + "\"";
                    }
                    p.Start();
                    // Waits at most 60000 ms for cmd.exe; after that the file is read in whatever
                    // state it is in.
                    p.WaitForExit(60000);

                    string[] ress = null;
                    string oc = "";
                    if (File.Exists(tfpath)) {
                        Boolean locked = true;
                        // Retries every 500 ms while the read throws, for example while the file
                        // is still held open. Setting StopIT ends the wait: it is reset to false
                        // and the partial sum is returned.
                        while (locked) {
                            try {
                                locked = false;
                                oc = File.ReadAllText(tfpath);
                            } catch {
                                System.Threading.Thread.Sleep(500);
                                locked = true;
                            }
                            if (StopIT) {
                                StopIT = false;
                                return s;
                            }
                        }
                    }



                    // Finds the summary heading in the lowercased text and skips a fixed number of
                    // characters past it. It then strips dots, commas, "file(s)" and "bytes",
                    // splits the rest into lines, and adds the last space-separated token of each
                    // line that parses as a double. Lines with a single token are ignored.
                    int i = oc.ToLower().IndexOf("total files listed");

                    if (i > 0) {
                        ress = oc.ToLower().Substring(i + 30).Replace(".", "").Replace(",", "").Replace("file(s)", "").Replace("bytes", "").Trim().Split('\r', '\n');

                        foreach (string o in ress) {
                            string[] parts = o.Trim().Split(' ');
                            if (parts.Length > 1) {
                                string last = parts[parts.Length - 1];

                                if (double.TryParse(last, out res)) {
                                    s += res;
                                }
                            }
                        }
                    }
                }
            }
            return s;
        }

        public void GetIPAddressofHost(out string ipAddress) {
            string strHostName = System.Net.Dns.GetHostName();
            ipAddress = "";
            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            System.Net.IPHostEntry nodeIpAddress = System.Net.Dns.GetHostEntry(strHostName);
            // find the local address that shares a gateway's subnet
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                foreach (GatewayIPAddressInformation gateway in adapter.GetIPProperties().GatewayAddresses) {
                    byte[] gwIPAddressByte = gateway.Address.GetAddressBytes();

                    foreach (System.Net.IPAddress hostIPAddress in nodeIpAddress.AddressList) {
                        byte[] hostIPAddressByte = hostIPAddress.GetAddressBytes();
                        //matching subnets
                        if (gwIPAddressByte[0] == hostIPAddressByte[0] & gwIPAddressByte[1] == hostIPAddressByte[1] & gwIPAddressByte[2] == hostIPAddressByte[2]) {
                            ipAddress = hostIPAddress.ToString();
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// credentials holds the 2011 user and password at [0] and [1], and the other user and
        /// password at [2] and [3]. Without whs2011 it returns sorted strings of the form
        /// \\host\share; with whs2011 it returns SysInfo.LogicalDrive objects. An empty or null
        /// host, a missing password or a query error gives an empty list, and an error is also
        /// logged and shown as a message.
        /// </summary>
        public ArrayList GetHostShares(string host, Boolean whs2011, BackgroundWorker worker, string[] credentials) {
            ArrayList foundshares = new ArrayList();

            String password = "";

            // With a null host the second test is false, so null and "" both skip the query and
            // return an empty list.
            if (host != "" & host != null) {
                String query = "select * from win32_share";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    string.Format(@"\\{0}\root\cimv2", host),
                    query);

                // The host is compared case-insensitively with the local machine name. Only on a
                // match does the query run under the current account without explicit credentials;
                // an IP address or a dotted name is treated as remote.
                if (System.Net.Dns.GetHostName().ToLower() != host.ToLower()) { // if remote host then set username/password

                    if (whs2011) {
                        // An empty user name falls back to the logged-on Windows user, but the
                        // password is still taken from the array.
                        if (credentials[0] != "") {
                            searcher.Scope.Options.Username = credentials[0];
                        } else {
                            /* use current user's username */
                            searcher.Scope.Options.Username = SystemInformation.UserName;
                        }
                        searcher.Scope.Options.Password = credentials[1];
                        password = credentials[1];
                    } else {
                        if (credentials[2] != "") {
                            searcher.Scope.Options.Username = credentials[2];
                        } else {
                            /* use current user's username */
                            searcher.Scope.Options.Username = SystemInformation.UserName;
                        }
                        searcher.Scope.Options.Password = credentials[3];
                        password = credentials[3];
                    }
                    // A missing password stops the call before any query runs: a message is shown
                    // and the empty list is returned.
                    if (password == "" | password == null) {
                        errorlog.errorMsg("Password can't be empty for remote access.", LogMode.Message);
                        return foundshares;
                    }
                }

                if (whs2011) {
                    try {
                        ManagementObjectCollection moc = searcher.Get();
                        RemoteSysInformation.SysInfo si = new RemoteSysInformation.SysInfo();
                        // GetSubset gets the host, the resolved user name and the password. Drives
                        // are added only when it returns Success, with progress 100*pcount/total;
                        // 4 drives give 25, 50, 75 and 100. Any other status returns an empty list
                        // without a message.
                        if (RemoteSysInformation.SysInfo.Status.Success == si.GetSubset(host, searcher.Scope.Options.Username, password)) {
                            int pcount = 0;
                            int total = si.LogicalDrives.Length;
                            foreach (RemoteSysInformation.SysInfo.LogicalDrive s in si.LogicalDrives) {
                                foundshares.Add(s);
                                pcount++;
                                worker.ReportProgress(100 * pcount / total);
                            }
                        }
                    } catch (Exception e) {
                        errorlog.errorMsg(e.Message, LogMode.LogEntry);
                        errorlog.errorMsg("Error retrieving shares (see Log).", LogMode.Message);
                    }
                } else {
                    try {
                        ManagementObjectCollection moc = searcher.Get();
                        int pcount = 0;
                        foreach (ManagementObject s in moc) {
                            // Type "0" is the Win32_Share value for disk shares, so printer and
                            // IPC shares are skipped. Any name containing "$" is also dropped,
                            // which removes hidden shares such as C$ or ADMIN$.
                            if (s["type"].ToString() == "0") {
                                if (!s["name"].ToString().Contains("$")) {
                                    foundshares.Add(@"\\" + host + @"\" + s["name"]);
                                }
                            }
                            pcount++;
                            // Progress counts every share returned, including the ones filtered
                            // out above.
                            worker.ReportProgress(100 * pcount / moc.Count);
                        }
                        foundshares.Sort();
                    } catch (Exception e) {
                        errorlog.errorMsg(e.Message, LogMode.LogEntry);
                        errorlog.errorMsg("Error retrieving shares (see Log).", LogMode.Message);
                    }
                }
            }
            return foundshares;
        }

        /// <summary>
        /// Builds a list of candidate host names from the active TCP connections. The list starts
        /// with "" and the local machine name in upper case. It then adds the upper-case
        /// reverse-DNS name of each remote endpoint whose address text starts with "192.", looking
        /// up each address once. Names containing a dot are skipped, so only single-label names
        /// appear. Sorting puts "" first.
        /// </summary>
        public ArrayList GetComputersOnNetwork(BackgroundWorker worker) {
            ArrayList result = new ArrayList();
            ArrayList ips = new ArrayList();

            result.Add("");
            result.Add(System.Net.Dns.GetHostName().ToUpper());

            IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnInfoArray = computerProperties.GetActiveTcpConnections();

            int count = 0;
            foreach (TcpConnectionInformation tcpInfo in tcpConnInfoArray) {
                string ip = tcpInfo.RemoteEndPoint.Address.ToString();
                if (ip.IndexOf("192.") == 0) {
                    if (ips.IndexOf(ip) < 0) {
                        ips.Add(ip);
                        // An address with no reverse name entry adds nothing: "" is listed already.
                        string hostName = "";
                        try {
                            hostName = System.Net.Dns.GetHostEntry(ip).HostName.ToUpper();
                        } catch (System.Net.Sockets.SocketException) {
                        }
                        // A name reached through several addresses is added once. A dotted name
                        // such as "HOST.LAN" is dropped, not shortened.
                        if (result.IndexOf(hostName) < 0) {
                            if (hostName.IndexOf(".") < 0)
                                result.Add(hostName);
                        }
                    }
                }

                // A cancel returns the partial list, sorted the same way as a finished scan.
                if (worker.CancellationPending) {
                    worker.ReportProgress(-1, "Task cancelled by user.");
                    result.Sort();
                    return result;
                }
                count++;
                // count is raised before the formula, so with 4 connections the values are 50, 75,
                // 100 and 125; ProgressChanged caps anything above the bar's maximum. With no
                // connections the loop never runs and nothing is divided.
                worker.ReportProgress(100 * (1 + count) / tcpConnInfoArray.Length);

            }
            result.Sort();
            return result;
        }

        /// <summary>
        /// Only direct children of the form are examined, so a ListView inside a panel is left
        /// alone. The exact type test also skips ListView subclasses. Details view additionally
        /// sizes the columns to fit their headers.
        /// </summary>
        private void textToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (Control c in this.Controls) {
                if (c.GetType() == typeof(ListView)) {
                    ((ListView)c).View = View.Details;
                    ((ListView)c).AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
        }

        private void largeIconsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (Control c in this.Controls) {
                if (c.GetType() == typeof(ListView)) {
                    ((ListView)c).View = View.LargeIcon;
                }
            }
        }

        private void smallIconsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (Control c in this.Controls) {
                if (c.GetType() == typeof(ListView)) {
                    ((ListView)c).View = View.SmallIcon;
                }
            }
        }

        /// <summary>
        /// Logs the exit, serializes the migration plan to XML into config.xmlplan and saves the
        /// configuration, all before the form is closed.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            errorlog.errorMsg("Migration tool exit.", LogMode.LogEntry);
            String xmlmigrationplan;
            saveMigrationPlan(out xmlmigrationplan);
            this.config.xmlplan = xmlmigrationplan;
            this.config.Save();
            this.Close();
        }

        /* background worker routines */
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            // e.Argument is an object[]: [0] is the Tasks id, [1] is the task's input (a
            // DirectoryInfo, a host name or a copy argument string), [2] is the credentials array,
            // and [3] is the ModeOption, read only for copyscript. If the layout differs, a cast
            // throws and the exception reaches RunWorkerCompleted as e.Error.
            BackgroundWorker worker = sender as BackgroundWorker;

            int task = (int)((Object[])e.Argument)[0];
            string[] credentials = (string[])((Object[])e.Argument)[2];

            // Cancel is set only when cancellation was requested before the work began. A later
            // cancel makes the called routine return early, and its partial result is delivered
            // with Cancel still false.
            if (worker.CancellationPending == true) {
                e.Cancel = true;
            } else {
                // One Process and one start info are made per run and disposed at the end. Only
                // the RichCopy and custom-script modes use them.
                using (System.Diagnostics.Process p = new System.Diagnostics.Process()) {
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                    psi.UseShellExecute = false;

                    // The result defaults to true, which is what Plan mode and unmatched task ids
                    // return.
                    e.Result = true;
                    e.Cancel = false;
                    switch (task) {
                        /* DirSize */
                        case (int)Tasks.dirinfo:
                            e.Result = 0;
                            // DirSize runs inside an Impersonator built from the non-2011 user and
                            // password in credentials[2] and [3], with "" as the middle argument.
                            using (global::SecureAccess.Impersonator imp = new global::SecureAccess.Impersonator(credentials[2], "", credentials[3])) {
                                DirectoryInfo folderToSize = (DirectoryInfo)((Object[])e.Argument)[1];
                                e.Result = DirSize(folderToSize, worker);
                            }
                            break;
                        /* GetHostShares whs2008 */
                        case (int)Tasks.shareswhsv1:
                            string host = (string)((Object[])e.Argument)[1];
                            e.Result = GetHostShares(host, false, worker, credentials);
                            break;
                        /* GetHostShares whs2011 */
                        case (int)Tasks.shareswhs2011:
                            string host2 = (string)((Object[])e.Argument)[1];
                            e.Result = GetHostShares(host2, true, worker, credentials);
                            break;
                        /* Folder Info */
                        case (int)Tasks.folders:
                            DirectoryInfo folderToList = (DirectoryInfo)((Object[])e.Argument)[1];
                            e.Result = GetFolders(folderToList, worker);
                            break;
                        /* Migration */
                        /* apply included action (MIGRATE INIT = 1, WHS2008 = 2, WHS2011 = 3, CUSTOM = 4) */
                        case (int)Tasks.copyscript:
                            switch ((int)((Object[])e.Argument)[3]) {
                                case (int)ModeOption.Plan:
                                    break;
                                /* Windows Home Server 2008 */
                                case (int)ModeOption.RichCopy:
                                    psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                                    psi.FileName = this.RichCopyLocation;
                                    psi.Arguments = (string)((Object[])e.Argument)[1];
                                    psi.Arguments = (string)((Object[])e.Argument)[1];
                                    p.StartInfo = psi;
                                    p.Start();
                                    p.WaitForExit();
                                    // Math.Abs makes both signs of the first code match. That case
                                    // is logged as a user cancel and still counted as success. The
                                    // default case is reached only with a nonzero code, so it
                                    // always yields false.
                                    switch (Math.Abs(p.ExitCode)) {
                                        case 1073741819: // exit code -1073741819
                                            e.Result = true;
                                            errorlog.errorMsg("Cancelled by user.", LogMode.Both);
                                            break;
                                        case 0:
                                            e.Result = true;
                                            break;
                                        default:
                                            e.Result = p.ExitCode == 0;
                                            break;
                                    }
                                    break;
                                /* custom copy script */
                                case (int)ModeOption.Custom:
                                    psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                                    // The batch file is expected in the executable's own folder.
                                    // The argument string is passed unchanged, and only exit code
                                    // 0 counts as success.
                                    psi.FileName = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\CustomCopy.bat";
                                    psi.Arguments = (string)((Object[])e.Argument)[1];
                                    psi.Verb = "call";
                                    p.StartInfo = psi;
                                    p.Start();
                                    p.WaitForExit();
                                    e.Result = p.ExitCode == 0;
                                    break;
                                /* Beyond Compare Copy */
                                case (int)ModeOption.BeyondCompare:
                                    // The copy is handed to BeyondCompareHelper with the argument
                                    // string, and its return value becomes the result.
                                    e.Result = BeyondCompareHelper.CopyFiles((string)((Object[])e.Argument)[1]);
                                    break;
                            }
                            break;
                        /* get all computers on network */
                        case (int)Tasks.network:
                            e.Result = GetComputersOnNetwork(worker);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// An error is logged, and a cancel returns early; both leave workresults1 unchanged. The
        /// cast is chosen by worktask1, not by the task id in the DoWork argument, so the two must
        /// agree for the cast to succeed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // First, handle the case where an exception was thrown.
            if (e.Error != null) {
                errorlog.errorMsg(e.Error.Message, LogMode.LogEntry);
            } else if (e.Cancelled) {
                return;
            } else {
                switch (worktask1) {
                    /* DirSize */
                    case (int)Tasks.dirinfo:
                        // Stored uncast: DirSize returns a double, so a boxed double arrives here.
                        workresults1 = e.Result;
                        break;
                    /* GetHostShares whs2008 */
                    case (int)Tasks.shareswhsv1:
                        workresults1 = (ArrayList)e.Result;
                        break;
                    /* GetHostShares whs2011 */
                    case (int)Tasks.shareswhs2011:
                        workresults1 = (ArrayList)e.Result;
                        break;
                    /* Folder Info */
                    case (int)Tasks.folders:
                        workresults1 = (ArrayList)e.Result;
                        break;
                    /* Migration */
                    case (int)Tasks.copyscript:
                        // The copy modes yield a Boolean, so for this cast to succeed the Beyond
                        // Compare helper's result must be a Boolean too.
                        workresults1 = (Boolean)e.Result;
                        break;
                    /* get all computers on network */
                    case (int)Tasks.network:
                        workresults1 = (ArrayList)e.Result;
                        break;
                }
            }

        }

        /// <summary>
        /// Code 0 or more sets the bar, capped at its maximum, so 125 with a maximum of 100 shows
        /// 100; a null UserState leaves the status text as it was. Code -1 sets only the status
        /// text, -2 writes a log entry and -3 writes a log entry and a message. Other negative
        /// codes are ignored.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            if (e.ProgressPercentage >= 0) {
                if (e.ProgressPercentage <= this.progressBar1.Maximum) {
                    this.progressBar1.Value = e.ProgressPercentage;
                } else { 
                    this.progressBar1.Value = this.progressBar1.Maximum;
                }
                if (e.UserState != null)
                    this.infotext1.Text = (string)e.UserState;
            } else if (e.ProgressPercentage == -1) {
                infotext1.Text = (string)e.UserState;
            } else if (e.ProgressPercentage == -2) {
                errorlog.errorMsg((string)e.UserState, LogMode.LogEntry);
            } else if (e.ProgressPercentage == -3) {
                errorlog.errorMsg((string)e.UserState, LogMode.Both);
            }
        }
        /* end background worker routines */

        /*** BACKGROUND JOB 2 *****/

        /* background worker routines */
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e) {
            // Dispatches the same tasks as the first worker, with two differences: DirSize runs
            // under the current account without impersonation, and its result is not preset to 0.
            BackgroundWorker worker = sender as BackgroundWorker;

            int task = (int)((Object[])e.Argument)[0];
            string[] credentials = (string[])((Object[])e.Argument)[2];

            if (worker.CancellationPending == true) {
                e.Cancel = true;
            } else {
                using (System.Diagnostics.Process p = new System.Diagnostics.Process()) {
                    System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                    psi.UseShellExecute = false;

                    e.Result = true;
                    e.Cancel = false;
                    switch (task) {
                        /* DirSize */
                        case (int)Tasks.dirinfo:
                            DirectoryInfo folderToSize = (DirectoryInfo)((Object[])e.Argument)[1];
                            e.Result = DirSize(folderToSize, worker);
                            break;
                        /* GetHostShares whs2008 */
                        case (int)Tasks.shareswhsv1:
                            string host = (string)((Object[])e.Argument)[1];
                            e.Result = GetHostShares(host, false, worker, credentials);
                            break;
                        /* GetHostShares whs2011 */
                        case (int)Tasks.shareswhs2011:
                            string host2 = (string)((Object[])e.Argument)[1];
                            e.Result = GetHostShares(host2, true, worker, credentials);
                            break;
                        /* Folder Info */
                        case (int)Tasks.folders:
                            DirectoryInfo folderToList = (DirectoryInfo)((Object[])e.Argument)[1];
                            e.Result = GetFolders(folderToList, worker);
                            break;
                        /* Migration */
                        /* apply included action (MIGRATE INIT = 1, WHS2008 = 2, WHS2011 = 3, CUSTOM = 4) */
                        case (int)Tasks.copyscript:
                            switch ((int)((Object[])e.Argument)[3]) {
                                case (int)ModeOption.Plan:
                                    break;
                                /* Windows Home Server 2008 */
                                case (int)ModeOption.RichCopy:
                                    psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                                    psi.FileName = this.RichCopyLocation;
                                    psi.Arguments = (string)((Object[])e.Argument)[1];
                                    psi.Arguments = (string)((Object[])e.Argument)[1];
                                    p.StartInfo = psi;
                                    p.Start();
                                    p.WaitForExit();
                                    switch (Math.Abs(p.ExitCode)) {
                                        case 1073741819: // exit code -1073741819
                                            e.Result = true;
                                            errorlog.errorMsg("Cancelled by user.", LogMode.Both);
                                            break;
                                        case 0:
                                            e.Result = true;
                                            break;
                                        default:
                                            e.Result = p.ExitCode == 0;
                                            break;
                                    }
                                    break;
                                /* custom copy script */
                                case (int)ModeOption.Custom:
                                    psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                                    psi.FileName = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\CustomCopy.bat";
                                    psi.Arguments = (string)((Object[])e.Argument)[1];
                                    psi.Verb = "call";
                                    p.StartInfo = psi;
                                    p.Start();
                                    p.WaitForExit();
                                    e.Result = p.ExitCode == 0;
                                    break;
                                /* Beyond Compare Copy */
                                case (int)ModeOption.BeyondCompare:
                                    e.Result = BeyondCompareHelper.CopyFiles((string)((Object[])e.Argument)[1]);
                                    break;
                            }
                            break;
                        /* get all computers on network */
                        case (int)Tasks.network:
                            e.Result = GetComputersOnNetwork(worker);
                            break;
                    }
                }
            }
        }
    }
}
