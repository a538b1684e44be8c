namespace StarProLite
{
    partial class DataFileFrm
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFileFrm));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lstInputFiles = new System.Windows.Forms.ListView();
            this.colFilename = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colDateModified = new System.Windows.Forms.ColumnHeader();
            this.mnuPopupInputFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.popDeleteFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.popImport = new System.Windows.Forms.ToolStripMenuItem();
            this.imgLarge = new System.Windows.Forms.ImageList(this.components);
            this.imgSmall = new System.Windows.Forms.ImageList(this.components);
            this.pnlUpper = new System.Windows.Forms.Panel();
            this.splitUpperReport = new System.Windows.Forms.SplitContainer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.lstDataContent = new ControlEx.ListViewEx();
            this.colPoint = new System.Windows.Forms.ColumnHeader();
            this.colBaseE = new System.Windows.Forms.ColumnHeader();
            this.colBaseN = new System.Windows.Forms.ColumnHeader();
            this.colBaseRL = new System.Windows.Forms.ColumnHeader();
            this.colEasting = new System.Windows.Forms.ColumnHeader();
            this.colNorthing = new System.Windows.Forms.ColumnHeader();
            this.colRL = new System.Windows.Forms.ColumnHeader();
            this.colDE = new System.Windows.Forms.ColumnHeader();
            this.colDN = new System.Windows.Forms.ColumnHeader();
            this.colDRL = new System.Windows.Forms.ColumnHeader();
            this.pnlLower = new System.Windows.Forms.Panel();
            this.lblDataFile = new System.Windows.Forms.Label();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.mnuPopupInputFiles.SuspendLayout();
            this.pnlUpper.SuspendLayout();
            this.splitUpperReport.Panel1.SuspendLayout();
            this.splitUpperReport.Panel2.SuspendLayout();
            this.splitUpperReport.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlLower.SuspendLayout();
            this.SuspendLayout();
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
            this.splitMain.Panel1.Controls.Add(this.lstInputFiles);
            this.splitMain.Panel1.Controls.Add(this.pnlUpper);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lstDataContent);
            this.splitMain.Panel2.Controls.Add(this.pnlLower);
            this.splitMain.Size = new System.Drawing.Size(540, 330);
            this.splitMain.SplitterDistance = 150;
            this.splitMain.TabIndex = 0;
            // 
            // lstInputFiles
            // 
            this.lstInputFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFilename,
            this.colSize,
            this.colType,
            this.colDateModified});
            this.lstInputFiles.ContextMenuStrip = this.mnuPopupInputFiles;
            this.lstInputFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstInputFiles.HideSelection = false;
            this.lstInputFiles.LargeImageList = this.imgLarge;
            this.lstInputFiles.Location = new System.Drawing.Point(0, 30);
            this.lstInputFiles.Name = "lstInputFiles";
            this.lstInputFiles.Size = new System.Drawing.Size(540, 120);
            this.lstInputFiles.SmallImageList = this.imgSmall;
            this.lstInputFiles.TabIndex = 2;
            this.lstInputFiles.UseCompatibleStateImageBehavior = false;
            this.lstInputFiles.View = System.Windows.Forms.View.Details;
            this.lstInputFiles.DoubleClick += new System.EventHandler(this.popOpenFile_Click);
            // 
            // colFilename
            // 
            this.colFilename.Text = "Filename";
            this.colFilename.Width = 220;
            // 
            // colSize
            // 
            this.colSize.Text = "Size";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 100;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 100;
            // 
            // colDateModified
            // 
            this.colDateModified.Text = "Date Modified";
            this.colDateModified.Width = 0;
            // 
            // mnuPopupInputFiles
            // 
            this.mnuPopupInputFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popOpenFile,
            this.popDeleteFile,
            this.toolStripSeparator1,
            this.popImport});
            this.mnuPopupInputFiles.Name = "mnuPopupInputFiles";
            this.mnuPopupInputFiles.Size = new System.Drawing.Size(154, 98);
            this.mnuPopupInputFiles.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.mnuPopupInputFiles_Closed);
            this.mnuPopupInputFiles.Opening += new System.ComponentModel.CancelEventHandler(this.mnuPopupInputFiles_Opening);
            // 
            // popOpenFile
            // 
            this.popOpenFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.popOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("popOpenFile.Image")));
            this.popOpenFile.Name = "popOpenFile";
            this.popOpenFile.Size = new System.Drawing.Size(153, 22);
            this.popOpenFile.Text = "Open File...";
            this.popOpenFile.Click += new System.EventHandler(this.popOpenFile_Click);
            // 
            // popDeleteFile
            // 
            this.popDeleteFile.Image = ((System.Drawing.Image)(resources.GetObject("popDeleteFile.Image")));
            this.popDeleteFile.Name = "popDeleteFile";
            this.popDeleteFile.Size = new System.Drawing.Size(153, 22);
            this.popDeleteFile.Text = "Delete File...";
            this.popDeleteFile.Click += new System.EventHandler(this.popDeleteFile_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // popImport
            // 
            this.popImport.Image = ((System.Drawing.Image)(resources.GetObject("popImport.Image")));
            this.popImport.Name = "popImport";
            this.popImport.Size = new System.Drawing.Size(153, 22);
            this.popImport.Text = "Import Files...";
            this.popImport.Click += new System.EventHandler(this.popImport_Click);
            // 
            // imgLarge
            // 
            this.imgLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLarge.ImageStream")));
            this.imgLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLarge.Images.SetKeyName(0, "excel_48x48.png");
            // 
            // imgSmall
            // 
            this.imgSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSmall.ImageStream")));
            this.imgSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgSmall.Images.SetKeyName(0, "excel_16x16.png");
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
            this.splitUpperReport.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Calibri", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(6, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(77, 21);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Raw Files";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(115, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(251, 30);
            this.panel1.TabIndex = 3;
            // 
            // btnImport
            // 
            this.btnImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImport.BackgroundImage")));
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.Location = new System.Drawing.Point(136, 5);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(108, 22);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = "Import Files...";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lstDataContent
            // 
            this.lstDataContent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPoint,
            this.colBaseE,
            this.colBaseN,
            this.colBaseRL,
            this.colEasting,
            this.colNorthing,
            this.colRL,
            this.colDE,
            this.colDN,
            this.colDRL});
            this.lstDataContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDataContent.FullRowSelect = true;
            this.lstDataContent.Location = new System.Drawing.Point(0, 30);
            this.lstDataContent.Name = "lstDataContent";
            this.lstDataContent.OwnerDraw = true;
            this.lstDataContent.Size = new System.Drawing.Size(540, 146);
            this.lstDataContent.TabIndex = 3;
            this.lstDataContent.UseCompatibleStateImageBehavior = false;
            this.lstDataContent.View = System.Windows.Forms.View.Details;
            // 
            // colPoint
            // 
            this.colPoint.Text = "Point";
            this.colPoint.Width = 100;
            // 
            // colBaseE
            // 
            this.colBaseE.Text = "Base E";
            this.colBaseE.Width = 90;
            // 
            // colBaseN
            // 
            this.colBaseN.Text = "Base N";
            this.colBaseN.Width = 90;
            // 
            // colBaseRL
            // 
            this.colBaseRL.Text = "Base RL";
            this.colBaseRL.Width = 90;
            // 
            // colEasting
            // 
            this.colEasting.Text = "Easting";
            this.colEasting.Width = 90;
            // 
            // colNorthing
            // 
            this.colNorthing.Text = "Northing";
            this.colNorthing.Width = 90;
            // 
            // colRL
            // 
            this.colRL.Text = "Reduced Level";
            this.colRL.Width = 90;
            // 
            // colDE
            // 
            this.colDE.Text = "dE";
            this.colDE.Width = 50;
            // 
            // colDN
            // 
            this.colDN.Text = "dN";
            this.colDN.Width = 50;
            // 
            // colDRL
            // 
            this.colDRL.Text = "dRL";
            this.colDRL.Width = 50;
            // 
            // pnlLower
            // 
            this.pnlLower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLower.BackgroundImage")));
            this.pnlLower.Controls.Add(this.lblDataFile);
            this.pnlLower.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLower.Location = new System.Drawing.Point(0, 0);
            this.pnlLower.Name = "pnlLower";
            this.pnlLower.Size = new System.Drawing.Size(540, 30);
            this.pnlLower.TabIndex = 2;
            // 
            // lblDataFile
            // 
            this.lblDataFile.AutoSize = true;
            this.lblDataFile.BackColor = System.Drawing.Color.Transparent;
            this.lblDataFile.Font = new System.Drawing.Font("Calibri", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataFile.ForeColor = System.Drawing.Color.Navy;
            this.lblDataFile.Location = new System.Drawing.Point(5, 5);
            this.lblDataFile.Name = "lblDataFile";
            this.lblDataFile.Size = new System.Drawing.Size(133, 21);
            this.lblDataFile.TabIndex = 0;
            this.lblDataFile.Text = "Data File Content";
            // 
            // DataFileFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Name = "DataFileFrm";
            this.Size = new System.Drawing.Size(540, 330);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.mnuPopupInputFiles.ResumeLayout(false);
            this.pnlUpper.ResumeLayout(false);
            this.splitUpperReport.Panel1.ResumeLayout(false);
            this.splitUpperReport.Panel1.PerformLayout();
            this.splitUpperReport.Panel2.ResumeLayout(false);
            this.splitUpperReport.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlLower.ResumeLayout(false);
            this.pnlLower.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Panel pnlUpper;
        private System.Windows.Forms.Panel pnlLower;
        private System.Windows.Forms.Label lblDataFile;
        private System.Windows.Forms.ListView lstInputFiles;
        private System.Windows.Forms.ColumnHeader colFilename;
        private System.Windows.Forms.ColumnHeader colSize;
        private ControlEx.ListViewEx lstDataContent;
        private System.Windows.Forms.ColumnHeader colPoint;
        private System.Windows.Forms.ColumnHeader colBaseE;
        private System.Windows.Forms.ColumnHeader colBaseN;
        private System.Windows.Forms.ColumnHeader colBaseRL;
        private System.Windows.Forms.ColumnHeader colEasting;
        private System.Windows.Forms.ColumnHeader colNorthing;
        private System.Windows.Forms.ColumnHeader colRL;
        private System.Windows.Forms.ColumnHeader colDE;
        private System.Windows.Forms.ColumnHeader colDN;
        private System.Windows.Forms.ColumnHeader colDRL;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colDateModified;
        private System.Windows.Forms.ImageList imgLarge;
        private System.Windows.Forms.ImageList imgSmall;
        private System.Windows.Forms.SplitContainer splitUpperReport;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.ContextMenuStrip mnuPopupInputFiles;
        private System.Windows.Forms.ToolStripMenuItem popImport;
        private System.Windows.Forms.ToolStripMenuItem popOpenFile;
        private System.Windows.Forms.ToolStripMenuItem popDeleteFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
