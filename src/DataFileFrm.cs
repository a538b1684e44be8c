/*
 * Shows a project's raw files and one processed data file in two list views, and handles
 * importing, opening and deleting raw files. InitializeForm must run before anything else, since
 * it stores the owning MainFrm, project name and input folder that the other methods rely on.
 * ShowInputFiles scans the input folder once per station and passes each matching file to
 * ListCycle, which adds one row. A flag set while the context menu or the delete confirmation is
 * open makes ShowInputFiles skip its rebuild, so the list does not change under an open menu.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;

namespace StarProLite
{
    public partial class DataFileFrm : UserControl
    {
        /// <summary>
        /// Project name; it forms part of the raw file search pattern.
        /// </summary>
        private string m_strProject = "";
        /// <summary>
        /// Folder that ShowInputFiles scans for raw files.
        /// </summary>
        private string m_strInput = "";

        /// <summary>
        /// Owning form; it supplies stations, the data-in folder, encoding conversion, processing
        /// start and the message box caption.
        /// </summary>
        MainFrm m_frmMain;
        /// <summary>
        /// True while the context menu or the delete confirmation is open; ShowInputFiles returns
        /// early while it is set.
        /// </summary>
        private bool m_bOpenedPopMenu;

        // Constructor
        public DataFileFrm()
        {
            InitializeComponent();
        }

        public void InitializeForm(MainFrm frmMain,
                                    string strProject,
                                    string strDataFile,
                                    string strInput)
        {
            // These fields must be set before the two calls below, which read them.
            m_frmMain = frmMain;
            m_strProject = strProject;
            m_strInput = strInput;

            ShowInputFiles();
            ShowDataFileContent(strDataFile);
        }

        public void ShowInputFiles()
        {
            // Skips the rebuild so the rows the open menu acts on stay in place.
            if (IsPopupOpen())
            {
                return;
            }

            // When the folder is missing, the list is left as it was, not cleared.
            if (Directory.Exists(m_strInput))
            {
                lstInputFiles.BeginUpdate();
                lstInputFiles.Items.Clear();
                lstInputFiles.Groups.Clear();

                DirectoryInfo dir = new DirectoryInfo(m_strInput);

                string strStations = m_frmMain.GetStations(m_strProject);
                // Only the part before "=" in each comma-separated entry is used. For example,
                // station "A1=x" and project "P" give the pattern "A1_P*.rpd".
                string[] arrStations = strStations.Split(",".ToCharArray());
                string[] arrStation;
                FileInfo[] arrFiles;

                foreach (string strStation in arrStations)
                {
                    arrStation = strStation.Split("=".ToCharArray());
                    arrFiles = dir.GetFiles(string.Format("{0}_{1}*.rpd", arrStation[0], m_strProject));
                    foreach (FileInfo file in arrFiles)
                    {
                        // ListCycle ignores a path already listed, so a file matched by two
                        // station entries appears once.
                        ListCycle(file.FullName);
                    }
                }

                lstInputFiles.EndUpdate();
                lstInputFiles.Refresh();
            }
        }

        private void ShowDataFileContent(string strDataFile)
        {
            lstDataContent.BeginUpdate();
            // The table is cleared first, so a missing file leaves it empty.
            lstDataContent.Items.Clear();

            if (File.Exists(strDataFile))
            {
                string[] lines = File.ReadAllLines(strDataFile);
                foreach (string strLine in lines)
                {
                    // Lines containing "Easting" are treated as headers and skipped.
                    if (!strLine.Contains("Easting"))
                    {
                        // Empty entries are dropped, so repeated tabs do not shift the columns.
                        string[] val = strLine.Split("\t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        // Lines with fewer than ten fields are skipped; fields past the tenth are
                        // ignored.
                        if (val.Length >= 10)
                        {
                            ListViewItem lvItem = new ListViewItem();
                            lvItem.Text = val[0];
                            lvItem.SubItems.Add(val[1]);
                            lvItem.SubItems.Add(val[2]);
                            lvItem.SubItems.Add(val[3]);
                            lvItem.SubItems.Add(val[4]);
                            lvItem.SubItems.Add(val[5]);
                            lvItem.SubItems.Add(val[6]);
                            lvItem.SubItems.Add(val[7]);
                            lvItem.SubItems.Add(val[8]);
                            lvItem.SubItems.Add(val[9]);
                            lstDataContent.Items.Add(lvItem);
                        }
                    }
                }
            }

            lstDataContent.EndUpdate();
            lstDataContent.Refresh();
        }

        /// <summary>
        /// Adds one row per raw file; any exception, such as a name with too few underscore parts,
        /// leaves the file out of the list.
        /// </summary>
        private void ListCycle(string strFile)
        {
            try
            {
                string strName = Path.GetFileNameWithoutExtension(strFile);
                string[] arrName = strName.Split("_".ToCharArray());

                foreach (ListViewItem lvi in lstInputFiles.Items)
                {
                    // Rows are matched by the full path stored in Tag.
                    if (strFile == lvi.Tag.ToString())
                    {
                        return;
                    }
                }

                // If no part equals "cycle" (in any case), index 3 is used. For "A1_P_X_Cycle_2",
                // "Cycle" is found at index 3, giving the title "X : Cycle 2".
                int nCycleIndex = 3;
                for (int i = 0; i < arrName.Length; i++)
                {
                    if (arrName[i].ToLower() == "cycle")
                    {
                        nCycleIndex = i;
                        break;
                    }
                }

                string strGroupTitle = string.Format("{0} : Cycle {1}", arrName[nCycleIndex - 1], arrName[nCycleIndex + 1]);

                // Runs before the file is read below.
                m_frmMain.ConvertEncodingToAnsi(strFile);

                string[] lines = File.ReadAllLines(strFile);
                FileInfo fi = new FileInfo(strFile);

                ListViewItem lvItem = new ListViewItem();
                lvItem.ToolTipText = Path.GetFileName(strFile);
                lvItem.Tag = strFile;
                lvItem.Text = Path.GetFileName(strFile);
                lvItem.ImageIndex = 0;
                // Shown with two decimals. For example, 2048 bytes gives "2.00 KB".
                lvItem.SubItems.Add(string.Format("{0:0.00} KB", fi.Length / 1024.00));
                lvItem.SubItems.Add(string.Format("{0} File", fi.Extension.TrimStart(".".ToCharArray()).ToUpper()));
                // The creation time goes into the fourth column, which the designer sets to zero
                // width.
                lvItem.SubItems.Add(string.Format("{0:MM/dd/yyyy hh:mm:ss tt}", fi.CreationTime));

                lstInputFiles.Items.Add(lvItem);
            }
            catch { /* do nothing */ }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgFile = new OpenFileDialog();
            dlgFile.Filter = "RAPID Files (*.rpd)|*.rpd|All Files (*.*)|*.*";
            dlgFile.Multiselect = true;

            if (dlgFile.ShowDialog() == DialogResult.OK)
            {
                string[] files = dlgFile.FileNames;
                foreach (string file in files)
                {
                    // A file with the same name in the data-in folder is overwritten, and a failed
                    // copy is reported and skipped.
                    string destination = string.Format("{0}\\{1}", m_frmMain.GetDataInFolder(), Path.GetFileName(file));
                    try
                    {
                        File.Copy(file, destination, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Could not import the file '{0}'.\r\n{1}", Path.GetFileName(file), ex.Message), m_frmMain.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Processing starts whenever any files were chosen, even if some or all of the
                // copies failed.
                if (files.Length > 0)
                {
                    m_frmMain.AutoStartProcessing();
                }
            }
        }

        private void popImport_Click(object sender, EventArgs e)
        {
            // The menu item shares the button's import behavior.
            btnImport_Click(sender, e);
        }

        public bool HasFileSelected()
        {
            if (lstInputFiles.SelectedItems.Count > 0)
            {
                return true;
            }
            return false;
        }

        private bool IsPopupOpen()
        {
            return m_bOpenedPopMenu;
        }

        private void mnuPopupInputFiles_Opening(object sender, CancelEventArgs e)
        {
            m_bOpenedPopMenu = true;
            // Open and Delete are enabled only when at least one row is selected.
            if (HasFileSelected())
            {
                popOpenFile.Enabled = true;
                popDeleteFile.Enabled = true;
            }
            else
            {
                popOpenFile.Enabled = false;
                popDeleteFile.Enabled = false;
            }
        }

        private void mnuPopupInputFiles_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            m_bOpenedPopMenu = false;
        }

        private void popOpenFile_Click(object sender, EventArgs e)
        {
            if (lstInputFiles.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lvItem in lstInputFiles.SelectedItems)
                {
                    OpenRawFile(lvItem);
                }
            }
        }

        private void popDeleteFile_Click(object sender, EventArgs e)
        {
            // Kept set while the confirmation box is shown, so no refresh rebuilds the selection
            // being deleted.
            m_bOpenedPopMenu = true;

            if (lstInputFiles.SelectedItems.Count > 0)
            {
                string strFiles = "";
                // One file is named in the prompt; several are counted instead, for example "these
                // 3 items".
                if (lstInputFiles.SelectedItems.Count == 1)
                {
                    strFiles = Path.GetFileName(lstInputFiles.SelectedItems[0].Tag.ToString());
                }
                else
                {
                    strFiles = string.Format("these {0} items", lstInputFiles.SelectedItems.Count);
                }

                if (MessageBox.Show(string.Format("Are you sure you want to delete {0}?", strFiles),
                    m_frmMain.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    if (lstInputFiles.SelectedItems.Count > 1)
                    {
                        foreach (ListViewItem lvItem in lstInputFiles.SelectedItems)
                        {
                            DeleteRawFile(lvItem);
                        }
                    }
                    else
                    {
                        DeleteRawFile(lstInputFiles.SelectedItems[0]);
                    }

                    // Must be cleared before ShowInputFiles, otherwise its guard would skip the
                    // refresh.
                    m_bOpenedPopMenu = false;
                    ShowInputFiles();
                }
            }

            // Also cleared when there was no selection or the user answered No.
            m_bOpenedPopMenu = false;
        }

        private void OpenRawFile(ListViewItem lvItem)
        {
            string strFile = lvItem.Tag.ToString();

            if (File.Exists(strFile))
            {
                try
                {
                    // The extension check is case-sensitive, so only lowercase ".xls" and ".rpd"
                    // open in Excel; all other files open in Notepad.
                    if (Path.GetExtension(strFile) == ".xls" || Path.GetExtension(strFile) == ".rpd")
                    {
                        Process.Start("excel.exe", string.Format("\"{0}\"", Path.GetFullPath(strFile)));
                    }
                    else
                    {
                        Process.Start("notepad.exe", string.Format("\"{0}\"", strFile));
                    }
                }
                catch { /* do nothing */ }
            }
        }

        /// <summary>
        /// Removes the file from disk only; the row disappears when ShowInputFiles rebuilds the
        /// list. A missing file or a failed delete is ignored.
        /// </summary>
        private void DeleteRawFile(ListViewItem lvItem)
        {
            string strFile = lvItem.Tag.ToString();

            try
            {
                if (File.Exists(strFile))
                {
                    File.Delete(strFile);
                }
            }
            catch { /* do nothing */ }
        }
    }
}
