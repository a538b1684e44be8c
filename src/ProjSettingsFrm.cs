/*
 * Shows one project's settings file in a property grid and the points from its reference file in a
 * list, and writes edits back to disk. InitializeForm reads Projects\<name>.txt under the startup
 * folder into a new ProjProperties, binds it to the grid, and then calls LoadPoints, which reads
 * the path held in m_strReference. Renames, station edits and reference changes all end in
 * InitializeForm, which rebuilds the whole view.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace StarProLite
{
    public partial class ProjSettingsFrm : UserControl
    {
        /// <summary>
        /// These delegate types match InitializeForm, LoadPoints and SaveUnitsOfMeasure, so
        /// UpdateReferenceView can pass those methods to Invoke.
        /// </summary>
        public delegate void InitializeFormCallback(MainFrm frmMain, string strProject);
        public delegate void LoadPointsCallback();
        public delegate void SaveUnitsOfMeasureCallback(string strAngleUnit, string strDistanceUnit);

        #region Member variables
        private MainFrm m_frmMain = null;
        private string m_strProject = "";
        private string m_strReference = "";
        #endregion

        #region Constructor
        public ProjSettingsFrm()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        public void InitializeForm(MainFrm frmMain, string strProject)
        {
            // define member variables
            m_frmMain = frmMain;
            m_strProject = strProject;

            ProjProperties projProps = new ProjProperties();
            string strProjFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, m_strProject);
            if (File.Exists(strProjFile) == true)
            {
                SettingsFile fSettings = new SettingsFile(strProjFile);

                // The values are assigned before projProps.Initialize, while its form and settings
                // file are still null, so these setters only store the values. They do not save
                // them or attempt a rename.
                projProps.Name = m_strProject;
                projProps.Station = fSettings.GetParam("stations");
                projProps.ReferenceFile.ReferenceFile = fSettings.GetParam("reference");
                m_strReference = projProps.ReferenceFile.ReferenceFile;
                projProps.AngleUnit = fSettings.GetParam("angle_unit");
                projProps.DistanceUnit = fSettings.GetParam("distance_unit");
                projProps.Initialize(this, strProjFile);

                LoadProperties(projProps);
                LoadPoints();
            }
            else
            {
                projProps.Name = "";
                projProps.Station = "";
                projProps.ReferenceFile.ReferenceFile = "";
                LoadProperties(projProps);
                lstPoints.Items.Clear();
            }
        }

        private void LoadProperties(ProjProperties projProps)
        {
            propGridProject.SelectedObject = projProps;
        }

        private void LoadPoints()
        {
            // The hidden Rotation Angle and Alarm Triggers columns (width zero) copy the first row
            // already listed, so a reload carries those values to every new row. With an empty
            // list, these defaults are used.
            string strRotationAngle = "0.0000";
            string strAlarmTriggers = "3.0 / 4.0 / 5.0";
            if(lstPoints.Items.Count > 0)
            {
                strRotationAngle = lstPoints.Items[0].SubItems[colRotationAngle.Index].Text;
                strAlarmTriggers = lstPoints.Items[0].SubItems[colAlarmTriggers.Index].Text;
            }

            lstPoints.BeginUpdate();
            lstPoints.Items.Clear();
            if (File.Exists(m_strReference) == true)
            {
                string[] aData = File.ReadAllLines(m_strReference);
                foreach (string strData in aData)
                {
                    if (strData.Trim() != "")
                    {
                        // Blank lines are skipped, and so are lines that contain "easting" in any
                        // case or contain "#".
                        if (strData.ToLower().Contains("easting") == false && strData.Contains("#") == false)
                        {
                            try
                            {
                                // Field 1 becomes the point name, and fields 2 to 4 fill Easting,
                                // Northing and Reduced Level. Field 0 is not shown. A line that
                                // gives fewer than five fields throws on the index, and the catch
                                // drops only that line. A row with more than five fields starts
                                // checked.
                                string[] aParam = m_frmMain.SplitTabs(strData);
                                ListViewItem lvi = new ListViewItem();
                                lvi.Checked = (aParam.Length > 5);
                                lvi.Text = aParam[1];
                                lvi.SubItems.Add(strRotationAngle);
                                lvi.SubItems.Add(strAlarmTriggers);
                                lvi.SubItems.Add(aParam[2]);
                                lvi.SubItems.Add(aParam[3]);
                                lvi.SubItems.Add(aParam[4]);
                                lstPoints.Items.Add(lvi);
                            }
                            catch { }
                        }
                    }
                }
            }

            lstPoints.EndUpdate();
            lstPoints.Refresh();
        }

        public void RefreshView(string strProject)
        {
            InitializeForm(m_frmMain, strProject);
        }

        /// <summary>
        /// Sets the units on the object the grid currently shows. Its setters save them to the
        /// project file once that object has been initialized.
        /// </summary>
        private void SaveUnitsOfMeasure(string strAngleUnit, string strDistanceUnit)
        {
            ProjProperties projProps = (ProjProperties)this.propGridProject.SelectedObject;
            projProps.AngleUnit = strAngleUnit;
            projProps.DistanceUnit = strDistanceUnit;
        }
        #endregion

        #region Event Handler
        private void propGridProject_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Only a change to Name is passed on to the main form, with the grid's new value, so
            // the main form can update its tree.
            if (e.ChangedItem.Label == "Name")
            {
                m_frmMain.UpdateTree(e.ChangedItem.Value.ToString());
            }
        }
        #endregion

        #region Accessor methods
        /// <summary>
        /// Returns true only when the names differ, the old name is not empty, no file exists for
        /// the new name, and the old file exists and is moved. For example, renaming Site1 to Site2
        /// moves Projects\Site1.txt to Projects\Site2.txt and reloads the form as Site2. A name
        /// clash shows an error and returns false, which makes ProjProperties.Name restore the old
        /// name.
        /// </summary>
        public bool UpdateProjectName(string projectName, string oldProjName)
        { 
            if (oldProjName != projectName && oldProjName != "")
            {
                string strNewProjectFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, projectName);
                if (File.Exists(strNewProjectFile) == true)
                {
                    MessageBox.Show("Project name is already in use. Please input a different project name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    string strOldProjectFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, oldProjName);
                    if (File.Exists(strOldProjectFile))
                    {
                        File.Move(strOldProjectFile, strNewProjectFile);
                        try
                        {
                            if (File.Exists(strOldProjectFile) == true)
                            {
                                File.Delete(strOldProjectFile);
                            }
                        }
                        catch
                        { }

                        RefreshView(projectName);
                        return true;
                    }
                }
            }

            return false; 
        }

        public string UpdateReferenceFile(string strProject, string strReferenceFile, ReferenceFileOptions refFileOp)
        {
            m_frmMain.UpdateReferenceFile(strProject, strReferenceFile, refFileOp);
            return string.Format("{0}\\Projects\\{1}.ref", Application.StartupPath, strProject);
        }

        public void UpdateReferenceView(string strReferenceFile, MainFrm frmMain, string strProject, string strAngleUnit, string strDistanceUnit)
        {
            // This is set first so that LoadPoints in the else branch reads the new file.
            // InitializeForm instead reloads the path from the project's reference parameter.
            m_strReference = strReferenceFile;
            
            // When a main form and a project name are given, the form is fully rebuilt. Otherwise
            // only the point list reloads, and the units are stored only when both are non-empty.
            // Invoke runs each delegate on the thread that owns this control.
            if (frmMain != null && strProject != "")
            {
                InitializeFormCallback dlgInitForm = new InitializeFormCallback(InitializeForm);
                this.Invoke(dlgInitForm, new object[] { frmMain, strProject });
            }
            else
            {
                this.Invoke(new LoadPointsCallback(LoadPoints), new object[] { });
                if (strAngleUnit != "" && strDistanceUnit != "")
                {
                    SaveUnitsOfMeasureCallback dlgSaveUnits = new SaveUnitsOfMeasureCallback(SaveUnitsOfMeasure);
                    this.Invoke(dlgSaveUnits, new object[] { strAngleUnit, strDistanceUnit});   
                }
            }        
        }

        public string GetSelectedProjectName()
        {
            return m_strProject; 
        }
        #endregion
    }
}
