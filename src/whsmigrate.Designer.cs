namespace PlanForm
{
    partial class whsmigrate
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sourcegroup = new System.Windows.Forms.GroupBox();
            this.sourceServerCaption = new System.Windows.Forms.Label();
            this.whsv1 = new System.Windows.Forms.ComboBox();
            this.sourceUserCaption = new System.Windows.Forms.Label();
            this.whsuserID = new System.Windows.Forms.TextBox();
            this.sourcePasswordCaption = new System.Windows.Forms.Label();
            this.whsPW = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.stop = new System.Windows.Forms.Button();
            this.infotext1 = new System.Windows.Forms.Label();
            this.setSourceScenario = new System.Windows.Forms.CheckBox();
            this.targetgroup = new System.Windows.Forms.GroupBox();
            this.targetServerCaption = new System.Windows.Forms.Label();
            this.whs2011 = new System.Windows.Forms.ComboBox();
            this.targetUserCaption = new System.Windows.Forms.Label();
            this.whs2011userID = new System.Windows.Forms.TextBox();
            this.targetPasswordCaption = new System.Windows.Forms.Label();
            this.adminpw = new System.Windows.Forms.TextBox();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.stop2 = new System.Windows.Forms.Button();
            this.infotext2 = new System.Windows.Forms.Label();
            this.setTargetScenario = new System.Windows.Forms.CheckBox();
            this.modegroup = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.tooltipspanel = new System.Windows.Forms.Panel();
            this.ttOn = new System.Windows.Forms.RadioButton();
            this.ttOff = new System.Windows.Forms.RadioButton();
            this.copyscript = new System.Windows.Forms.TextBox();
            this.go = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.listView2 = new System.Windows.Forms.ListView();
            this.listView3 = new System.Windows.Forms.ListView();
            this.listView4 = new System.Windows.Forms.ListView();
            this.listView5 = new System.Windows.Forms.ListView();
            this.listView6 = new System.Windows.Forms.ListView();
            this.listView7 = new System.Windows.Forms.ListView();
            this.listView8 = new System.Windows.Forms.ListView();
            this.listView9 = new System.Windows.Forms.ListView();
            this.listView10 = new System.Windows.Forms.ListView();
            this.listView11 = new System.Windows.Forms.ListView();
            this.listView12 = new System.Windows.Forms.ListView();
            this.listView13 = new System.Windows.Forms.ListView();
            this.listView14 = new System.Windows.Forms.ListView();
            this.listView15 = new System.Windows.Forms.ListView();
            this.listView16 = new System.Windows.Forms.ListView();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savePlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.largeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smallIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRichCopyLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.setBeyondCompareLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlternateCredentials = new System.Windows.Forms.ToolStripMenuItem();
            this.mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unmapdrive = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.physicalDiskInventoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popServers = new System.Windows.Forms.ToolStripMenuItem();
            this.wHSMigrationAssistantProV10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.howToSetupAPlanManuallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.howToUseAutomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySharestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMappedtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyLocaltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyFromDEtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyDiskToVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.autocopytoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inventorytoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEntryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editEntryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteEnrtyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.addDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markCompleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unmarkCompleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.driveFilepathSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.folderSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getSubfoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.sourcegroup.SuspendLayout();
            this.targetgroup.SuspendLayout();
            this.modegroup.SuspendLayout();
            this.tooltipspanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadPlanToolStripMenuItem,
            this.savePlanToolStripMenuItem,
            this.printPlanToolStripMenuItem,
            this.toolStripSeparator1,
            this.resetToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logToolStripMenuItem,
            this.toolStripSeparator3,
            this.textToolStripMenuItem,
            this.largeIconsToolStripMenuItem,
            this.smallIconsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setRichCopyLocation,
            this.setBeyondCompareLocationToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAlternateCredentials,
            this.mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem,
            this.mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem,
            this.unmapdrive,
            this.toolStripSeparator6,
            this.physicalDiskInventoryToolStripMenuItem,
            this.popServers});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wHSMigrationAssistantProV10ToolStripMenuItem,
            this.toolStripSeparator7,
            this.howToSetupAPlanManuallyToolStripMenuItem,
            this.howToUseAutomationToolStripMenuItem,
            this.copySharestoolStripMenuItem,
            this.copyMappedtoolStripMenuItem,
            this.copyLocaltoolStripMenuItem,
            this.copyFromDEtoolStripMenuItem,
            this.copyDiskToVolume,
            this.autocopytoolStripMenuItem,
            this.inventorytoolStripMenuItem,
            this.toolStripSeparator9,
            this.userGuideToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // loadPlanToolStripMenuItem
            // 
            this.loadPlanToolStripMenuItem.Name = "loadPlanToolStripMenuItem";
            this.loadPlanToolStripMenuItem.Text = "Load Plan...";
            this.loadPlanToolStripMenuItem.Click += new System.EventHandler(this.loadPlanToolStripMenuItem_Click);
            // 
            // savePlanToolStripMenuItem
            // 
            this.savePlanToolStripMenuItem.Name = "savePlanToolStripMenuItem";
            this.savePlanToolStripMenuItem.Text = "Save Plan...";
            this.savePlanToolStripMenuItem.Click += new System.EventHandler(this.savePlanToolStripMenuItem_Click);
            // 
            // printPlanToolStripMenuItem
            // 
            this.printPlanToolStripMenuItem.Name = "printPlanToolStripMenuItem";
            this.printPlanToolStripMenuItem.Text = "Print Plan";
            this.printPlanToolStripMenuItem.Click += new System.EventHandler(this.printPlanToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetPlan});
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // resetPlan
            // 
            this.resetPlan.Name = "resetPlan";
            this.resetPlan.Text = "Reset Plan";
            this.resetPlan.Click += new System.EventHandler(this.resetPlan_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Text = "Log...";
            this.logToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Text = "Text";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.textToolStripMenuItem_Click);
            // 
            // largeIconsToolStripMenuItem
            // 
            this.largeIconsToolStripMenuItem.Name = "largeIconsToolStripMenuItem";
            this.largeIconsToolStripMenuItem.Text = "Large Icons";
            this.largeIconsToolStripMenuItem.Click += new System.EventHandler(this.largeIconsToolStripMenuItem_Click);
            // 
            // smallIconsToolStripMenuItem
            // 
            this.smallIconsToolStripMenuItem.Name = "smallIconsToolStripMenuItem";
            this.smallIconsToolStripMenuItem.Text = "Small Icons";
            this.smallIconsToolStripMenuItem.Click += new System.EventHandler(this.smallIconsToolStripMenuItem_Click);
            // 
            // setRichCopyLocation
            // 
            this.setRichCopyLocation.Name = "setRichCopyLocation";
            this.setRichCopyLocation.Text = "RichCopy Location...";
            this.setRichCopyLocation.Click += new System.EventHandler(this.setRichCopyLocation_Click);
            // 
            // setBeyondCompareLocationToolStripMenuItem
            // 
            this.setBeyondCompareLocationToolStripMenuItem.Name = "setBeyondCompareLocationToolStripMenuItem";
            this.setBeyondCompareLocationToolStripMenuItem.Text = "Beyond Compare Location...";
            this.setBeyondCompareLocationToolStripMenuItem.Click += new System.EventHandler(this.setBeyondCompareLocationToolStripMenuItem_Click);
            // 
            // setAlternateCredentials
            // 
            this.setAlternateCredentials.Name = "setAlternateCredentials";
            this.setAlternateCredentials.Text = "Alternate Credentials...";
            this.setAlternateCredentials.Click += new System.EventHandler(this.setAlternateCredentials_Click);
            // 
            // mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem
            // 
            this.mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem.Name = "mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem";
            this.mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem.Text = "Map Network Drive using Old Server Credentials...";
            this.mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem.Click += new System.EventHandler(this.mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem_Click);
            // 
            // mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem
            // 
            this.mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem.Name = "mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem";
            this.mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem.Text = "Map Network Drive using New Server Credentials...";
            this.mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem.Click += new System.EventHandler(this.mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem_Click);
            // 
            // unmapdrive
            // 
            this.unmapdrive.Name = "unmapdrive";
            this.unmapdrive.Text = "Disconnect Network Drive...";
            this.unmapdrive.Click += new System.EventHandler(this.unmapdrive_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // physicalDiskInventoryToolStripMenuItem
            // 
            this.physicalDiskInventoryToolStripMenuItem.Name = "physicalDiskInventoryToolStripMenuItem";
            this.physicalDiskInventoryToolStripMenuItem.Text = "Physical Disk Inventory...";
            this.physicalDiskInventoryToolStripMenuItem.Click += new System.EventHandler(this.physicalDiskInventoryToolStripMenuItem_Click);
            // 
            // popServers
            // 
            this.popServers.Name = "popServers";
            this.popServers.Text = "Find Servers";
            this.popServers.Click += new System.EventHandler(this.popServers_Click);
            // 
            // wHSMigrationAssistantProV10ToolStripMenuItem
            // 
            this.wHSMigrationAssistantProV10ToolStripMenuItem.Name = "wHSMigrationAssistantProV10ToolStripMenuItem";
            this.wHSMigrationAssistantProV10ToolStripMenuItem.Text = "WHS Migration Assistant";
            this.wHSMigrationAssistantProV10ToolStripMenuItem.Enabled = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // howToSetupAPlanManuallyToolStripMenuItem
            // 
            this.howToSetupAPlanManuallyToolStripMenuItem.Name = "howToSetupAPlanManuallyToolStripMenuItem";
            this.howToSetupAPlanManuallyToolStripMenuItem.Text = "How to Set up a Plan Manually";
            this.howToSetupAPlanManuallyToolStripMenuItem.Click += new System.EventHandler(this.howToSetupAPlanManuallyToolStripMenuItem_Click);
            // 
            // howToUseAutomationToolStripMenuItem
            // 
            this.howToUseAutomationToolStripMenuItem.Name = "howToUseAutomationToolStripMenuItem";
            this.howToUseAutomationToolStripMenuItem.Text = "How to Use the Automatic Features";
            this.howToUseAutomationToolStripMenuItem.Click += new System.EventHandler(this.howToUseAutomationToolStripMenuItem_Click);
            // 
            // copySharestoolStripMenuItem
            // 
            this.copySharestoolStripMenuItem.Name = "copySharestoolStripMenuItem";
            this.copySharestoolStripMenuItem.Text = "Copying Server Shares";
            this.copySharestoolStripMenuItem.Click += new System.EventHandler(this.copySharestoolStripMenuItem_Click);
            // 
            // copyMappedtoolStripMenuItem
            // 
            this.copyMappedtoolStripMenuItem.Name = "copyMappedtoolStripMenuItem";
            this.copyMappedtoolStripMenuItem.Text = "Copying to a Mapped Drive";
            this.copyMappedtoolStripMenuItem.Click += new System.EventHandler(this.copyMappedtoolStripMenuItem_Click);
            // 
            // copyLocaltoolStripMenuItem
            // 
            this.copyLocaltoolStripMenuItem.Name = "copyLocaltoolStripMenuItem";
            this.copyLocaltoolStripMenuItem.Text = "Copying on the New Server";
            this.copyLocaltoolStripMenuItem.Click += new System.EventHandler(this.copyLocaltoolStripMenuItem_Click);
            // 
            // copyFromDEtoolStripMenuItem
            // 
            this.copyFromDEtoolStripMenuItem.Name = "copyFromDEtoolStripMenuItem";
            this.copyFromDEtoolStripMenuItem.Text = "Copying from DE Shares";
            this.copyFromDEtoolStripMenuItem.Click += new System.EventHandler(this.copyFromDEtoolStripMenuItem_Click);
            // 
            // copyDiskToVolume
            // 
            this.copyDiskToVolume.Name = "copyDiskToVolume";
            this.copyDiskToVolume.Text = "Copying a Disk to a Volume";
            this.copyDiskToVolume.Click += new System.EventHandler(this.copyDiskToVolume_Click);
            // 
            // autocopytoolStripMenuItem
            // 
            this.autocopytoolStripMenuItem.Name = "autocopytoolStripMenuItem";
            this.autocopytoolStripMenuItem.Text = "Automatic Copy";
            this.autocopytoolStripMenuItem.Click += new System.EventHandler(this.autocopytoolStripMenuItem_Click);
            // 
            // inventorytoolStripMenuItem
            // 
            this.inventorytoolStripMenuItem.Name = "inventorytoolStripMenuItem";
            this.inventorytoolStripMenuItem.Text = "Physical Disk Inventory";
            this.inventorytoolStripMenuItem.Click += new System.EventHandler(this.inventorytoolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Text = "User Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addEntryToolStripMenuItem,
            this.editEntryToolStripMenuItem,
            this.deleteEnrtyToolStripMenuItem,
            this.toolStripSeparator4,
            this.addDiskToolStripMenuItem,
            this.deleteDiskToolStripMenuItem,
            this.markCompleteToolStripMenuItem,
            this.unmarkCompleteToolStripMenuItem,
            this.toolStripSeparator5,
            this.openToolStripMenuItem,
            this.driveFilepathSortToolStripMenuItem,
            this.toolStripSeparator8,
            this.folderSizeToolStripMenuItem,
            this.getSubfoldersToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addEntryToolStripMenuItem
            // 
            this.addEntryToolStripMenuItem.Name = "addEntryToolStripMenuItem";
            this.addEntryToolStripMenuItem.Text = "Add Entry";
            this.addEntryToolStripMenuItem.Click += new System.EventHandler(this.addEntryToolStripMenuItem_Click);
            // 
            // editEntryToolStripMenuItem
            // 
            this.editEntryToolStripMenuItem.Name = "editEntryToolStripMenuItem";
            this.editEntryToolStripMenuItem.Text = "Edit Entry";
            this.editEntryToolStripMenuItem.Click += new System.EventHandler(this.editEntryToolStripMenuItem_Click);
            // 
            // deleteEnrtyToolStripMenuItem
            // 
            this.deleteEnrtyToolStripMenuItem.Name = "deleteEnrtyToolStripMenuItem";
            this.deleteEnrtyToolStripMenuItem.Text = "Delete Entry";
            this.deleteEnrtyToolStripMenuItem.Click += new System.EventHandler(this.deleteEnrtyToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // addDiskToolStripMenuItem
            // 
            this.addDiskToolStripMenuItem.Name = "addDiskToolStripMenuItem";
            this.addDiskToolStripMenuItem.Text = "Add Disk";
            this.addDiskToolStripMenuItem.Click += new System.EventHandler(this.addDiskToolStripMenuItem_Click);
            // 
            // deleteDiskToolStripMenuItem
            // 
            this.deleteDiskToolStripMenuItem.Name = "deleteDiskToolStripMenuItem";
            this.deleteDiskToolStripMenuItem.Text = "Delete Disk";
            this.deleteDiskToolStripMenuItem.Click += new System.EventHandler(this.deleteDiskToolStripMenuItem_Click);
            // 
            // markCompleteToolStripMenuItem
            // 
            this.markCompleteToolStripMenuItem.Name = "markCompleteToolStripMenuItem";
            this.markCompleteToolStripMenuItem.Text = "Mark Complete";
            this.markCompleteToolStripMenuItem.Click += new System.EventHandler(this.markCompleteToolStripMenuItem_Click);
            // 
            // unmarkCompleteToolStripMenuItem
            // 
            this.unmarkCompleteToolStripMenuItem.Name = "unmarkCompleteToolStripMenuItem";
            this.unmarkCompleteToolStripMenuItem.Text = "Unmark Complete";
            this.unmarkCompleteToolStripMenuItem.Click += new System.EventHandler(this.unmarkCompleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // driveFilepathSortToolStripMenuItem
            // 
            this.driveFilepathSortToolStripMenuItem.Name = "driveFilepathSortToolStripMenuItem";
            this.driveFilepathSortToolStripMenuItem.Text = "Drive/File Path Sort";
            this.driveFilepathSortToolStripMenuItem.Click += new System.EventHandler(this.driveFilepathSortToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // folderSizeToolStripMenuItem
            // 
            this.folderSizeToolStripMenuItem.Name = "folderSizeToolStripMenuItem";
            this.folderSizeToolStripMenuItem.Text = "Folder Size";
            this.folderSizeToolStripMenuItem.Click += new System.EventHandler(this.folderSizeToolStripMenuItem_Click);
            // 
            // getSubfoldersToolStripMenuItem
            // 
            this.getSubfoldersToolStripMenuItem.Name = "getSubfoldersToolStripMenuItem";
            this.getSubfoldersToolStripMenuItem.Text = "Get Subfolders";
            this.getSubfoldersToolStripMenuItem.Click += new System.EventHandler(this.getSubfoldersToolStripMenuItem_Click);
            // 
            // sourcegroup
            // 
            this.sourcegroup.Controls.Add(this.sourceServerCaption);
            this.sourcegroup.Controls.Add(this.whsv1);
            this.sourcegroup.Controls.Add(this.sourceUserCaption);
            this.sourcegroup.Controls.Add(this.whsuserID);
            this.sourcegroup.Controls.Add(this.sourcePasswordCaption);
            this.sourcegroup.Controls.Add(this.whsPW);
            this.sourcegroup.Controls.Add(this.progressBar1);
            this.sourcegroup.Controls.Add(this.stop);
            this.sourcegroup.Controls.Add(this.infotext1);
            this.sourcegroup.Controls.Add(this.setSourceScenario);
            this.sourcegroup.Location = new System.Drawing.Point(8, 27);
            this.sourcegroup.Name = "sourcegroup";
            this.sourcegroup.Size = new System.Drawing.Size(205, 152);
            this.sourcegroup.TabStop = false;
            this.sourcegroup.Text = "Old Server (source)";
            this.sourcegroup.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.sourcegroup_MouseDoubleClick);
            // 
            // sourceServerCaption
            // 
            this.sourceServerCaption.AutoSize = true;
            this.sourceServerCaption.Text = "Server:";
            this.sourceServerCaption.Location = new System.Drawing.Point(6, 19);
            this.sourceServerCaption.Name = "sourceServerCaption";
            this.sourceServerCaption.Size = new System.Drawing.Size(54, 13);
            // 
            // whsv1
            // 
            this.whsv1.FormattingEnabled = true;
            this.whsv1.Location = new System.Drawing.Point(62, 16);
            this.whsv1.Name = "whsv1";
            this.whsv1.Size = new System.Drawing.Size(135, 21);
            // 
            // sourceUserCaption
            // 
            this.sourceUserCaption.AutoSize = true;
            this.sourceUserCaption.Text = "User:";
            this.sourceUserCaption.Location = new System.Drawing.Point(6, 43);
            this.sourceUserCaption.Name = "sourceUserCaption";
            this.sourceUserCaption.Size = new System.Drawing.Size(54, 13);
            // 
            // whsuserID
            // 
            this.whsuserID.Location = new System.Drawing.Point(62, 40);
            this.whsuserID.Name = "whsuserID";
            this.whsuserID.Size = new System.Drawing.Size(135, 20);
            // 
            // sourcePasswordCaption
            // 
            this.sourcePasswordCaption.AutoSize = true;
            this.sourcePasswordCaption.Text = "Password:";
            this.sourcePasswordCaption.Location = new System.Drawing.Point(6, 67);
            this.sourcePasswordCaption.Name = "sourcePasswordCaption";
            this.sourcePasswordCaption.Size = new System.Drawing.Size(56, 13);
            // 
            // whsPW
            // 
            this.whsPW.PasswordChar = '*';
            this.whsPW.Location = new System.Drawing.Point(62, 64);
            this.whsPW.Name = "whsPW";
            this.whsPW.Size = new System.Drawing.Size(135, 20);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 91);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(120, 16);
            // 
            // stop
            // 
            this.stop.Text = "Stop";
            this.stop.UseVisualStyleBackColor = true;
            this.stop.Visible = false;
            this.stop.Location = new System.Drawing.Point(135, 88);
            this.stop.Name = "stop";
            this.stop.Size = new System.Drawing.Size(62, 22);
            this.stop.Click += new System.EventHandler(this.stop_Click);
            // 
            // infotext1
            // 
            this.infotext1.Location = new System.Drawing.Point(6, 113);
            this.infotext1.Name = "infotext1";
            this.infotext1.Size = new System.Drawing.Size(191, 13);
            // 
            // setSourceScenario
            // 
            this.setSourceScenario.AutoSize = true;
            this.setSourceScenario.Text = "Copy from DE shares on this server";
            this.setSourceScenario.UseVisualStyleBackColor = true;
            this.setSourceScenario.Location = new System.Drawing.Point(9, 129);
            this.setSourceScenario.Name = "setSourceScenario";
            this.setSourceScenario.Size = new System.Drawing.Size(190, 17);
            // 
            // targetgroup
            // 
            this.targetgroup.Controls.Add(this.targetServerCaption);
            this.targetgroup.Controls.Add(this.whs2011);
            this.targetgroup.Controls.Add(this.targetUserCaption);
            this.targetgroup.Controls.Add(this.whs2011userID);
            this.targetgroup.Controls.Add(this.targetPasswordCaption);
            this.targetgroup.Controls.Add(this.adminpw);
            this.targetgroup.Controls.Add(this.progressBar2);
            this.targetgroup.Controls.Add(this.stop2);
            this.targetgroup.Controls.Add(this.infotext2);
            this.targetgroup.Controls.Add(this.setTargetScenario);
            this.targetgroup.Location = new System.Drawing.Point(217, 27);
            this.targetgroup.Name = "targetgroup";
            this.targetgroup.Size = new System.Drawing.Size(205, 152);
            this.targetgroup.TabStop = false;
            this.targetgroup.Text = "New Server (target)";
            this.targetgroup.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.targetgroup_MouseDoubleClick);
            // 
            // targetServerCaption
            // 
            this.targetServerCaption.AutoSize = true;
            this.targetServerCaption.Text = "Server:";
            this.targetServerCaption.Location = new System.Drawing.Point(6, 19);
            this.targetServerCaption.Name = "targetServerCaption";
            this.targetServerCaption.Size = new System.Drawing.Size(54, 13);
            // 
            // whs2011
            // 
            this.whs2011.FormattingEnabled = true;
            this.whs2011.Location = new System.Drawing.Point(62, 16);
            this.whs2011.Name = "whs2011";
            this.whs2011.Size = new System.Drawing.Size(135, 21);
            // 
            // targetUserCaption
            // 
            this.targetUserCaption.AutoSize = true;
            this.targetUserCaption.Text = "User:";
            this.targetUserCaption.Location = new System.Drawing.Point(6, 43);
            this.targetUserCaption.Name = "targetUserCaption";
            this.targetUserCaption.Size = new System.Drawing.Size(54, 13);
            // 
            // whs2011userID
            // 
            this.whs2011userID.Location = new System.Drawing.Point(62, 40);
            this.whs2011userID.Name = "whs2011userID";
            this.whs2011userID.Size = new System.Drawing.Size(135, 20);
            // 
            // targetPasswordCaption
            // 
            this.targetPasswordCaption.AutoSize = true;
            this.targetPasswordCaption.Text = "Password:";
            this.targetPasswordCaption.Location = new System.Drawing.Point(6, 67);
            this.targetPasswordCaption.Name = "targetPasswordCaption";
            this.targetPasswordCaption.Size = new System.Drawing.Size(56, 13);
            // 
            // adminpw
            // 
            this.adminpw.PasswordChar = '*';
            this.adminpw.Location = new System.Drawing.Point(62, 64);
            this.adminpw.Name = "adminpw";
            this.adminpw.Size = new System.Drawing.Size(135, 20);
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(9, 91);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(120, 16);
            // 
            // stop2
            // 
            this.stop2.Text = "Stop";
            this.stop2.UseVisualStyleBackColor = true;
            this.stop2.Visible = false;
            this.stop2.Location = new System.Drawing.Point(135, 88);
            this.stop2.Name = "stop2";
            this.stop2.Size = new System.Drawing.Size(62, 22);
            this.stop2.Click += new System.EventHandler(this.stop2_Click);
            // 
            // infotext2
            // 
            this.infotext2.Location = new System.Drawing.Point(6, 113);
            this.infotext2.Name = "infotext2";
            this.infotext2.Size = new System.Drawing.Size(191, 13);
            // 
            // setTargetScenario
            // 
            this.setTargetScenario.AutoSize = true;
            this.setTargetScenario.Text = "Copy to ServerFolders on this server";
            this.setTargetScenario.UseVisualStyleBackColor = true;
            this.setTargetScenario.Location = new System.Drawing.Point(9, 129);
            this.setTargetScenario.Name = "setTargetScenario";
            this.setTargetScenario.Size = new System.Drawing.Size(190, 17);
            // 
            // modegroup
            // 
            this.modegroup.Controls.Add(this.radioButton1);
            this.modegroup.Controls.Add(this.radioButton2);
            this.modegroup.Controls.Add(this.radioButton3);
            this.modegroup.Controls.Add(this.radioButton4);
            this.modegroup.Controls.Add(this.tooltipspanel);
            this.modegroup.Controls.Add(this.copyscript);
            this.modegroup.Controls.Add(this.go);
            this.modegroup.Controls.Add(this.pictureBox1);
            this.modegroup.Location = new System.Drawing.Point(426, 27);
            this.modegroup.Name = "modegroup";
            this.modegroup.Size = new System.Drawing.Size(190, 152);
            this.modegroup.TabStop = false;
            this.modegroup.Text = "Mode";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Text = "Plan";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Checked = true;
            this.radioButton1.TabStop = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(80, 17);
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Text = "RichCopy";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Location = new System.Drawing.Point(90, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(80, 17);
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Text = "Custom";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.Location = new System.Drawing.Point(8, 34);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(80, 17);
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Text = "Beyond Compare";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Location = new System.Drawing.Point(90, 34);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(98, 17);
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // tooltipspanel
            // 
            this.tooltipspanel.Controls.Add(this.ttOn);
            this.tooltipspanel.Controls.Add(this.ttOff);
            this.tooltipspanel.Location = new System.Drawing.Point(8, 54);
            this.tooltipspanel.Name = "tooltipspanel";
            this.tooltipspanel.Size = new System.Drawing.Size(80, 38);
            // 
            // ttOn
            // 
            this.ttOn.AutoSize = true;
            this.ttOn.Text = "Tips on";
            this.ttOn.UseVisualStyleBackColor = true;
            this.ttOn.Location = new System.Drawing.Point(0, 0);
            this.ttOn.Name = "ttOn";
            this.ttOn.Size = new System.Drawing.Size(70, 17);
            // 
            // ttOff
            // 
            this.ttOff.AutoSize = true;
            this.ttOff.Text = "Tips off";
            this.ttOff.UseVisualStyleBackColor = true;
            this.ttOff.Location = new System.Drawing.Point(0, 19);
            this.ttOff.Name = "ttOff";
            this.ttOff.Size = new System.Drawing.Size(70, 17);
            // 
            // copyscript
            // 
            this.copyscript.Location = new System.Drawing.Point(8, 96);
            this.copyscript.Name = "copyscript";
            this.copyscript.Size = new System.Drawing.Size(174, 20);
            // 
            // go
            // 
            this.go.Text = "GO";
            this.go.UseVisualStyleBackColor = true;
            this.go.Visible = false;
            this.go.Location = new System.Drawing.Point(8, 122);
            this.go.Name = "go";
            this.go.Size = new System.Drawing.Size(50, 24);
            this.go.Click += new System.EventHandler(this.go_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = PlanForm.Properties.Resources.whsplan;
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Location = new System.Drawing.Point(64, 118);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(118, 30);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(17, 187);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(186, 258);
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // listView2
            // 
            this.listView2.AllowDrop = true;
            this.listView2.FullRowSelect = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(210, 187);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(300, 200);
            this.listView2.Tag = "label2";
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.Visible = false;
            // 
            // listView3
            // 
            this.listView3.AllowDrop = true;
            this.listView3.FullRowSelect = true;
            this.listView3.HideSelection = false;
            this.listView3.Location = new System.Drawing.Point(514, 187);
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(300, 200);
            this.listView3.Tag = "label3";
            this.listView3.UseCompatibleStateImageBehavior = false;
            this.listView3.View = System.Windows.Forms.View.Details;
            this.listView3.Visible = false;
            // 
            // listView4
            // 
            this.listView4.AllowDrop = true;
            this.listView4.FullRowSelect = true;
            this.listView4.HideSelection = false;
            this.listView4.Location = new System.Drawing.Point(818, 187);
            this.listView4.MultiSelect = false;
            this.listView4.Name = "listView4";
            this.listView4.Size = new System.Drawing.Size(300, 200);
            this.listView4.Tag = "label4";
            this.listView4.UseCompatibleStateImageBehavior = false;
            this.listView4.View = System.Windows.Forms.View.Details;
            this.listView4.Visible = false;
            // 
            // listView5
            // 
            this.listView5.AllowDrop = true;
            this.listView5.FullRowSelect = true;
            this.listView5.HideSelection = false;
            this.listView5.Location = new System.Drawing.Point(210, 405);
            this.listView5.MultiSelect = false;
            this.listView5.Name = "listView5";
            this.listView5.Size = new System.Drawing.Size(300, 200);
            this.listView5.Tag = "label5";
            this.listView5.UseCompatibleStateImageBehavior = false;
            this.listView5.View = System.Windows.Forms.View.Details;
            this.listView5.Visible = false;
            // 
            // listView6
            // 
            this.listView6.AllowDrop = true;
            this.listView6.FullRowSelect = true;
            this.listView6.HideSelection = false;
            this.listView6.Location = new System.Drawing.Point(514, 405);
            this.listView6.MultiSelect = false;
            this.listView6.Name = "listView6";
            this.listView6.Size = new System.Drawing.Size(300, 200);
            this.listView6.Tag = "label6";
            this.listView6.UseCompatibleStateImageBehavior = false;
            this.listView6.View = System.Windows.Forms.View.Details;
            this.listView6.Visible = false;
            // 
            // listView7
            // 
            this.listView7.AllowDrop = true;
            this.listView7.FullRowSelect = true;
            this.listView7.HideSelection = false;
            this.listView7.Location = new System.Drawing.Point(818, 405);
            this.listView7.MultiSelect = false;
            this.listView7.Name = "listView7";
            this.listView7.Size = new System.Drawing.Size(300, 200);
            this.listView7.Tag = "label7";
            this.listView7.UseCompatibleStateImageBehavior = false;
            this.listView7.View = System.Windows.Forms.View.Details;
            this.listView7.Visible = false;
            // 
            // listView8
            // 
            this.listView8.AllowDrop = true;
            this.listView8.FullRowSelect = true;
            this.listView8.HideSelection = false;
            this.listView8.Location = new System.Drawing.Point(210, 623);
            this.listView8.MultiSelect = false;
            this.listView8.Name = "listView8";
            this.listView8.Size = new System.Drawing.Size(300, 200);
            this.listView8.Tag = "label8";
            this.listView8.UseCompatibleStateImageBehavior = false;
            this.listView8.View = System.Windows.Forms.View.Details;
            this.listView8.Visible = false;
            // 
            // listView9
            // 
            this.listView9.AllowDrop = true;
            this.listView9.FullRowSelect = true;
            this.listView9.HideSelection = false;
            this.listView9.Location = new System.Drawing.Point(514, 623);
            this.listView9.MultiSelect = false;
            this.listView9.Name = "listView9";
            this.listView9.Size = new System.Drawing.Size(300, 200);
            this.listView9.Tag = "label9";
            this.listView9.UseCompatibleStateImageBehavior = false;
            this.listView9.View = System.Windows.Forms.View.Details;
            this.listView9.Visible = false;
            // 
            // listView10
            // 
            this.listView10.AllowDrop = true;
            this.listView10.FullRowSelect = true;
            this.listView10.HideSelection = false;
            this.listView10.Location = new System.Drawing.Point(818, 623);
            this.listView10.MultiSelect = false;
            this.listView10.Name = "listView10";
            this.listView10.Size = new System.Drawing.Size(300, 200);
            this.listView10.Tag = "label10";
            this.listView10.UseCompatibleStateImageBehavior = false;
            this.listView10.View = System.Windows.Forms.View.Details;
            this.listView10.Visible = false;
            // 
            // listView11
            // 
            this.listView11.AllowDrop = true;
            this.listView11.FullRowSelect = true;
            this.listView11.HideSelection = false;
            this.listView11.Location = new System.Drawing.Point(210, 841);
            this.listView11.MultiSelect = false;
            this.listView11.Name = "listView11";
            this.listView11.Size = new System.Drawing.Size(300, 200);
            this.listView11.Tag = "label11";
            this.listView11.UseCompatibleStateImageBehavior = false;
            this.listView11.View = System.Windows.Forms.View.Details;
            this.listView11.Visible = false;
            // 
            // listView12
            // 
            this.listView12.AllowDrop = true;
            this.listView12.FullRowSelect = true;
            this.listView12.HideSelection = false;
            this.listView12.Location = new System.Drawing.Point(514, 841);
            this.listView12.MultiSelect = false;
            this.listView12.Name = "listView12";
            this.listView12.Size = new System.Drawing.Size(300, 200);
            this.listView12.Tag = "label12";
            this.listView12.UseCompatibleStateImageBehavior = false;
            this.listView12.View = System.Windows.Forms.View.Details;
            this.listView12.Visible = false;
            // 
            // listView13
            // 
            this.listView13.AllowDrop = true;
            this.listView13.FullRowSelect = true;
            this.listView13.HideSelection = false;
            this.listView13.Location = new System.Drawing.Point(818, 841);
            this.listView13.MultiSelect = false;
            this.listView13.Name = "listView13";
            this.listView13.Size = new System.Drawing.Size(300, 200);
            this.listView13.Tag = "label13";
            this.listView13.UseCompatibleStateImageBehavior = false;
            this.listView13.View = System.Windows.Forms.View.Details;
            this.listView13.Visible = false;
            // 
            // listView14
            // 
            this.listView14.AllowDrop = true;
            this.listView14.FullRowSelect = true;
            this.listView14.HideSelection = false;
            this.listView14.Location = new System.Drawing.Point(210, 1059);
            this.listView14.MultiSelect = false;
            this.listView14.Name = "listView14";
            this.listView14.Size = new System.Drawing.Size(300, 200);
            this.listView14.Tag = "label14";
            this.listView14.UseCompatibleStateImageBehavior = false;
            this.listView14.View = System.Windows.Forms.View.Details;
            this.listView14.Visible = false;
            // 
            // listView15
            // 
            this.listView15.AllowDrop = true;
            this.listView15.FullRowSelect = true;
            this.listView15.HideSelection = false;
            this.listView15.Location = new System.Drawing.Point(514, 1059);
            this.listView15.MultiSelect = false;
            this.listView15.Name = "listView15";
            this.listView15.Size = new System.Drawing.Size(300, 200);
            this.listView15.Tag = "label15";
            this.listView15.UseCompatibleStateImageBehavior = false;
            this.listView15.View = System.Windows.Forms.View.Details;
            this.listView15.Visible = false;
            // 
            // listView16
            // 
            this.listView16.AllowDrop = true;
            this.listView16.FullRowSelect = true;
            this.listView16.HideSelection = false;
            this.listView16.Location = new System.Drawing.Point(818, 1059);
            this.listView16.MultiSelect = false;
            this.listView16.Name = "listView16";
            this.listView16.Size = new System.Drawing.Size(300, 200);
            this.listView16.Tag = "label16";
            this.listView16.UseCompatibleStateImageBehavior = false;
            this.listView16.View = System.Windows.Forms.View.Details;
            this.listView16.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(220, 390);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.Text = "WHS 2011";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Location = new System.Drawing.Point(524, 390);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.Text = "WHS 2011";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Location = new System.Drawing.Point(828, 390);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.Text = "WHS 2011";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Location = new System.Drawing.Point(220, 608);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.Text = "WHS 2011";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Location = new System.Drawing.Point(524, 608);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.Text = "WHS 2011";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label7.Location = new System.Drawing.Point(828, 608);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.Text = "WHS 2011";
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Location = new System.Drawing.Point(220, 826);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.Text = "WHS 2011";
            this.label8.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.DarkBlue;
            this.label9.Location = new System.Drawing.Point(524, 826);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 13);
            this.label9.Text = "WHS 2011";
            this.label9.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.DarkBlue;
            this.label10.Location = new System.Drawing.Point(828, 826);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 13);
            this.label10.Text = "WHS 2011";
            this.label10.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.DarkBlue;
            this.label11.Location = new System.Drawing.Point(220, 1044);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(61, 13);
            this.label11.Text = "WHS 2011";
            this.label11.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.DarkBlue;
            this.label12.Location = new System.Drawing.Point(524, 1044);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(61, 13);
            this.label12.Text = "WHS 2011";
            this.label12.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.DarkBlue;
            this.label13.Location = new System.Drawing.Point(828, 1044);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 13);
            this.label13.Text = "WHS 2011";
            this.label13.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.DarkBlue;
            this.label14.Location = new System.Drawing.Point(220, 1262);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(61, 13);
            this.label14.Text = "WHS 2011";
            this.label14.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.DarkBlue;
            this.label15.Location = new System.Drawing.Point(524, 1262);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 13);
            this.label15.Text = "WHS 2011";
            this.label15.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.DarkBlue;
            this.label16.Location = new System.Drawing.Point(828, 1262);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 13);
            this.label16.Text = "WHS 2011";
            this.label16.Visible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Migration plans (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Migration plans (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // whsmigrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.sourcegroup);
            this.Controls.Add(this.targetgroup);
            this.Controls.Add(this.modegroup);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.listView3);
            this.Controls.Add(this.listView4);
            this.Controls.Add(this.listView5);
            this.Controls.Add(this.listView6);
            this.Controls.Add(this.listView7);
            this.Controls.Add(this.listView8);
            this.Controls.Add(this.listView9);
            this.Controls.Add(this.listView10);
            this.Controls.Add(this.listView11);
            this.Controls.Add(this.listView12);
            this.Controls.Add(this.listView13);
            this.Controls.Add(this.listView14);
            this.Controls.Add(this.listView15);
            this.Controls.Add(this.listView16);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "whsmigrate";
            this.Text = "WHS Migration Assistant";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.sourcegroup.ResumeLayout(false);
            this.sourcegroup.PerformLayout();
            this.targetgroup.ResumeLayout(false);
            this.targetgroup.PerformLayout();
            this.modegroup.ResumeLayout(false);
            this.modegroup.PerformLayout();
            this.tooltipspanel.ResumeLayout(false);
            this.tooltipspanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.GroupBox sourcegroup;
        private System.Windows.Forms.Label sourceServerCaption;
        private System.Windows.Forms.ComboBox whsv1;
        private System.Windows.Forms.Label sourceUserCaption;
        private System.Windows.Forms.TextBox whsuserID;
        private System.Windows.Forms.Label sourcePasswordCaption;
        private System.Windows.Forms.TextBox whsPW;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button stop;
        private System.Windows.Forms.Label infotext1;
        private System.Windows.Forms.CheckBox setSourceScenario;
        private System.Windows.Forms.GroupBox targetgroup;
        private System.Windows.Forms.Label targetServerCaption;
        private System.Windows.Forms.ComboBox whs2011;
        private System.Windows.Forms.Label targetUserCaption;
        private System.Windows.Forms.TextBox whs2011userID;
        private System.Windows.Forms.Label targetPasswordCaption;
        private System.Windows.Forms.TextBox adminpw;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Button stop2;
        private System.Windows.Forms.Label infotext2;
        private System.Windows.Forms.CheckBox setTargetScenario;
        private System.Windows.Forms.GroupBox modegroup;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Panel tooltipspanel;
        private System.Windows.Forms.RadioButton ttOn;
        private System.Windows.Forms.RadioButton ttOff;
        private System.Windows.Forms.TextBox copyscript;
        private System.Windows.Forms.Button go;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ListView listView4;
        private System.Windows.Forms.ListView listView5;
        private System.Windows.Forms.ListView listView6;
        private System.Windows.Forms.ListView listView7;
        private System.Windows.Forms.ListView listView8;
        private System.Windows.Forms.ListView listView9;
        private System.Windows.Forms.ListView listView10;
        private System.Windows.Forms.ListView listView11;
        private System.Windows.Forms.ListView listView12;
        private System.Windows.Forms.ListView listView13;
        private System.Windows.Forms.ListView listView14;
        private System.Windows.Forms.ListView listView15;
        private System.Windows.Forms.ListView listView16;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadPlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savePlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetPlan;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setRichCopyLocation;
        private System.Windows.Forms.ToolStripMenuItem setBeyondCompareLocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAlternateCredentials;
        private System.Windows.Forms.ToolStripMenuItem mapNetworkDriveUsingWHSV1CredentialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapNetworkDriveUsingWHS2011CredentialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unmapdrive;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem physicalDiskInventoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem popServers;
        private System.Windows.Forms.ToolStripMenuItem wHSMigrationAssistantProV10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem howToSetupAPlanManuallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem howToUseAutomationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySharestoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMappedtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyLocaltoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyFromDEtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyDiskToVolume;
        private System.Windows.Forms.ToolStripMenuItem autocopytoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inventorytoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addEntryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editEntryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteEnrtyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem addDiskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDiskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markCompleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unmarkCompleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem driveFilepathSortToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem folderSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getSubfoldersToolStripMenuItem;
        private ListViewColumnSorter lvwColumnSorter;
        private ListViewColumnSorter tvwColumnSorter;
        private int dragIndex;
    }
}
