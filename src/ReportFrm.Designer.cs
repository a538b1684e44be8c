namespace StarProLite
{
    partial class ReportFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFrm));
            System.Windows.Forms.ListViewGroup grpDaily = new System.Windows.Forms.ListViewGroup("Daily Profile", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup grpCycle = new System.Windows.Forms.ListViewGroup("Cycle Profile", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup grpHistory = new System.Windows.Forms.ListViewGroup("History Report", System.Windows.Forms.HorizontalAlignment.Left);
            this.pnlLower = new System.Windows.Forms.Panel();
            this.lblReports = new System.Windows.Forms.Label();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lstDataFiles = new ControlEx.ListViewEx();
            this.colCycle = new System.Windows.Forms.ColumnHeader();
            this.colStation = new System.Windows.Forms.ColumnHeader();
            this.colFilename = new System.Windows.Forms.ColumnHeader();
            this.mnuPopupDataFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popCheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.popUncheckSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.popCheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.popUncheckAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlUpper = new System.Windows.Forms.Panel();
            this.splitUpperReport = new System.Windows.Forms.SplitContainer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.cboReports = new System.Windows.Forms.ComboBox();
            this.lstReports = new System.Windows.Forms.ListView();
            this.colProj = new System.Windows.Forms.ColumnHeader();
            this.colStart = new System.Windows.Forms.ColumnHeader();
            this.colEnd = new System.Windows.Forms.ColumnHeader();
            this.mnuPopupReport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.popOpenFileInLoc = new System.Windows.Forms.ToolStripMenuItem();
            this.popDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.imgLarge = new System.Windows.Forms.ImageList(this.components);
            this.imgSmall = new System.Windows.Forms.ImageList(this.components);
            this.pnlLower.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.mnuPopupDataFiles.SuspendLayout();
            this.pnlUpper.SuspendLayout();
            this.splitUpperReport.Panel1.SuspendLayout();
            this.splitUpperReport.Panel2.SuspendLayout();
            this.splitUpperReport.SuspendLayout();
            this.panel1.SuspendLayout();
            this.mnuPopupReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLower
            // 
            this.pnlLower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLower.BackgroundImage")));
            this.pnlLower.Controls.Add(this.lblReports);
            this.pnlLower.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLower.Location = new System.Drawing.Point(0, 0);
            this.pnlLower.Name = "pnlLower";
            this.pnlLower.Size = new System.Drawing.Size(540, 30);
            this.pnlLower.TabIndex = 2;
            // 
            // lblReports
            // 
            this.lblReports.AutoSize = true;
            this.lblReports.BackColor = System.Drawing.Color.Transparent;
            this.lblReports.Font = new System.Drawing.Font("Calibri", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReports.ForeColor = System.Drawing.Color.Navy;
            this.lblReports.Location = new System.Drawing.Point(5, 5);
            this.lblReports.Name = "lblReports";
            this.lblReports.Size = new System.Drawing.Size(146, 21);
            this.lblReports.TabIndex = 0;
            this.lblReports.Text = "Generated Reports";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.lstDataFiles);
            this.splitMain.Panel1.Controls.Add(this.pnlUpper);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lstReports);
            this.splitMain.Panel2.Controls.Add(this.pnlLower);
            this.splitMain.Size = new System.Drawing.Size(540, 330);
            this.splitMain.SplitterDistance = 150;
            this.splitMain.TabIndex = 2;
            // 
            // lstDataFiles
            // 
            this.lstDataFiles.CheckBoxes = true;
            this.lstDataFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCycle,
            this.colStation,
            this.colFilename});
            this.lstDataFiles.ContextMenuStrip = this.mnuPopupDataFiles;
            this.lstDataFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDataFiles.FullRowSelect = true;
            this.lstDataFiles.Location = new System.Drawing.Point(0, 30);
            this.lstDataFiles.Name = "lstDataFiles";
            this.lstDataFiles.OwnerDraw = true;
            this.lstDataFiles.Size = new System.Drawing.Size(540, 120);
            this.lstDataFiles.TabIndex = 2;
            this.lstDataFiles.UseCompatibleStateImageBehavior = false;
            this.lstDataFiles.View = System.Windows.Forms.View.Details;
            // 
            // colCycle
            // 
            this.colCycle.Text = "Cycle";
            this.colCycle.Width = 80;
            // 
            // colStation
            // 
            this.colStation.Text = "Station";
            this.colStation.Width = 80;
            // 
            // colFilename
            // 
            this.colFilename.Text = "Filename";
            this.colFilename.Width = 380;
            // 
            // mnuPopupDataFiles
            // 
            this.mnuPopupDataFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popCheckSelected,
            this.popUncheckSelected,
            this.toolStripSeparator1,
            this.popCheckAll,
            this.popUncheckAll});
            this.mnuPopupDataFiles.Name = "mnuPopupDataFiles";
            this.mnuPopupDataFiles.Size = new System.Drawing.Size(159, 120);
            // 
            // popCheckSelected
            // 
            this.popCheckSelected.Image = ((System.Drawing.Image)(resources.GetObject("popCheckSelected.Image")));
            this.popCheckSelected.Name = "popCheckSelected";
            this.popCheckSelected.Size = new System.Drawing.Size(158, 22);
            this.popCheckSelected.Text = "Check Selected";
            this.popCheckSelected.Click += new System.EventHandler(this.popCheckSelected_Click);
            // 
            // popUncheckSelected
            // 
            this.popUncheckSelected.Image = ((System.Drawing.Image)(resources.GetObject("popUncheckSelected.Image")));
            this.popUncheckSelected.Name = "popUncheckSelected";
            this.popUncheckSelected.Size = new System.Drawing.Size(158, 22);
            this.popUncheckSelected.Text = "Uncheck Selected";
            this.popUncheckSelected.Click += new System.EventHandler(this.popUncheckSelected_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
            // 
            // popCheckAll
            // 
            this.popCheckAll.Image = ((System.Drawing.Image)(resources.GetObject("popCheckAll.Image")));
            this.popCheckAll.Name = "popCheckAll";
            this.popCheckAll.Size = new System.Drawing.Size(158, 22);
            this.popCheckAll.Text = "Check All";
            this.popCheckAll.Click += new System.EventHandler(this.popCheckAll_Click);
            // 
            // popUncheckAll
            // 
            this.popUncheckAll.Image = ((System.Drawing.Image)(resources.GetObject("popUncheckAll.Image")));
            this.popUncheckAll.Name = "popUncheckAll";
            this.popUncheckAll.Size = new System.Drawing.Size(158, 22);
            this.popUncheckAll.Text = "Uncheck All";
            this.popUncheckAll.Click += new System.EventHandler(this.popUncheckAll_Click);
            // 
            // pnlUpper
            // 
            this.pnlUpper.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlUpper.BackgroundImage")));
            this.pnlUpper.Controls.Add(this.splitUpperReport);
            this.pnlUpper.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpper.Location = new System.Drawing.Point(0, 0);
            this.pnlUpper.Name = "pnlUpper";
            this.pnlUpper.Size = new System.Drawing.Size(540, 30);
            this.pnlUpper.TabIndex = 1;
            // 
            // splitUpperReport
            // 
            this.splitUpperReport.BackColor = System.Drawing.Color.Transparent;
            this.splitUpperReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitUpperReport.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitUpperReport.IsSplitterFixed = true;
            this.splitUpperReport.Location = new System.Drawing.Point(0, 0);
            this.splitUpperReport.Name = "splitUpperReport";
            // 
            // splitUpperReport.Panel1
            // 
            this.splitUpperReport.Panel1.Controls.Add(this.lblTitle);
            // 
            // splitUpperReport.Panel2
            // 
            this.splitUpperReport.Panel2.Controls.Add(this.panel1);
            this.splitUpperReport.Panel2MinSize = 100;
            this.splitUpperReport.Size = new System.Drawing.Size(540, 30);
            this.splitUpperReport.SplitterDistance = 170;
            this.splitUpperReport.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Calibri", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(79, 21);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Data Files";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnGenerate);
            this.panel1.Controls.Add(this.cboReports);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(115, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(251, 30);
            this.panel1.TabIndex = 3;
            // 
            // btnGenerate
            // 
            this.btnGenerate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGenerate.BackgroundImage")));
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerate.ForeColor = System.Drawing.Color.Black;
            this.btnGenerate.Location = new System.Drawing.Point(136, 5);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(108, 22);
            this.btnGenerate.TabIndex = 2;
            this.btnGenerate.Text = "Generate Report";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // cboReports
            // 
            this.cboReports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReports.FormattingEnabled = true;
            this.cboReports.Items.AddRange(new object[] {
            "Daily Profile",
            "Cycle Profile",
            "History Report"});
            this.cboReports.Location = new System.Drawing.Point(10, 5);
            this.cboReports.Name = "cboReports";
            this.cboReports.Size = new System.Drawing.Size(121, 21);
            this.cboReports.TabIndex = 1;
            // 
            // lstReports
            // 
            this.lstReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProj,
            this.colStart,
            this.colEnd});
            this.lstReports.ContextMenuStrip = this.mnuPopupReport;
            this.lstReports.Dock = System.Windows.Forms.DockStyle.Fill;
            grpDaily.Header = "Daily Profile";
            grpDaily.Name = "lstGrpDaily";
            grpCycle.Header = "Cycle Profile";
            grpCycle.Name = "lstGrpCycle";
            grpHistory.Header = "History Report";
            grpHistory.Name = "lstGrpHistory";
            this.lstReports.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            grpDaily,
            grpCycle,
            grpHistory});
            this.lstReports.LargeImageList = this.imgLarge;
            this.lstReports.Location = new System.Drawing.Point(0, 30);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new System.Drawing.Size(540, 146);
            this.lstReports.SmallImageList = this.imgSmall;
            this.lstReports.TabIndex = 3;
            this.lstReports.UseCompatibleStateImageBehavior = false;
            this.lstReports.View = System.Windows.Forms.View.Tile;
            this.lstReports.DoubleClick += new System.EventHandler(this.popOpenFile_Click);
            // 
            // colProj
            // 
            this.colProj.Text = "Project";
            // 
            // colStart
            // 
            this.colStart.Text = "Start Date";
            // 
            // colEnd
            // 
            this.colEnd.Text = "End Date";
            // 
            // mnuPopupReport
            // 
            this.mnuPopupReport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popOpenFile,
            this.popOpenFileInLoc,
            this.popDeleteFile});
            this.mnuPopupReport.Name = "mnuPopupReport";
            this.mnuPopupReport.Size = new System.Drawing.Size(163, 70);
            this.mnuPopupReport.Opening += new System.ComponentModel.CancelEventHandler(this.mnuPopupReport_Opening);
            // 
            // popOpenFile
            // 
            this.popOpenFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.popOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("popOpenFile.Image")));
            this.popOpenFile.Name = "popOpenFile";
            this.popOpenFile.Size = new System.Drawing.Size(162, 22);
            this.popOpenFile.Text = "Open File...";
            this.popOpenFile.Click += new System.EventHandler(this.popOpenFile_Click);
            // 
            // popOpenFileInLoc
            // 
            this.popOpenFileInLoc.Name = "popOpenFileInLoc";
            this.popOpenFileInLoc.Size = new System.Drawing.Size(162, 22);
            this.popOpenFileInLoc.Text = "Open File Location";
            this.popOpenFileInLoc.Click += new System.EventHandler(this.popOpenFileInLoc_Click);
            // 
            // popDeleteFile
            // 
            this.popDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("popDeleteFile.Image")));
            this.popDeleteFile.Name = "popDeleteFile";
            this.popDeleteFile.Size = new System.Drawing.Size(162, 22);
            this.popDeleteFile.Text = "Delete File...";
            this.popDeleteFile.Click += new System.EventHandler(this.popDeleteFile_Click);
            // 
            // imgLarge
            // 
            this.imgLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLarge.ImageStream")));
            this.imgLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLarge.Images.SetKeyName(0, "profile_daily.png");
            this.imgLarge.Images.SetKeyName(1, "profile_cycle.png");
            this.imgLarge.Images.SetKeyName(2, "history.png");
            // 
            // imgSmall
            // 
            this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
            this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgSmall.Images.SetKeyName(0, "profile_daily_small.png");
            this.imgSmall.Images.SetKeyName(1, "profile_cycle_small.png");
            this.imgSmall.Images.SetKeyName(2, "history_small.png");
            // 
            // ReportFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Name = "ReportFrm";
            this.Size = new System.Drawing.Size(540, 330);
            this.pnlLower.ResumeLayout(false);
            this.pnlLower.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.mnuPopupDataFiles.ResumeLayout(false);
            this.pnlUpper.ResumeLayout(false);
            this.splitUpperReport.Panel1.ResumeLayout(false);
            this.splitUpperReport.Panel1.PerformLayout();
            this.splitUpperReport.Panel2.ResumeLayout(false);
            this.splitUpperReport.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.mnuPopupReport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlLower;
        private System.Windows.Forms.Label lblReports;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Panel pnlUpper;
        private ControlEx.ListViewEx lstDataFiles;
        private System.Windows.Forms.ListView lstReports;
        private System.Windows.Forms.ColumnHeader colCycle;
        private System.Windows.Forms.ColumnHeader colFilename;
        private System.Windows.Forms.ColumnHeader colProj;
        private System.Windows.Forms.ColumnHeader colStart;
        private System.Windows.Forms.ColumnHeader colEnd;
        private System.Windows.Forms.ImageList imgLarge;
        private System.Windows.Forms.ImageList imgSmall;
        private System.Windows.Forms.ColumnHeader colStation;
        private System.Windows.Forms.SplitContainer splitUpperReport;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.ComboBox cboReports;
        private System.Windows.Forms.ContextMenuStrip mnuPopupReport;
        private System.Windows.Forms.ToolStripMenuItem popOpenFile;
        private System.Windows.Forms.ToolStripMenuItem popDeleteFile;
        private System.Windows.Forms.ToolStripMenuItem popOpenFileInLoc;
        private System.Windows.Forms.ContextMenuStrip mnuPopupDataFiles;
        private System.Windows.Forms.ToolStripMenuItem popCheckSelected;
        private System.Windows.Forms.ToolStripMenuItem popUncheckSelected;
        private System.Windows.Forms.ToolStripMenuItem popCheckAll;
        private System.Windows.Forms.ToolStripMenuItem popUncheckAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
