/*
 * Converts the form's migration setup to and from an XML plan text, and provides the menu handlers
 * that export it, show the log and fill the source folder list through a background worker.
 * saveMigrationPlan walks the form's list views. The view named listview1 becomes the source
 * server's folder list, and each other visible view becomes a target disk whose LogicalDrive sits
 * in the view's Tag. buildMigrationPlan parses that text into a MigrationPlan, and
 * loadMigrationPlan pushes the plan back into the text boxes and into views named listView2,
 * listView3 and onward. Both directions share config, whose inventory and xmlplan are reloaded or
 * saved along the way. Each password is encrypted with its own user name, so the reader must read
 * the user before the password.
 */
namespace PlanForm {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Security;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The whsmigrate.
    /// </summary>
    public partial class whsmigrate : Form {

        /// <summary>
        /// Save the XML Migration plan
        /// </summary>
        /// <param name="xmlplan">The migration export.</param>
        private void saveMigrationPlan(out string xmlplan) {
            // Reloads settings first so the exported inventory is the one last saved, not a stale
            // in-memory copy. Lines end in "\n\r". The reader parses the whole text as XML, so
            // element nesting, not line layout, is what matters. Typed values are escaped for XML.
            config.Reload();
            xmlplan = "<?xml version=\"1.0\" encoding=\"windows-1252\"?>\n\r";
            // The reader accepts only text that contains the marker phrase in this comment, past
            // its first character, so rewording the comment makes exported plans unreadable.
            xmlplan += "<!-- WHS Migration Plan Export (c) 2011 TelbeTec Software -->\n\r";
            // Everything below nests in Migration, which the reader selects as /Migration. The
            // inventory text from config goes in raw after CopyCmd, with line breaks, each break's
            // following space and its XML declaration removed, and the reader takes it back as
            // /Migration/Inventory.
            xmlplan += "<Migration>\n\r";

            // Check Mode
            if (radioButton2.Checked) {
                // The reader matches the element text, not an enum name: the Xcopy text is read
                // back as a differently named ModeOption member, which loadMigrationPlan turns
                // into the second radio button again.
                xmlplan += "  <ModeOption>Xcopy</ModeOption>\n\r";
            } else if (radioButton3.Checked) {
                xmlplan += "  <ModeOption>Custom</ModeOption>\n\r";
            } else if (radioButton4.Checked) {
                xmlplan += "  <ModeOption>BeyondCompare</ModeOption>\n\r";
            } else {
                // RadioButton1
                xmlplan += "  <ModeOption>Plan</ModeOption>\n\r";
            }

            // Copy Command
            xmlplan += "  <CopyCmd>" + SecurityElement.Escape(copyscript.Text) + "</CopyCmd>\n\r";
            // Inventory

            xmlplan += "  " + config.inventory.Replace("\r ", "").Replace("\n ", "")
                .Replace("\r","").Replace("\n","").Replace("<?xml version=\"1.0\" standalone=\"yes\"?>","") + "\n\r";

            xmlplan += "  <AltUser>" + SecurityElement.Escape(altUser) + "</AltUser>\n\r";
            // The user name is the second argument to EncryptString, and the reader decrypts with
            // the user name it read first. If decryption throws on import, the password comes back
            // empty instead of failing the whole import.
            xmlplan += "  <AltPW>" + PlanForm.SecureAccess.EncryptString(altPW, altUser) + "</AltPW>\n\r";

            // Source Server
            xmlplan += "  <SourceServer name=\"" + SecurityElement.Escape(whsv1.Text) + "\">\n\r";
            xmlplan += "    <UserID>" + SecurityElement.Escape(whsuserID.Text) + "</UserID>\n\r";
            xmlplan += "    <Password>" + PlanForm.SecureAccess.EncryptString(whsPW.Text, whsuserID.Text) + "</Password>\n\r";

            // Get the list - should only be one
            foreach (Control thislistcontrol in this.Controls) {
                //Is it a listview...
                if (thislistcontrol.GetType() == typeof(System.Windows.Forms.ListView)) {
                    // The check is exact type equality, so a control derived from ListView is not
                    // picked up here or in the disk loop below.
                    ListView thatview = (ListView)thislistcontrol;
                    //Is it The source server list...
                    if (thatview.Name.ToLower() == "listview1") {
                        // Only the view named listview1, in any letter case, writes the source
                        // Folders block; without it SourceServer has no Folders element.
                        xmlplan += "    <Folders>\n\r";
                        // For each row in the list...
                        for (int li = 0; li < thatview.Items.Count; li++) {
                            string path = thatview.Items[li].SubItems[0].Text;
                            // Every item must carry a Tag. It holds the folder size in bytes, set
                            // to 0.0 when subfolders are listed or to the measured size by the
                            // folder-size handler, and ToString writes it as is.
                            string size = thatview.Items[li].Tag.ToString();
                            bool complete = false;
                            // An item whose completion flag was never set is written as false, and
                            // false is stored in its Tag, so later reads of the Tag always find a
                            // bool.
                            if (thatview.Items[li].SubItems[0].Tag != null) {
                                complete = (bool)thatview.Items[li].SubItems[0].Tag;
                            }
                            else {
                                thatview.Items[li].SubItems[0].Tag = false;
                            }
                            // Source folders use the attribute path, while disk folders below use
                            // name; buildMigrationPlan reads them with the same split.
                            xmlplan += "      <Folder path=\"" + SecurityElement.Escape(path) + "\" size=\"" + size + "\" complete=\"" + complete.ToString() + "\"/>\n\r";
                        }
                        xmlplan += "    </Folders>\n\r";
                    }
                }
            }
            xmlplan += "  </SourceServer>\n\r";

            // Target Server
            xmlplan += "  <TargetServer name=\"" + SecurityElement.Escape(whs2011.Text) + "\">\n\r";
            xmlplan += "    <UserID>" + SecurityElement.Escape(whs2011userID.Text) + "</UserID>\n\r";
            xmlplan += "    <Password>" + SecureAccess.EncryptString(adminpw.Text, whs2011userID.Text) + "</Password>\n\r";
            // Disks follows the target credentials inside TargetServer; the reader selects it as
            // /Migration/TargetServer/Disks.
            xmlplan += "      <Disks>\n\r";

            // Get the diskdrive lists - should be more than one
            foreach (Control thislistcontrol in this.Controls) {
                //Is it a listview...
                if (thislistcontrol.GetType() == typeof(System.Windows.Forms.ListView)) {
                    ListView thatview = (ListView)thislistcontrol;
                    //Is it not the source server list...
                    if ((thatview.Name.ToLower() != "listview1") && (thatview.Visible == true)) {
                        // The view's Tag must hold a LogicalDrive, or this cast throws.
                        RemoteSysInformation.SysInfo.LogicalDrive thisdrive = (RemoteSysInformation.SysInfo.LogicalDrive)thatview.Tag;
                        // The drive type enum name is written with underscores turned into spaces,
                        // so Local_Disk becomes "Local Disk"; the reader restores the underscores
                        // before Enum.Parse.
                        xmlplan += "        <Disk name=\"" + SecurityElement.Escape(thisdrive.name) + "\" volumename=\"" + SecurityElement.Escape(thisdrive.volumename) + "\" size=\"" + thisdrive.size + "\" free=\"" + thisdrive.freespace + "\" type= \"" + thisdrive.drivetype.ToString().Replace("_", " ") + "\">\n\r";
                        xmlplan += "          <Notes>" + SecurityElement.Escape(thisdrive.notes) + "</Notes>\n\r";
                        // drivesInUSe is embedded raw with its line breaks removed, and null
                        // writes nothing. The reader takes it back as the Disk's Inventory child
                        // element.
                        xmlplan += "          " + (thisdrive.drivesInUSe ?? "").Replace("\r", "").Replace("\n", "") + "\n\r";
                        xmlplan += "          <Folders>\n\r";

                        // For each row in the list...
                        for (int li = 0; li < thatview.Items.Count; li++) {
                            string path = thatview.Items[li].SubItems[0].Text;
                            string size = thatview.Items[li].Tag.ToString();
                            // Unlike the source list, this is a direct cast: every folder that
                            // loadMigrationPlan adds to a disk view gets a bool Tag.
                            bool complete = (bool)thatview.Items[li].SubItems[0].Tag;

                            xmlplan += "            <Folder name=\"" + SecurityElement.Escape(path) + "\" size=\"" + size + "\" complete=\"" + complete.ToString() + "\"/>\n\r";
                        }
                        xmlplan += "          </Folders>\n\r";
                        xmlplan += "        </Disk>\n\r";
                    }
                }
            }
            xmlplan += "      </Disks>\n\r";
            xmlplan += "  </TargetServer>\n\r";
            xmlplan += "</Migration>\n\r";
        }

