/*
 * Holds one project's settings as the object shown in the property grid, with categories and
 * descriptions taken from the attributes. Setters only store values until Initialize binds the
 * owning form and the settings file. After that, each change is written and saved at once. Name
 * goes through ProjSettingsFrm.UpdateProjectName and is restored if the rename fails. Station
 * triggers a full view refresh.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace StarProLite
{
    [DefaultProperty("ProjectName")]
    class ProjProperties
    {
        #region Member variables
        /// <summary>
        /// Both fields stay null until Initialize runs, and the setters treat that null as the
        /// signal not to write to disk.
        /// </summary>
        private ProjSettingsFrm m_frmProjSettings = null;
        private SettingsFile m_fSettings = null;

        private string projectName = "";
        private string stations = "";
        private ReferenceFileOptions refFile = new ReferenceFileOptions();
        private string angleUnit = "";
        private string distanceUnit = "";
        #endregion

        #region Methods
        /// <summary>
        /// Must run after the first property assignments. Otherwise those assignments would be
        /// saved back to the file, and Name would be sent through UpdateProjectName.
        /// </summary>
        public void Initialize(ProjSettingsFrm frmProjSettings, string strFile)
        {
            m_frmProjSettings = frmProjSettings;
            m_fSettings = new SettingsFile(strFile);

            refFile.InitSettingsFile(m_frmProjSettings, strFile); 
        }
        #endregion

        #region Accessor methods
        [Description("The name of the project.")]
        [Category("(Project Settings)")]
        public string Name
        {
            get { return this.projectName; }  
            set
            {
                // The old name is kept so that UpdateProjectName can move the old file, and so
                // that the value can be restored if the rename is refused.
                string strOldProjName = projectName;
                projectName = value;
                
                if (m_frmProjSettings != null)
                {
                    if (m_frmProjSettings.UpdateProjectName(projectName, strOldProjName) == true)
                    {
                        string strProjFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, projectName);
                        // Later writes go to the renamed file.
                        m_fSettings = new SettingsFile(strProjFile);
                    }
                    else
                    {
                        projectName = strOldProjName;
                    }
                }
            }
        }

        [Description("The station name of the project (one station per project).")]
        [Category("(Project Settings)")]
        public string Station
        {
            get { return this.stations;  }
            set
            {
                this.stations = value;
                if (m_fSettings != null)
                {
                    m_fSettings.SetParam("stations", stations);
                    m_fSettings.Save();

                    // Rebuilds the form, which binds a new ProjProperties, read from the file just
                    // saved, to the grid.
                    m_frmProjSettings.RefreshView(this.projectName);
                }
            }
        }

        [Description("The reference file that contains the base coordinates of the station and prisms.\r\n" + 
                     "The file to browse must be a REF file or a raw data file (RPD).")]
        [Category("(Project Settings)")]
        public ReferenceFileOptions ReferenceFile
        {
            get { return refFile; }
            set { refFile = value; }
        }

        [Description("The unit of measure for angles (i.e. Horizontal Angle).")]
        [Category("(Project Settings)")]
        [ReadOnly(true)]
        public string AngleUnit
        {
            get { return angleUnit; }
            set
            {
                angleUnit = value;
                if (m_fSettings != null)
                {
                    m_fSettings.SetParam("angle_unit", angleUnit);
                    m_fSettings.Save();
                }
            }
        }

        [ReadOnly(true)]
        [Category("(Project Settings)")]
        [Description("The unit of measure for distance (i.e. Slope Distance).")]
        public string DistanceUnit
        {
            get { return distanceUnit; }
            set
            {
                distanceUnit = value;
                if (m_fSettings != null)
                {
                    m_fSettings.SetParam("distance_unit", distanceUnit);
                    m_fSettings.Save();
                }
            }
        }
        #endregion
    }
}
