namespace StarProLite
{
    partial class ProjSettingsFrm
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjSettingsFrm));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.propGridProject = new System.Windows.Forms.PropertyGrid();
            this.pnlUpper = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lstPoints = new ControlEx.ListViewEx();
            this.colPtName = new System.Windows.Forms.ColumnHeader();
            this.colRotationAngle = new System.Windows.Forms.ColumnHeader();
            this.colAlarmTriggers = new System.Windows.Forms.ColumnHeader();
            this.colEasting = new System.Windows.Forms.ColumnHeader();
            this.colNorthing = new System.Windows.Forms.ColumnHeader();
            this.colRL = new System.Windows.Forms.ColumnHeader();
            this.pnlLower = new System.Windows.Forms.Panel();
            this.lblReference = new System.Windows.Forms.Label();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlUpper.SuspendLayout();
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
            this.splitMain.Panel1.Controls.Add(this.propGridProject);
            this.splitMain.Panel1.Controls.Add(this.pnlUpper);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lstPoints);
            this.splitMain.Panel2.Controls.Add(this.pnlLower);
            this.splitMain.Size = new System.Drawing.Size(540, 330);
            this.splitMain.SplitterDistance = 220;
            this.splitMain.TabIndex = 1;
            // 
            // propGridProject
            // 
            this.propGridProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propGridProject.Location = new System.Drawing.Point(0, 30);
            this.propGridProject.Name = "propGridProject";
            this.propGridProject.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propGridProject.Size = new System.Drawing.Size(540, 190);
            this.propGridProject.TabIndex = 2;
            this.propGridProject.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propGridProject_PropertyValueChanged);
            // 
            // pnlUpper
            // 
            this.pnlUpper.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlUpper.BackgroundImage")));
            this.pnlUpper.Controls.Add(this.lblTitle);
            this.pnlUpper.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpper.Location = new System.Drawing.Point(0, 0);
            this.pnlUpper.Name = "pnlUpper";
            this.pnlUpper.Size = new System.Drawing.Size(540, 30);
            this.pnlUpper.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Calibri", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(5, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(84, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Properties";
            // 
            // lstPoints
            // 
            this.lstPoints.CheckBoxes = true;
            this.lstPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPtName,
            this.colRotationAngle,
            this.colAlarmTriggers,
            this.colEasting,
            this.colNorthing,
            this.colRL});
            this.lstPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPoints.FullRowSelect = true;
            this.lstPoints.Location = new System.Drawing.Point(0, 30);
            this.lstPoints.MultiSelect = false;
            this.lstPoints.Name = "lstPoints";
            this.lstPoints.OwnerDraw = true;
            this.lstPoints.Size = new System.Drawing.Size(540, 76);
            this.lstPoints.TabIndex = 3;
            this.lstPoints.UseCompatibleStateImageBehavior = false;
            this.lstPoints.View = System.Windows.Forms.View.Details;
            // 
            // colPtName
            // 
            this.colPtName.Text = "Point Name";
            this.colPtName.Width = 100;
            // 
            // colRotationAngle
            // 
            this.colRotationAngle.Text = "Rotation Angle";
            this.colRotationAngle.Width = 0;
            // 
            // colAlarmTriggers
            // 
            this.colAlarmTriggers.Text = "Alarm Triggers";
            this.colAlarmTriggers.Width = 0;
            // 
            // colEasting
            // 
            this.colEasting.Text = "Easting";
            this.colEasting.Width = 100;
            // 
            // colNorthing
            // 
            this.colNorthing.Text = "Northing";
            this.colNorthing.Width = 100;
            // 
            // colRL
            // 
            this.colRL.Text = "Reduced Level";
            this.colRL.Width = 240;
            // 
            // pnlLower
            // 
            this.pnlLower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLower.BackgroundImage")));
            this.pnlLower.Controls.Add(this.lblReference);
            this.pnlLower.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLower.Location = new System.Drawing.Point(0, 0);
            this.pnlLower.Name = "pnlLower";
            this.pnlLower.Size = new System.Drawing.Size(540, 30);
            this.pnlLower.TabIndex = 2;
            // 
            // lblReference
            // 
            this.lblReference.AutoSize = true;
            this.lblReference.BackColor = System.Drawing.Color.Transparent;
            this.lblReference.Font = new System.Drawing.Font("Calibri", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReference.ForeColor = System.Drawing.Color.Navy;
            this.lblReference.Location = new System.Drawing.Point(5, 5);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(83, 21);
            this.lblReference.TabIndex = 0;
            this.lblReference.Text = "Reference";
            // 
            // ProjSettingsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Name = "ProjSettingsFrm";
            this.Size = new System.Drawing.Size(540, 330);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.pnlUpper.ResumeLayout(false);
            this.pnlUpper.PerformLayout();
            this.pnlLower.ResumeLayout(false);
            this.pnlLower.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.Panel pnlUpper;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlLower;
        private System.Windows.Forms.Label lblReference;
        private ControlEx.ListViewEx lstPoints;
        private System.Windows.Forms.ColumnHeader colPtName;
        private System.Windows.Forms.ColumnHeader colRotationAngle;
        private System.Windows.Forms.ColumnHeader colAlarmTriggers;
        private System.Windows.Forms.ColumnHeader colEasting;
        private System.Windows.Forms.ColumnHeader colNorthing;
        private System.Windows.Forms.ColumnHeader colRL;
        private System.Windows.Forms.PropertyGrid propGridProject;
    }
}