        #region Import/Export Plan Functions

        /// <summary>
        /// Build the migration plan from the XML
        /// </summary>
        /// <param name="xmlplan">The xmlplan.</param>
        /// <param name="mplan">The mplan.</param>
        internal void buildMigrationPlan(string xmlplan, out MigrationPlan mplan) {
            // Empty input returns this fresh plan with its defaults. Text without the marker, or
            // text that fails to parse, returns null.
            mplan = new MigrationPlan();
            if (xmlplan != "") {
                if (xmlplan.IndexOf("WHS Migration Plan Export") > 0) {
                    try {
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        // With no resolver, external DTDs or entities referenced by the text are
                        // not fetched while it loads.
                        doc.XmlResolver = null;
                        doc.LoadXml(xmlplan);
                        System.Xml.XmlNode root = doc.SelectSingleNode("/Migration");
                        if (root != null) {
                            // Read the mode
                            System.Xml.XmlNode temp = root.SelectSingleNode("/Migration/ModeOption");
                            if (temp != null) {
                                // Mode text that matches no case leaves ModeOption at the
                                // MigrationPlan default.
                                switch (temp.InnerText) {
                                    case "Plan":
                                        mplan.ModeOption = (int)ModeOption.Plan;
                                        break;
                                    case "Xcopy":
                                        mplan.ModeOption = (int)ModeOption.RichCopy;
                                        break;
                                    case "BeyondCompare":
                                        mplan.ModeOption = (int)ModeOption.BeyondCompare;
                                        break;
                                    case "Custom":
                                        mplan.ModeOption = (int)ModeOption.Custom;
                                        break;
                                }
                            }

                            // Read the Copy Command
                            temp = root.SelectSingleNode("/Migration/CopyCmd");
                            if (temp != null) {
                                mplan.CopyCmd = temp.InnerText;
                            }

                            // Read Inventory
                            temp = root.SelectSingleNode("/Migration/Inventory");
                            // Before any server is read, the inventory in config is replaced and
                            // saved, either with the file's Inventory or with empty text. A later
                            // parse failure does not undo this.
                            config.Reload();
                            if (temp != null) {
                                // OuterXml keeps the Inventory tags themselves, which is the form
                                // saveMigrationPlan embeds again.
                                mplan.Inventory = temp.OuterXml;
                                config.inventory = temp.OuterXml;
                            } else {
                                mplan.Inventory = "";
                                config.inventory = "";
                            }
                            config.Save();

                            // Read AltUser and PW
                            temp = root.SelectSingleNode("/Migration/AltUser");
                            if (temp != null) {
                                mplan.AltUser = temp.InnerText;
                            }

                            temp = root.SelectSingleNode("/Migration/AltPW");
                            if (temp != null) {
                                try {
                                    // This needs mplan.AltUser from the step above, because the
                                    // user name is the decryption key argument. If it throws, the
                                    // password becomes empty.
                                    mplan.AltPW = PlanForm.SecureAccess.DecryptString(temp.InnerText, mplan.AltUser);
                                }
                                catch (Exception) {
                                    mplan.AltPW = "";
                                }
                            } else {
                                mplan.AltPW = "";
                            }

                            // Read the source server info
                            XmlNode server = root.SelectSingleNode("/Migration/SourceServer");
                            if (server.Attributes["name"] != null) mplan.sourceserver.Name = server.Attributes["name"].Value;
                            if (server != null) {
                                temp = root.SelectSingleNode("/Migration/SourceServer/UserID");
                                if (temp != null) {
                                    mplan.sourceserver.UserID = temp.InnerText;
                                } else {
                                    // A missing UserID becomes empty, and the password is then
                                    // decrypted against that empty name.
                                    mplan.sourceserver.UserID = "";
                                }
                                temp = root.SelectSingleNode("/Migration/SourceServer/Password");
                                if (temp != null) {
                                    try {
                                        mplan.sourceserver.Password = PlanForm.SecureAccess.DecryptString(temp.InnerText, mplan.sourceserver.UserID);
                                    }
                                    catch (Exception) {
                                        mplan.sourceserver.Password = "";
                                    }
                                } else {
                                    mplan.sourceserver.Password = "";
                                }

                                // This path is relative to SourceServer. The folder array is
                                // created only when at least one Folder node exists.
                                XmlNodeList folderNode = server.SelectNodes("./Folders/Folder");
                                if (folderNode.Count > 0) {
                                    mplan.sourceserver.folders = new Folder[folderNode.Count];
                                    for (int i = 0; i < folderNode.Count; i++) {
                                        mplan.sourceserver.folders[i] = new Folder();
                                        if (folderNode[i].Attributes["path"] != null) {
                                            mplan.sourceserver.folders[i].path = folderNode[i].Attributes["path"].Value;
                                        }
                                        if (folderNode[i].Attributes["size"] != null) {
                                            double number = 0;
                                            // Sizes stay in bytes; for example "1610612736" parses
                                            // to 1610612736, which loadMigrationPlan later shows
                                            // as 1.5. Text that fails TryParse leaves fauxsize
                                            // unset.
                                            if (Double.TryParse(folderNode[i].Attributes["size"].Value, out number)) {
                                                mplan.sourceserver.folders[i].fauxsize = number;
                                            }
                                        }
                                        if (folderNode[i].Attributes["complete"] != null) {
                                            // bool.ToString wrote "True", and lower-casing it
                                            // makes the match, so any other text counts as not
                                            // complete.
                                            mplan.sourceserver.folders[i].complete = (folderNode[i].Attributes["complete"].Value.ToLower() == "true");
                                        }
                                    }
                                }
                            }
                            // read the target server info
                            server = root.SelectSingleNode("/Migration/TargetServer");
                            if (server.Attributes["name"] != null) mplan.targetserver.Name = server.Attributes["name"].Value;
                            if (server != null) {
                                temp = root.SelectSingleNode("/Migration/TargetServer/UserID");
                                if (temp != null) {
                                    // Unlike the source server, a missing target UserID leaves the
                                    // plan's default in place rather than setting it empty.
                                    mplan.targetserver.UserID = temp.InnerText;
                                }
                                temp = root.SelectSingleNode("/Migration/TargetServer/Password");
                                if (temp != null) {
                                    try {
                                        mplan.targetserver.Password = PlanForm.SecureAccess.DecryptString(temp.InnerText, mplan.targetserver.UserID);
                                    }
                                    catch (Exception) {
                                        mplan.targetserver.Password = "";
                                    }
                                } else {
                                    mplan.targetserver.Password = "";
                                }

                                temp = root.SelectSingleNode("/Migration/TargetServer/Disks");
                                if (temp != null) {
                                    XmlNodeList disknodes = temp.SelectNodes("./Disk");
                                    if (disknodes.Count > 0) {
                                        mplan.targetserver.disks = new Disk[disknodes.Count];
                                        // ci indexes the disks array and the disknodes list in
                                        // step, so disknodes[ci] below is the same node as
                                        // diskNode.
                                        int ci = 0;
                                        foreach (XmlNode diskNode in disknodes) {
                                            mplan.targetserver.disks[ci] = new Disk();
                                            temp = diskNode.SelectSingleNode("./Notes");
                                            if (temp != null) {
                                                mplan.targetserver.disks[ci].notes = temp.InnerText;
                                            }
                                            // The Disk's Inventory child is taken with its tags,
                                            // matching the drivesInUSe text that the export
                                            // embeds.
                                            temp = diskNode.SelectSingleNode("./Inventory");
                                            if (temp != null) {
                                                mplan.targetserver.disks[ci].drivesInUSe = temp.OuterXml;
                                            } else {
                                                mplan.targetserver.disks[ci].drivesInUSe = "";
                                            }

                                            if (diskNode.Attributes["name"] != null) {
                                                mplan.targetserver.disks[ci].name = disknodes[ci].Attributes["name"].Value;
                                            }
                                            if (diskNode.Attributes["volumename"] != null) {
                                                mplan.targetserver.disks[ci].volumename = disknodes[ci].Attributes["volumename"].Value;
                                            }
                                            if (diskNode.Attributes["size"] != null) {
                                                double number = 0;
                                                if (Double.TryParse(disknodes[ci].Attributes["size"].Value, out number)) {
                                                    mplan.targetserver.disks[ci].size = number;
                                                }
                                            }
                                            if (diskNode.Attributes["free"] != null) {
                                                double number = 0;
                                                if (Double.TryParse(disknodes[ci].Attributes["free"].Value, out number)) {
                                                    mplan.targetserver.disks[ci].freespace = number;
                                                }
                                            }
                                            if (diskNode.Attributes["type"] != null) {
                                                // Enum.Parse throws for a name that is not a
                                                // DriveTypes member. The outer catch then logs the
                                                // error and the whole import returns null.
                                                int number = (int)Enum.Parse(typeof(RemoteSysInformation.SysInfo.DriveTypes), diskNode.Attributes["type"].Value.Replace(" ", "_"));
                                                if (number >= 0) {
                                                    mplan.targetserver.disks[ci].drivetype = number;
                                                }
                                            }
                                            else {
                                                // A disk without a type attribute is treated as
                                                // Local_Disk.
                                                mplan.targetserver.disks[ci].drivetype = (int)RemoteSysInformation.SysInfo.DriveTypes.Local_Disk;
                                            }

                                            // Disk folders carry their path in the name attribute,
                                            // not in path as source folders do.
                                            XmlNodeList folderNode = diskNode.SelectNodes("./Folders/Folder");
                                            if (folderNode.Count > 0) {
                                                mplan.targetserver.disks[ci].folders = new Folder[folderNode.Count];
                                                for (int i = 0; i < folderNode.Count; i++) {
                                                    mplan.targetserver.disks[ci].folders[i] = new Folder();
                                                    if (folderNode[i].Attributes["name"] != null) {
                                                        mplan.targetserver.disks[ci].folders[i].path = folderNode[i].Attributes["name"].Value;
                                                    }
                                                    if (folderNode[i].Attributes["size"] != null) {
                                                        double number = 0;
                                                        if (Double.TryParse(folderNode[i].Attributes["size"].Value, out number)) {
                                                            mplan.targetserver.disks[ci].folders[i].fauxsize = number;
                                                        }
                                                    }
                                                    if (folderNode[i].Attributes["complete"] != null) {
                                                        mplan.targetserver.disks[ci].folders[i].complete = (folderNode[i].Attributes["complete"].Value.ToLower() == "true");
                                                    }
                                                }
                                            }

                                            ci++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        // Any failure gives no plan, so the current one stays. The whole input
                        // text is written to the log, and the user is told.
                        errorlog.errorMsg(ex.Message + " " + xmlplan, LogMode.LogEntry);
                        errorlog.errorMsg("Error exporting Plan XML (Please report log info to author).", LogMode.Both);
                        // A null plan tells loadMigrationPlan to leave the form unchanged.
                        mplan = null;
                    }
                } else {
                    // Text without the marker is rejected before any parsing, and the reason is
                    // logged.
                    errorlog.errorMsg("Input file is not a Migration Plan", LogMode.Both);
                    mplan = null;
                }
            }
        }

        /// <summary>
        /// Loads the migration plan.
        /// </summary>
        /// <param name="xmlplan">The migration export.</param>
        void loadMigrationPlan(string xmlplan) {
            MigrationPlan mplan;
            buildMigrationPlan(xmlplan, out mplan);
            // A text that is not a readable plan leaves the current plan as it is.
            if (mplan == null) return;
            // Each key is the disk name plus its array index, so two disks with the same name
            // still get distinct keys. The sorted dictionary orders the disks by key: "D:" at
            // index 0 and "C:" at index 1 give "D:0" and "C:1", so C: fills listView2 and D: fills
            // listView3.
            IDictionary diskdictionary = new System.Collections.Generic.SortedDictionary<string, Disk>();

            // The plan must have a non-null disks array here; a plan read without any Disk node
            // may leave it at the MigrationPlan default.
            for (int i = 0; i < mplan.targetserver.disks.Length; i++) {
                diskdictionary.Add(mplan.targetserver.disks[i].name + i.ToString(), mplan.targetserver.disks[i]);
            }
            System.Collections.ICollection ckey = diskdictionary.Keys;

            if (mplan != null) {
                // The saved mode and copy command are applied only in ProVersion. Otherwise the
                // radio buttons and the command stay as they are.
                if (ProVersion) {
                    // Set the Migration Mode
                    switch (mplan.ModeOption) {
                        // Plan...
                        case (int)ModeOption.Plan:
                            radioButton1.Checked = true;
                            break;
                        // Xcopy mode...
                        case (int)ModeOption.RichCopy:
                            radioButton2.Checked = true;
                            break;
                        // Beyond Compare mode...
                        case (int)ModeOption.BeyondCompare:
                            radioButton4.Checked = true;
                            break;
                        //Custom mode...
                        case (int)ModeOption.Custom:
                            radioButton3.Checked = true;
                            break;
                    }
                    // The saved command replaces the default the mode's button has just set.
                    copyscript.Text = mplan.CopyCmd;
                }

                // Server names, user IDs and decrypted passwords are applied whatever ProVersion
                // is, and an empty password means its decryption failed or no password was stored.
                whsv1.Text = mplan.sourceserver.Name;
                whsuserID.Text = mplan.sourceserver.UserID;
                whsPW.Text = mplan.sourceserver.Password;
                whs2011.Text = mplan.targetserver.Name;
                whs2011userID.Text = mplan.targetserver.UserID;
                adminpw.Text = mplan.targetserver.Password;

                // These fields are what saveMigrationPlan writes back as AltUser and the encrypted
                // AltPW.
                altUser = mplan.AltUser;
                altPW = mplan.AltPW;

                // Reset the listviews..
                foreach (Control thislistcontrol in this.Controls) {
                    //Is it a listview...
                    if (thislistcontrol.GetType() == typeof(System.Windows.Forms.ListView)) {
                        ((ListView)thislistcontrol).Items.Clear();
                        ((ListView)thislistcontrol).SmallImageList = new ImageList();
                        ((ListView)thislistcontrol).LargeImageList = new ImageList();
                        // Skip the folder view...
                        if (thislistcontrol.Name.ToLower() != "listview1") {
                            // Every disk view is hidden and its label reset. The disk loop below
                            // sets up again only the views that receive a disk, through setupDisk.
                            thislistcontrol.Visible = false;
                            RemoteSysInformation.SysInfo.LogicalDrive thisdrive = (RemoteSysInformation.SysInfo.LogicalDrive)thislistcontrol.Tag;
                            Label thislabel = thisdrive.label;
                            thislabel.Visible = false;
                            thislabel.Text = "WHS 2011";
                        }
                    }
                }



                // Iterate over the diskdrives
                int li = 0;
                ListView tview;
                Disk tdisk;
                foreach (string tkey in ckey) {

                    // Disks fill views named listView2, listView3 and onward in key order. When
                    // the next name has no control, li stops growing, so that disk and every disk
                    // after it are skipped.
                    if (this.Controls.ContainsKey("listView" + (li + 2).ToString())) {
                        tdisk = (Disk)diskdictionary[tkey];
                        tview = (ListView)this.Controls["listView" + (li + 2).ToString()];
                        RemoteSysInformation.SysInfo.LogicalDrive thisdrive = new RemoteSysInformation.SysInfo.LogicalDrive();

                        thisdrive.name = tdisk.name;
                        thisdrive.notes = tdisk.notes;
                        thisdrive.size = tdisk.size;
                        thisdrive.volumename = tdisk.volumename;
                        thisdrive.freespace = tdisk.freespace;
                        thisdrive.drivesInUSe = tdisk.drivesInUSe;
                        // Only Local_Disk and Network_Drive are kept; any other stored type
                        // becomes Local_Disk.
                        switch (tdisk.drivetype) {
                            case (int)RemoteSysInformation.SysInfo.DriveTypes.Local_Disk:
                                thisdrive.drivetype = RemoteSysInformation.SysInfo.DriveTypes.Local_Disk;
                                break;
                            case (int)RemoteSysInformation.SysInfo.DriveTypes.Network_Drive:
                                thisdrive.drivetype = RemoteSysInformation.SysInfo.DriveTypes.Network_Drive;
                                break;
                            default:
                                thisdrive.drivetype = RemoteSysInformation.SysInfo.DriveTypes.Local_Disk;
                                break;
                        }
                        // Each restored drive gets a new Label, which setupDisk receives along
                        // with the view.
                        thisdrive.label = new Label();
                        setupDisk(ref tview, thisdrive);

                        //Get the folders
                        Folder[] flist = tdisk.folders;
                        // tdisk.folders must be non-null, so each disk in the plan needs at least
                        // one Folder node.
                        for (int i = 0; i < flist.Length; i++) {
                            Folder folder = flist[i];
                            string[] strings = { "", "" };
                            ListViewItem viewitem = new ListViewItem(strings);
                            // Every item gets a bool Tag, which the disk loop in saveMigrationPlan
                            // casts directly.
                            if (folder.complete) {
                                viewitem.SubItems[0].Tag = true;
                            } else {
                                viewitem.SubItems[0].Tag = false;
                            }
                            // Bytes are shown in units of 2^30. For example, 1610612736 /
                            // 1073741824 = 1.5 shows "1.5", while a zero size formats as an empty
                            // string because "#.##" has no required digits.
                            setupNewEntry(ref tview, ref viewitem, folder.path, string.Format("{0:#.##}",folder.fauxsize / 1073741824.0));
                        }
                        li++;
                    }
                }
                //Get the folders
                ListView sview = listView1;
                // Source folders go into listView1 in the same way. A null folder array here would
                // throw before config is updated.
                Folder[] flist2 = mplan.sourceserver.folders;
                for (int i = 0; i < flist2.Length; i++) {
                    Folder folder = flist2[i];
                    string[] strings = { "", "" };
                    ListViewItem viewitem = new ListViewItem(strings);
                    if (folder.complete) {
                        viewitem.SubItems[0].Tag = true;
                    } else {
                        viewitem.SubItems[0].Tag = false;
                    }
                    setupNewEntry(ref sview, ref viewitem, folder.path, string.Format("{0:#.##}", folder.fauxsize / 1073741824.0));
                }

                // update the config memory..
                config.xmlplan = xmlplan;
                config.Save();
            }
        }
        #endregion

        #region Form Event Functions
        /// <summary>
        /// The view tool strip menu item_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void viewToolStripMenuItem_Click(object sender, EventArgs e) {
            errorlog.ShowDialog();
        }


        /// <summary>
        /// The generate new listview.
        /// </summary>
        /// <param name="thisview">The thisview.</param>
        private void makeNewListView(string name, ref ListView thisview) {
            // WHS Drive listview 
            System.Windows.Forms.ColumnHeader servername = new System.Windows.Forms.ColumnHeader();
            // The two columns line up with SubItems[0], the folder path, and SubItems[1], the size
            // text, which the handlers below fill in.
            System.Windows.Forms.ColumnHeader size = new System.Windows.Forms.ColumnHeader();

            servername.Text = "Server Folder";
            size.Text = "Size";

            thisview.AllowDrop = true;
            thisview.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            // Check boxes start on; both folder handlers turn them off once they fill listView1.
            thisview.CheckBoxes = true;
            thisview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            servername,
            size});
            thisview.Font = new System.Drawing.Font("Arial Rounded MT Bold", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            thisview.FullRowSelect = true;
            thisview.GridLines = true;
            thisview.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            thisview.HideSelection = false;
            // Every generated view gets the same location, size and TabIndex, so callers must
            // place each one themselves.
            thisview.Location = new System.Drawing.Point(17, 187);
            thisview.MultiSelect = false;
            thisview.Name = name;
            thisview.Size = new System.Drawing.Size(186, 465);
            thisview.TabIndex = 53;
            thisview.UseCompatibleStateImageBehavior = false;
            thisview.View = System.Windows.Forms.View.SmallIcon;
        }

        /// <summary>
        /// Makes the new label.
        /// </summary>
        /// <param name="thislabel">The thislabel.</param>
        private void makeNewLabel(string name, ref Label thislabel) {
            thislabel.Anchor = ((AnchorStyles)(AnchorStyles.Left));
            thislabel.AutoSize = true;
            thislabel.BackColor = System.Drawing.Color.Transparent;
            thislabel.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            thislabel.ForeColor = System.Drawing.Color.DarkBlue;
            thislabel.Location = new System.Drawing.Point(220, 306);
            thislabel.Name = name;
            thislabel.Size = new System.Drawing.Size(61, 12);
            thislabel.TabIndex = 74;
            // The label starts with the same text that loadMigrationPlan restores when it resets a
            // disk view.
            thislabel.Text = "WHS 2011";
        }


        /// <summary>
        /// Saves the migration plan to an XML file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>

        private void savePlanToolStripMenuItem_Click(object sender, EventArgs e) {
            string xml;
            // The XML is built before the dialog opens, so it reflects the form as it was when the
            // menu item was clicked.
            saveMigrationPlan(out xml);
            saveFileDialog1.DefaultExt = ".xml";
            saveFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            if (System.Windows.Forms.DialogResult.OK == saveFileDialog1.ShowDialog()) {
                try {
                    // Encoding.Unicode writes the file as UTF-16.
                    System.IO.File.WriteAllText(saveFileDialog1.FileName, xml, System.Text.Encoding.Unicode);
                }
                catch (Exception ex) {
                    errorlog.errorMsg(ex.Message + " " + xml, LogMode.LogEntry);
                    errorlog.errorMsg("Error importing Plan XML (Please report log info to author).", LogMode.LogEntry);
                }
            }
            // config.xmlplan is updated and saved even when the dialog is cancelled or the write
            // fails.
            config.xmlplan = xml;
            config.Save();
        }

        /// <summary>
        /// Handles the Click event of the getSubfoldersToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void getSubfoldersToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // A selected source folder is required; without one the handler does nothing.
            if (listView1.SelectedIndices.Count == 0) return;
            // Only one background task runs at a time, and a second request is turned away with a
            // message.
            if (backgroundWorker1 != null && backgroundWorker1.IsBusy) {
                errorlog.errorMsg("Still working on prior task.",LogMode.Message);
                return;
            }
            stop.Visible = true;
            // StopIT is cleared so that the fill loop below runs to the end unless it is set while
            // the loop runs.
            StopIT = false;
            System.Collections.ArrayList folderlist;
            progressBar1.Value = 0; progressBar1.Minimum = 0; progressBar1.Maximum = 100;
            // The credentials go in this order: target user, target password, source user, source
            // password.
            string[] credentials = { whs2011userID.Text, adminpw.Text, whsuserID.Text, whsPW.Text };

            // The arguments are the task, the folder with a trailing backslash, the credentials
            // and an unused slot. The backslash lets subfolder names be appended to FullName
            // directly.
            object[] args1 = { Tasks.folders, new System.IO.DirectoryInfo(listView1.SelectedItems[0].SubItems[0].Text + "\\"), credentials, null };
            worktask1 = (int)Tasks.folders;
            backgroundWorker1.RunWorkerAsync(args1);
            // DoEvents keeps the form responsive while this handler waits for the worker to
            // finish, and only then is workresults1 read.
            while (backgroundWorker1.IsBusy) { Application.DoEvents(); }
            // The result is cast to a list of DirectoryInfo entries, one per subfolder found.
            folderlist = (System.Collections.ArrayList)workresults1;

            listView1.CheckBoxes = false;
            ImageList largeImages = listView1.LargeImageList;
            ImageList smallImages = listView1.SmallImageList;

            // The worker's part counts as the first half of the bar, and the items added below
            // fill the second half.
            progressBar1.Value = 50; progressBar1.Minimum = 0; progressBar1.Maximum = 100;
            for (int i = 0; i < folderlist.Count; i++) {
                largeImages.Images.Add(PlanForm.Properties.Resources.folder32);
                smallImages.Images.Add(PlanForm.Properties.Resources.folder16);
                ListViewItem viewitem = new ListViewItem();
                string[] strings = { "", "" };
                viewitem.SubItems.AddRange(strings);
                // Each subfolder's full path is built from the parent path and the subfolder's
                // name.
                viewitem.SubItems[0].Text = ((System.IO.DirectoryInfo)args1[1]).FullName + ((System.IO.DirectoryInfo)folderlist[i]).Name;
                viewitem.SubItems[0].Tag = false;
                // A 0.0 Tag makes an unmeasured folder export with size 0 until the folder-size
                // handler measures it.
                viewitem.Tag = 0.0;
                // One pair of icons is added for each item, and item i uses image i.
                viewitem.ImageIndex = i;
                listView1.Items.Add(viewitem);
                // Integer progress: with 4 folders, the bar reads 62, 75, 87 and then 100.
                progressBar1.Value = 50 + (50 * (1 + i) / folderlist.Count);
                // A stop request ends the loop after the current item is added, so the list may be
                // partial.
                if (StopIT) break;
            }

            listView1.LargeImageList = largeImages;
            listView1.SmallImageList = smallImages;
            int tempsize = listView1.Columns[0].Width;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // If fitting the content made column 0 narrower than before, it is sized to its header
            // instead.
            if (tempsize > listView1.Columns[0].Width) {
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            listView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

            stop.Visible = false;
            StopIT = false;
            progressBar1.Value = 100;
            // The list is sorted by path text, so new subfolders appear in order among the
            // existing items.
            listView1.Sorting = SortOrder.Ascending;
            listView1.Sort();
            // The size-change handler is called to lay the form out again for the new column
            // widths.
            whsmigrate_SizeChanged(sender, e);
            this.ScrollControlIntoView(menuStrip1);
        }

        /// <summary>
        /// Handles the Click event of the folderSizeToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void folderSizeToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (backgroundWorker1 != null && backgroundWorker1.IsBusy) {
                errorlog.errorMsg("Still working on prior task.", LogMode.Message);
                return;
            }
            // This handler checks for a running task first and for a selection second, the reverse
            // of the subfolder handler.
            if (listView1.SelectedIndices.Count == 0) return;
            ListViewItem viewitem = listView1.SelectedItems[0];
            stop.Visible = true;
            progressBar1.Value = 0; progressBar1.Minimum = 0; progressBar1.Maximum = 100;
            string[] credentials = { whs2011userID.Text, adminpw.Text, whsuserID.Text, whsPW.Text };
            // The selected path is used as it stands, without the trailing backslash the subfolder
            // handler adds.
            object[] args = { Tasks.dirinfo, new System.IO.DirectoryInfo(viewitem.SubItems[0].Text), credentials, null };
            worktask1 = (int)Tasks.dirinfo;
            backgroundWorker1.RunWorkerAsync(args);
            while (backgroundWorker1.IsBusy) { Application.DoEvents(); }
            // The worker returns the folder size in bytes as a double.
            Double foldersize = (double)workresults1;

            listView1.CheckBoxes = false;
            // The raw byte count goes into the Tag, and this is the size that saveMigrationPlan
            // exports.
            viewitem.Tag = foldersize;
            // For example, 536870912 bytes formats as ".5", because "#.##" drops the leading zero.
            viewitem.SubItems[1].Text = String.Format("{0:#.##}",foldersize / 1073741824.0);
            // A zero size would otherwise show an empty cell, so "0" is shown instead.
            if (viewitem.SubItems[1].Text == "") viewitem.SubItems[1].Text = "0";
            int tempsize = listView1.Columns[0].Width;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (tempsize > listView1.Columns[0].Width) {
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            listView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

            stop.Visible = false;
            StopIT = false;
            progressBar1.Value = 100;
            whsmigrate_SizeChanged(sender, e);
        }
        #endregion
    }
}
