/*
 * Fills two lists and acts on them. The upper list shows the .dat files under
 * "{output}\{project}\Data", and the lower list groups the .xls files under
 * "{output}\{project}\Reports" by report kind. The user checks data files, picks a report type and
 * hands the checked paths to the main form to generate the report. Each item in both lists stores
 * its full file path in Tag, and every open, delete and generate action reads the path from there.
 * InitializeForm must run before any other call, because it sets the paths and the main form used
 * for message captions and generation.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace StarProLite
{
    public partial class ReportFrm : UserControl
    {
        /// <summary>
        /// Null until InitializeForm. Its Text is the caption of every message box here, and it
        /// receives the generate request.
        /// </summary>
        private MainFrm m_frmMain = null;
        private string m_strProject = "";
        private string m_strOutput = ""; 

        public ReportFrm()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Sets the folders, then rebuilds both lists from disk. Report type 0 ("Daily Profile") is
        /// selected only when nothing is selected yet, so calling this again keeps the user's
        /// choice.
        /// </summary>
        public void InitializeForm(MainFrm frmMain, string strProject, string strOutput)
        {
            m_frmMain = frmMain;
            m_strProject = strProject;
            m_strOutput = strOutput;

            ShowDataFiles();
            ShowReports();

            if (cboReports.SelectedIndex == -1)
            {
                cboReports.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Lists every *.dat file in the Data folder. The name without extension is split on
        /// underscores and must have at least 5 parts, or the file is skipped. A missing folder
        /// leaves the list empty.
        /// </summary>
        private void ShowDataFiles()
        {
            lstDataFiles.BeginUpdate();
            lstDataFiles.Items.Clear();

            string strDataDir = string.Format("{0}\\{1}\\Data", m_strOutput, m_strProject);
            if (Directory.Exists(strDataDir))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(strDataDir);
                FileInfo[] arrFiles = dirInfo.GetFiles("*.dat");

                foreach (FileInfo fileInfo in arrFiles)
                {
                    string strFileNoExt = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    string[] arrName = strFileNoExt.Split("_".ToCharArray());
                    if (arrName.Length < 5)
                    {
                        continue;
                    }

                    string strStation = arrName[0];
                    // Builds the cycle label from parts 3 and 4, for example "ST1_a_b_Cycle_3"
                    // gives "Cycle " + "3" = "Cycle 3".
                    string strCycle = arrName[3].Replace("Cycle", "Cycle ") + arrName[4];

                    ListViewItem item = new ListViewItem();
                    item.Text = strCycle;
                    // GenerateReport reads this full path back when the item is checked.
                    item.Tag = fileInfo.FullName;
                    item.SubItems.Add(strStation);
                    item.SubItems.Add(Path.GetFileName(fileInfo.FullName));
                    lstDataFiles.Items.Add(item);
                }
            }

            // Runs whether or not the folder exists, so BeginUpdate is always balanced.
            lstDataFiles.EndUpdate();
            lstDataFiles.Refresh();
        }

        /// <summary>
        /// Rebuilds the report list from scratch after a deletion. Only files named
        /// "{project}_*.xls" are considered. A file is listed only when its third underscore part
        /// converts to a DateTime.
        /// </summary>
        public void ShowReports()
        {
            lstReports.BeginUpdate();
            lstReports.Items.Clear();

            string strReportDir = string.Format("{0}\\{1}\\Reports", m_strOutput, m_strProject);
            if (Directory.Exists(strReportDir))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(strReportDir);                
                FileInfo[] arrFiles = dirInfo.GetFiles(string.Format("{0}_*.xls", m_strProject));
                foreach (FileInfo fileInfo in arrFiles)
                {
                    string strFileNoExt = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    string[] arrName = strFileNoExt.Split("_".ToCharArray());

                    try
                    {
                        // If fewer than 3 parts cause an index error, or the conversion fails, the
                        // catch below skips the file without a message.
                        DateTime dtmCheck = Convert.ToDateTime(arrName[2]);
                        ListReport(fileInfo.FullName, false);
                    }
                    catch
                    {
                    }                    
                }
            }

            lstReports.EndUpdate();
            lstReports.Refresh();
        }

        /// <summary>
        /// Adds one tile for a report path. Part 0 of the name is the project, parts 1 and 2 form
        /// the start column, part 3 picks the group, and part 4 is an optional end stamp. Any
        /// exception drops the file silently. When bFocus is true, the new tile is scrolled into
        /// view and selected.
        /// </summary>
        private void ListReport(string strFile, bool bFocus)
        {
            try
            {
                string strFileNoExt = Path.GetFileNameWithoutExtension(strFile);
                string[] arrName = strFileNoExt.Split("_".ToCharArray());

                string strStartDate = arrName[2];
                // With 4 parts or fewer the end column is left blank.
                string strEndDate = arrName.Length > 4 ? arrName[4] : "";

                if (strEndDate != "")
                {
                    try
                    {
                        string strConvert = "{0}-{1}-{2} {3}:{4}:{5}";
                        // Reads the end stamp as 14 digits in year, month, day, hour, minute,
                        // second order and rewrites it as "yyyy-MM-dd HH:mm:ss". A shorter or
                        // invalid stamp throws, and the raw text is kept.
                        DateTime dtmEnd = DateTime.Parse(string.Format(
                            strConvert, strEndDate.Substring(0, 4), strEndDate.Substring(4, 2), strEndDate.Substring(6, 2),
                            strEndDate.Substring(8, 2), strEndDate.Substring(10, 2), strEndDate.Substring(12, 2)));

                        strEndDate = string.Format("{0:yyyy-MM-dd HH:mm:ss}", dtmEnd);
                    }
                    catch
                    {
                    }
                }

                //Check if date project.
                try
                {
                    DateTime dtmCheck = Convert.ToDateTime(strStartDate);
                }
                catch
                {
                }

                //Check if listed
                foreach (ListViewItem item in lstReports.Items)
                {
                    // Paths are compared exactly. An already listed report is neither added again
                    // nor focused.
                    if (strFile == item.Tag.ToString())
                    {
                        return;
                    }
                }

                // Profile1, Profile2 and History map to groups 0, 1 and 2, which match the
                // designer's group order and both image lists. Any other kind falls into group 0
                // with image 0.
                int iGroup = 0;

                switch (arrName[3])
                {
                    case "Profile1":
                        iGroup = 0;
                        break;

                    case "Profile2":
                        iGroup = 1;
                        break;

                    case "History":
                        iGroup = 2;
                        break;
                } 

                ListViewItem lvItem = new ListViewItem();
                lvItem.Group = lstReports.Groups[iGroup];
                lvItem.Tag = strFile;
                lvItem.ToolTipText = Path.GetFileName(strFile);
                lvItem.Text = arrName[0];
                lvItem.SubItems.Add(string.Format("{0} : {1}", arrName[1], arrName[2]));
                lvItem.SubItems.Add(string.Format("{0}", strEndDate));
                lvItem.ImageIndex = iGroup;
                // Add returns the inserted item, whose Index EnsureVisible needs below.
                lvItem = lstReports.Items.Add(lvItem);

                if (bFocus)
                {
                    lstReports.Focus();
                    lstReports.EnsureVisible(lvItem.Index);
                    lvItem.Selected = true;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks that at least one data file is ticked, then that a report type is chosen. The
        /// combo index (0 daily, 1 cycle, 2 history) is passed on unchanged as the report type.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (lstDataFiles.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please check the data files that you want to include in the report.", m_frmMain.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (cboReports.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a type of report that you want to generate.", m_frmMain.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int iReport = cboReports.SelectedIndex;
            GenerateReport(iReport);
        }

        private void GenerateReport(int iReport)
        {
            int iCnt = 0;
            // The array is sized exactly to the number of checked items and filled with their
            // stored paths in CheckedItems order.
            string[] arrFiles = new string[lstDataFiles.CheckedItems.Count];
            foreach (ListViewItem item in lstDataFiles.CheckedItems)
            {
                string strFile = item.Tag.ToString();
                arrFiles[iCnt] = strFile;
                iCnt++;
            }

            m_frmMain.GenerateReport(arrFiles, iReport);
        }

        public bool HasReportSelected()
        {
            if (lstReports.SelectedItems.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Enables all three menu items together only when a report is selected. The menu still
        /// opens with them disabled otherwise.
        /// </summary>
        private void mnuPopupReport_Opening(object sender, CancelEventArgs e)
        {
            if (HasReportSelected())
            {
                popOpenFile.Enabled = true;
                popOpenFileInLoc.Enabled = true;
                popDeleteFile.Enabled = true;
            }
            else
            {
                popOpenFile.Enabled = false;
                popOpenFileInLoc.Enabled = false;
                popDeleteFile.Enabled = false;
            }
        }

        /// <summary>
        /// Also handles double-click on the report list. It opens every selected report, not just
        /// the first.
        /// </summary>
        private void popOpenFile_Click(object sender, EventArgs e)
        {
            if (lstReports.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lstReports.SelectedItems)
                {
                    OpenReportFile(item);
                }
            }
        }

        /// <summary>
        /// The prompt names the single file or states the count. After deleting, ShowReports
        /// re-reads the folder, so files that could not be deleted stay listed.
        /// </summary>
        private void popDeleteFile_Click(object sender, EventArgs e)
        {
            if (lstReports.SelectedItems.Count > 0)
            {
                string strItem = "";
                if (lstReports.SelectedItems.Count == 1)
                {
                    strItem = Path.GetFileName(lstReports.SelectedItems[0].Tag.ToString());
                }
                else
                {
                    strItem = string.Format("these {0} items", lstReports.SelectedItems.Count);
                }

                if (MessageBox.Show(string.Format("Are you sure you want to delete {0}?", strItem), m_frmMain.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    // Iterating SelectedItems is fine here because DeleteReportFile only removes
                    // the file on disk. The list items are not removed until ShowReports runs.
                    if (lstReports.SelectedItems.Count > 1)
                    {
                        foreach (ListViewItem item in lstReports.SelectedItems)
                        {
                            DeleteReportFile(item);
                        }
                    }
                    else
                    {
                        DeleteReportFile(lstReports.SelectedItems[0]);
                    }

                    ShowReports();
                }
            }
        }

        /// <summary>
        /// A file that is already gone counts as deleted. Each failure shows its own warning, and
        /// the caller's loop continues with the next item.
        /// </summary>
        private void DeleteReportFile(ListViewItem lvItem)
        {
            string strFile = lvItem.Tag.ToString();
            try
            {
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Could not delete {0}.\r\n{1}", Path.GetFileName(strFile), ex.Message), m_frmMain.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The ".xls" check is case-sensitive, so any other extension, including ".XLS", opens in
        /// Notepad. The Excel argument is quoted so paths with spaces survive. If the process fails
        /// to start, the error is ignored.
        /// </summary>
        private void OpenReportFile(ListViewItem lvItem)
        {
            string strFile = lvItem.Tag.ToString();

            if (File.Exists(strFile))
            {
                try
                {
                    if (Path.GetExtension(strFile) == ".xls")
                    {
                        System.Diagnostics.Process.Start("excel.exe", string.Format("\"{0}\"", Path.GetFullPath(strFile)));
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("notepad.exe", strFile);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Opens the report's containing folder in Explorer, with the path quoted. A missing file
        /// or a start failure does nothing.
        /// </summary>
        private void OpenReportFileLocation(ListViewItem lvItem)
        {
            string strFile = lvItem.Tag.ToString();

            if (File.Exists(strFile))
            {
                try
                {
                    string strPath = Path.GetDirectoryName(strFile);
                    System.Diagnostics.Process.Start("explorer.exe", string.Format("\"{0}\"", strPath));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lets the main form block report generation, for example while a run is in progress.
        /// </summary>
        public void EnableGenerateReportButton(bool bEnable)
        {
            btnGenerate.Enabled = bEnable;
        }

        /// <summary>
        /// The break limits this to the first selected report, so only one Explorer window opens.
        /// </summary>
        private void popOpenFileInLoc_Click(object sender, EventArgs e)
        {
            if (lstReports.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lstReports.SelectedItems)
                {
                    OpenReportFileLocation(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Ticks only the highlighted rows and warns when no row is highlighted.
        /// </summary>
        private void popCheckSelected_Click(object sender, EventArgs e)
        {
            if (lstDataFiles.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lstDataFiles.SelectedItems)
                {
                    item.Checked = true;
                }
            }
            else
            {
                MessageBox.Show("Select data files to check!", m_frmMain.Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void popUncheckSelected_Click(object sender, EventArgs e)
        {
            if (lstDataFiles.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lstDataFiles.SelectedItems)
                {
                    item.Checked = false;
                }
            }
            else
            {
                MessageBox.Show("Select data files to uncheck!", m_frmMain.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Ticks every data file, whatever the selection.
        /// </summary>
        private void popCheckAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstDataFiles.Items)
            {
                item.Checked = true;
            }
        }

        private void popUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstDataFiles.Items)
            {
                item.Checked = false;
            }
        }
    }
}
