namespace StarProLite {
    partial class MainFrm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            OutlookStyleControls.OutlookBarButton outlookBarButton1 = new OutlookStyleControls.OutlookBarButton();
            OutlookStyleControls.OutlookBarButton outlookBarButton2 = new OutlookStyleControls.OutlookBarButton();
            OutlookStyleControls.OutlookBarButton outlookBarButton3 = new OutlookStyleControls.OutlookBarButton();
            OutlookStyleControls.OutlookBarButton outlookBarButton4 = new OutlookStyleControls.OutlookBarButton();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancelReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpTopics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tbMain = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStart = new System.Windows.Forms.ToolStripButton();
            this.toolCancelReport = new System.Windows.Forms.ToolStripButton();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAbout = new System.Windows.Forms.ToolStripButton();
            this.statMain = new System.Windows.Forms.StatusStrip();
            this.statStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.statProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.statCancel = new System.Windows.Forms.ToolStripSplitButton();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitLeft = new System.Windows.Forms.SplitContainer();
            this.treeMain = new System.Windows.Forms.TreeView();
            this.mnuPopupProject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popNew = new System.Windows.Forms.ToolStripMenuItem();
            this.popDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.popOpenFileInLoc = new System.Windows.Forms.ToolStripMenuItem();
            this.popDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.pnlSideTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlReports = new System.Windows.Forms.Panel();
            this.pnlData = new System.Windows.Forms.Panel();
            this.tmrFile = new System.Windows.Forms.Timer(this.components);
            this.hFile = new System.ComponentModel.BackgroundWorker();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.hSplash = new System.ComponentModel.BackgroundWorker();
            this.hRef = new System.ComponentModel.BackgroundWorker();
            this.outlookMain = new OutlookStyleControls.OutlookBar();
            this.projSettingsFrm1 = new StarProLite.ProjSettingsFrm();
            this.reportFrm1 = new StarProLite.ReportFrm();
            this.dataFileFrm1 = new StarProLite.DataFileFrm();
            this.mnuMain.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.statMain.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitLeft.Panel1.SuspendLayout();
            this.splitLeft.Panel2.SuspendLayout();
            this.splitLeft.SuspendLayout();
            this.mnuPopupProject.SuspendLayout();
            this.pnlSideTitle.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.pnlReports.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuTools,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(742, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "Menu";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuImport,
            this.toolStripSeparator1,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(35, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuNew.Image")));
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(144, 22);
            this.mnuNew.Text = "New Project...";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuImport
            // 
            this.mnuImport.Image = ((System.Drawing.Image)(resources.GetObject("mnuImport.Image")));
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(144, 22);
            this.mnuImport.Text = "Import Files...";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(141, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(144, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStart,
            this.mnuCancelReport,
            this.mnuRefresh,
            this.toolStripSeparator4,
            this.mnuSettings});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(44, 20);
            this.mnuTools.Text = "&Tools";
            // 
            // mnuStart
            // 
            this.mnuStart.Image = ((System.Drawing.Image)(resources.GetObject("mnuStart.Image")));
            this.mnuStart.Name = "mnuStart";
            this.mnuStart.Size = new System.Drawing.Size(198, 22);
            this.mnuStart.Text = "Start Processing";
            this.mnuStart.Click += new System.EventHandler(this.mnuStart_Click);
            // 
            // mnuCancelReport
            // 
            this.mnuCancelReport.Enabled = false;
            this.mnuCancelReport.Image = ((System.Drawing.Image)(resources.GetObject("mnuCancelReport.Image")));
            this.mnuCancelReport.Name = "mnuCancelReport";
            this.mnuCancelReport.Size = new System.Drawing.Size(198, 22);
            this.mnuCancelReport.Text = "Cancel Report Generation";
            this.mnuCancelReport.Click += new System.EventHandler(this.mnuCancelReport_Click);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnuRefresh.Image")));
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Size = new System.Drawing.Size(198, 22);
            this.mnuRefresh.Text = "Refresh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(195, 6);
            // 
            // mnuSettings
            // 
            this.mnuSettings.Image = ((System.Drawing.Image)(resources.GetObject("mnuSettings.Image")));
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(198, 22);
            this.mnuSettings.Text = "Options...";
            this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpTopics,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(40, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpTopics
            // 
            this.mnuHelpTopics.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelpTopics.Image")));
            this.mnuHelpTopics.Name = "mnuHelpTopics";
            this.mnuHelpTopics.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelpTopics.Size = new System.Drawing.Size(229, 22);
            this.mnuHelpTopics.Text = "Help Topics...";
            this.mnuHelpTopics.Visible = false;
            this.mnuHelpTopics.Click += new System.EventHandler(this.mnuHelpTopics_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Image = ((System.Drawing.Image)(resources.GetObject("mnuAbout.Image")));
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(229, 22);
            this.mnuAbout.Text = "&About BRILALIN RAPID™ StarPro Lite";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tbMain
            // 
            this.tbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolStripSeparator2,
            this.toolStart,
            this.toolCancelReport,
            this.toolRefresh,
            this.toolSettings,
            this.toolStripSeparator3,
            this.toolAbout});
            this.tbMain.Location = new System.Drawing.Point(0, 24);
            this.tbMain.Name = "tbMain";
            this.tbMain.Size = new System.Drawing.Size(742, 25);
            this.tbMain.TabIndex = 1;
            this.tbMain.Text = "Toolbar";
            // 
            // toolNew
            // 
            this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(23, 22);
            this.toolNew.Text = "New Project...";
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStart
            // 
            this.toolStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStart.Image")));
            this.toolStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStart.Name = "toolStart";
            this.toolStart.Size = new System.Drawing.Size(23, 22);
            this.toolStart.Text = "Start Processing";
            this.toolStart.Click += new System.EventHandler(this.toolStart_Click);
            // 
            // toolCancelReport
            // 
            this.toolCancelReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCancelReport.Enabled = false;
            this.toolCancelReport.Image = ((System.Drawing.Image)(resources.GetObject("toolCancelReport.Image")));
            this.toolCancelReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCancelReport.Name = "toolCancelReport";
            this.toolCancelReport.Size = new System.Drawing.Size(23, 22);
            this.toolCancelReport.Text = "Cancel Report Generation";
            this.toolCancelReport.Click += new System.EventHandler(this.toolCancelReport_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(23, 22);
            this.toolRefresh.Text = "Refresh";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolSettings
            // 
            this.toolSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolSettings.Image")));
            this.toolSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSettings.Name = "toolSettings";
            this.toolSettings.Size = new System.Drawing.Size(23, 22);
            this.toolSettings.Text = "Options...";
            this.toolSettings.Click += new System.EventHandler(this.toolSettings_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolAbout
            // 
            this.toolAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolAbout.Image")));
            this.toolAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAbout.Name = "toolAbout";
            this.toolAbout.Size = new System.Drawing.Size(23, 22);
            this.toolAbout.Text = "About BRILALIN RAPID™ StarPro Lite";
            this.toolAbout.Click += new System.EventHandler(this.toolAbout_Click);
            // 
            // statMain
            // 
            this.statMain.BackColor = System.Drawing.Color.Transparent;
            this.statMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statMain.BackgroundImage")));
            this.statMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statStatus,
            this.statProgress,
            this.statCancel});
            this.statMain.Location = new System.Drawing.Point(0, 444);
            this.statMain.Name = "statMain";
            this.statMain.Size = new System.Drawing.Size(742, 22);
            this.statMain.TabIndex = 2;
            // 
            // statStatus
            // 
            this.statStatus.Name = "statStatus";
            this.statStatus.Size = new System.Drawing.Size(38, 17);
            this.statStatus.Text = "Ready";
            // 
            // statProgress
            // 
            this.statProgress.MarqueeAnimationSpeed = 10;
            this.statProgress.Name = "statProgress";
            this.statProgress.Size = new System.Drawing.Size(140, 16);
            this.statProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.statProgress.Visible = false;
            // 
            // statCancel
            // 
            this.statCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.statCancel.DropDownButtonWidth = 0;
            this.statCancel.Image = ((System.Drawing.Image)(resources.GetObject("statCancel.Image")));
            this.statCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statCancel.Name = "statCancel";
            this.statCancel.Size = new System.Drawing.Size(21, 20);
            this.statCancel.Text = "Cancel";
            this.statCancel.Visible = false;
            this.statCancel.ButtonClick += new System.EventHandler(this.statCancel_ButtonClick);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 49);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.splitLeft);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.pnlSettings);
            this.splitMain.Panel2.Controls.Add(this.pnlReports);
            this.splitMain.Panel2.Controls.Add(this.pnlData);
            this.splitMain.Size = new System.Drawing.Size(742, 395);
            this.splitMain.SplitterDistance = 200;
            this.splitMain.TabIndex = 3;
            // 
            // splitLeft
            // 
            this.splitLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitLeft.Location = new System.Drawing.Point(0, 0);
            this.splitLeft.Name = "splitLeft";
            this.splitLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitLeft.Panel1
            // 
            this.splitLeft.Panel1.Controls.Add(this.treeMain);
            this.splitLeft.Panel1.Controls.Add(this.pnlSideTitle);
            // 
            // splitLeft.Panel2
            // 
            this.splitLeft.Panel2.Controls.Add(this.outlookMain);
            this.splitLeft.Size = new System.Drawing.Size(200, 395);
            this.splitLeft.SplitterDistance = 266;
            this.splitLeft.TabIndex = 1;
            // 
            // treeMain
            // 
            this.treeMain.ContextMenuStrip = this.mnuPopupProject;
            this.treeMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeMain.HideSelection = false;
            this.treeMain.ImageIndex = 0;
            this.treeMain.ImageList = this.imgList;
            this.treeMain.Location = new System.Drawing.Point(0, 30);
            this.treeMain.Name = "treeMain";
            this.treeMain.SelectedImageIndex = 0;
            this.treeMain.Size = new System.Drawing.Size(200, 236);
            this.treeMain.TabIndex = 1;
            this.treeMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMain_AfterSelect);
            // 
            // mnuPopupProject
            // 
            this.mnuPopupProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popNew,
            this.popDelete,
            this.toolStripSeparator5,
            this.popOpenFileInLoc,
            this.popDeleteFile});
            this.mnuPopupProject.Name = "mnuPopup";
            this.mnuPopupProject.Size = new System.Drawing.Size(163, 98);
            this.mnuPopupProject.Opening += new System.ComponentModel.CancelEventHandler(this.mnuPopupProject_Opening);
            // 
            // popNew
            // 
            this.popNew.Image = ((System.Drawing.Image)(resources.GetObject("popNew.Image")));
            this.popNew.Name = "popNew";
            this.popNew.Size = new System.Drawing.Size(162, 22);
            this.popNew.Text = "New Project...";
            this.popNew.Click += new System.EventHandler(this.popNew_Click);
            // 
            // popDelete
            // 
            this.popDelete.Enabled = false;
            this.popDelete.Image = ((System.Drawing.Image)(resources.GetObject("popDelete.Image")));
            this.popDelete.Name = "popDelete";
            this.popDelete.Size = new System.Drawing.Size(162, 22);
            this.popDelete.Text = "Delete Project...";
            this.popDelete.Click += new System.EventHandler(this.popDelete_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(159, 6);
            // 
            // popOpenFileInLoc
            // 
            this.popOpenFileInLoc.Enabled = false;
            this.popOpenFileInLoc.Image = ((System.Drawing.Image)(resources.GetObject("popOpenFileInLoc.Image")));
            this.popOpenFileInLoc.Name = "popOpenFileInLoc";
            this.popOpenFileInLoc.Size = new System.Drawing.Size(162, 22);
            this.popOpenFileInLoc.Text = "Open File Location";
            this.popOpenFileInLoc.Click += new System.EventHandler(this.popOpenFileInLoc_Click);
            // 
            // popDeleteFile
            // 
            this.popDeleteFile.Enabled = false;
            this.popDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("popDeleteFile.Image")));
            this.popDeleteFile.Name = "popDeleteFile";
            this.popDeleteFile.Size = new System.Drawing.Size(162, 22);
            this.popDeleteFile.Text = "Delete File...";
            this.popDeleteFile.Click += new System.EventHandler(this.popDeleteFile_Click);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "project_small.png");
            this.imgList.Images.SetKeyName(1, "data_small.png");
            // 
            // pnlSideTitle
            // 
            this.pnlSideTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSideTitle.BackgroundImage")));
            this.pnlSideTitle.Controls.Add(this.lblTitle);
            this.pnlSideTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSideTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlSideTitle.Name = "pnlSideTitle";
            this.pnlSideTitle.Size = new System.Drawing.Size(200, 30);
            this.pnlSideTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(134, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Project Settings";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.projSettingsFrm1);
            this.pnlSettings.Location = new System.Drawing.Point(23, 45);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(240, 152);
            this.pnlSettings.TabIndex = 2;
            // 
            // pnlReports
            // 
            this.pnlReports.Controls.Add(this.reportFrm1);
            this.pnlReports.Location = new System.Drawing.Point(168, 245);
            this.pnlReports.Name = "pnlReports";
            this.pnlReports.Size = new System.Drawing.Size(201, 152);
            this.pnlReports.TabIndex = 1;
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.dataFileFrm1);
            this.pnlData.Location = new System.Drawing.Point(287, 45);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(240, 152);
            this.pnlData.TabIndex = 0;
            // 
            // tmrFile
            // 
            this.tmrFile.Interval = 10000;
            this.tmrFile.Tick += new System.EventHandler(this.tmrFile_Tick);
            // 
            // hFile
            // 
            this.hFile.WorkerReportsProgress = true;
            this.hFile.WorkerSupportsCancellation = true;
            this.hFile.DoWork += new System.ComponentModel.DoWorkEventHandler(this.hFile_DoWork);
            this.hFile.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.hFile_ProgressChanged);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Interval = 2000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // hSplash
            // 
            this.hSplash.DoWork += new System.ComponentModel.DoWorkEventHandler(this.hSplash_DoWork);
            // 
            // hRef
            // 
            this.hRef.WorkerReportsProgress = true;
            this.hRef.DoWork += new System.ComponentModel.DoWorkEventHandler(this.hRef_DoWork);
            // 
            // outlookMain
            // 
            this.outlookMain.BackColor = System.Drawing.SystemColors.Highlight;
            this.outlookMain.ButtonHeight = 30;
            outlookBarButton1.Enabled = true;
            outlookBarButton1.Image = ((System.Drawing.Image)(resources.GetObject("outlookBarButton1.Image")));
            outlookBarButton1.Tag = null;
            outlookBarButton1.Text = "Project Settings";
            outlookBarButton2.Enabled = true;
            outlookBarButton2.Image = ((System.Drawing.Image)(resources.GetObject("outlookBarButton2.Image")));
            outlookBarButton2.Tag = null;
            outlookBarButton2.Text = "Data Files";
            outlookBarButton3.Enabled = true;
            outlookBarButton3.Image = ((System.Drawing.Image)(resources.GetObject("outlookBarButton3.Image")));
            outlookBarButton3.Tag = null;
            outlookBarButton3.Text = "Reports";
            outlookBarButton4.Enabled = true;
            outlookBarButton4.Image = null;
            outlookBarButton4.Tag = null;
            outlookBarButton4.Text = "";
            this.outlookMain.Buttons.Add(outlookBarButton1);
            this.outlookMain.Buttons.Add(outlookBarButton2);
            this.outlookMain.Buttons.Add(outlookBarButton3);
            this.outlookMain.Buttons.Add(outlookBarButton4);
            this.outlookMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.outlookMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.outlookMain.Font = new System.Drawing.Font("Calibri", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outlookMain.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.outlookMain.GradientButtonHoverDark = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(192)))), ((int)(((byte)(91)))));
            this.outlookMain.GradientButtonHoverLight = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.outlookMain.GradientButtonNormalDark = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(166)))), ((int)(((byte)(225)))));
            this.outlookMain.GradientButtonNormalLight = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.outlookMain.GradientButtonSelectedDark = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(150)))), ((int)(((byte)(21)))));
            this.outlookMain.GradientButtonSelectedLight = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
            this.outlookMain.Location = new System.Drawing.Point(0, 0);
            this.outlookMain.Margin = new System.Windows.Forms.Padding(4);
            this.outlookMain.Name = "outlookMain";
            this.outlookMain.SelectedButton = outlookBarButton1;
            this.outlookMain.Size = new System.Drawing.Size(200, 134);
            this.outlookMain.TabIndex = 1;
            this.outlookMain.Click += new OutlookStyleControls.OutlookBar.ButtonClickEventHandler(this.outlookMain_Click);
            // 
            // projSettingsFrm1
            // 
            this.projSettingsFrm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projSettingsFrm1.Location = new System.Drawing.Point(0, 0);
            this.projSettingsFrm1.Name = "projSettingsFrm1";
            this.projSettingsFrm1.Size = new System.Drawing.Size(240, 152);
            this.projSettingsFrm1.TabIndex = 0;
            // 
            // reportFrm1
            // 
            this.reportFrm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportFrm1.Location = new System.Drawing.Point(0, 0);
            this.reportFrm1.Name = "reportFrm1";
            this.reportFrm1.Size = new System.Drawing.Size(201, 152);
            this.reportFrm1.TabIndex = 0;
            // 
            // dataFileFrm1
            // 
            this.dataFileFrm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFileFrm1.Location = new System.Drawing.Point(0, 0);
            this.dataFileFrm1.Name = "dataFileFrm1";
            this.dataFileFrm1.Size = new System.Drawing.Size(240, 152);
            this.dataFileFrm1.TabIndex = 0;
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(742, 466);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.statMain);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.MinimumSize = new System.Drawing.Size(750, 500);
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRILALIN RAPID™ StarPro Lite";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrm_FormClosing);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.statMain.ResumeLayout(false);
            this.statMain.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitLeft.Panel1.ResumeLayout(false);
            this.splitLeft.Panel2.ResumeLayout(false);
            this.splitLeft.ResumeLayout(false);
            this.mnuPopupProject.ResumeLayout(false);
            this.pnlSideTitle.ResumeLayout(false);
            this.pnlSideTitle.PerformLayout();
            this.pnlSettings.ResumeLayout(false);
            this.pnlReports.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStrip tbMain;
        private System.Windows.Forms.ToolStripButton toolSettings;
        private System.Windows.Forms.StatusStrip statMain;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitLeft;
        private OutlookStyleControls.OutlookBar outlookMain;
        private System.Windows.Forms.Panel pnlSideTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TreeView treeMain;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Panel pnlReports;
        private System.Windows.Forms.Panel pnlData;
        private System.Windows.Forms.Panel pnlSettings;
        private ProjSettingsFrm projSettingsFrm1;
        private ReportFrm reportFrm1;
        private DataFileFrm dataFileFrm1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuStart;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripButton toolStart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolAbout;
        private System.Windows.Forms.ToolStripStatusLabel statStatus;
        private System.Windows.Forms.ToolStripProgressBar statProgress;
        private System.Windows.Forms.Timer tmrFile;
        private System.ComponentModel.BackgroundWorker hFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ContextMenuStrip mnuPopupProject;
        private System.Windows.Forms.ToolStripMenuItem popNew;
        private System.Windows.Forms.ToolStripMenuItem popDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.Timer tmrRefresh;
        private System.ComponentModel.BackgroundWorker hSplash;
        private System.ComponentModel.BackgroundWorker hRef;
        private System.Windows.Forms.ToolStripMenuItem mnuImport;
        private System.Windows.Forms.ToolStripSplitButton statCancel;
        private System.Windows.Forms.ToolStripMenuItem mnuCancelReport;
        private System.Windows.Forms.ToolStripButton toolCancelReport;
        private System.Windows.Forms.ToolStripMenuItem popOpenFileInLoc;
        private System.Windows.Forms.ToolStripMenuItem popDeleteFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpTopics;
    }
}
