/*
 * Turns .rpd survey files into per-project coordinate tables and reference files, and runs the
 * main window around that work. Projects are .txt settings files in the Projects folder beside the
 * program. A timer polls the input folder, averages each point's readings, subtracts the project's
 * reference coordinates, writes a .dat table under the output folder and moves the raw file into a
 * Raw folder. Loading a reference .rpd averages its points and, for files whose name holds an STN
 * token, solves a station position through GetStnCoord, CalcStnPos and CalcBearing, which share
 * the m_lStn, m_lPrev, m_lArb and m_lOrient fields. Reports, reference loading and the splash
 * screen run on BackgroundWorkers, and the tree is rebuilt whenever a side pane is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;

namespace StarProLite
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Signature for MarqueProgress so a worker thread can reach it through Invoke, as
        /// hRef_DoWork does.
        /// </summary>
        public delegate void MarqueProgressCallback(bool bShow, string strStatus);
        /// <summary>
        /// Signature for RefreshReportsView, which hFile_DoWork marshals to the UI thread once a
        /// report ends.
        /// </summary>
        public delegate void RefreshReportsViewCallback();
        public delegate void RefreshViewCallback();

        /// <summary>
        /// Collects one point's readings from a raw file. The lBase fields hold its reference
        /// coordinates from GetReferencePoint. The lEasting, lNorthing and lRL fields hold running
        /// sums until ProcessRawFile divides them by nCount. Because this is a struct, each change
        /// is made to a copy taken out of the Hashtable and then stored back.
        /// </summary>
        public struct stPointCoord
        {
            public string strPointName;
            public double lBaseE;
            public double lBaseN;
            public double lBaseRL;
            public double lEasting;
            public double lNorthing;
            public double lRL;
            public int nCount;
        }

        /// <summary>
        /// True while tmrFile polls the input folder. Only mnuStart_Click toggles it; closing the
        /// form and choosing the status text after a report both read it.
        /// </summary>
        private bool m_bProcessing = false;
        /// <summary>
        /// True while hFile builds a report. Closing the form is refused while it is set, and
        /// cancelling clears it at once.
        /// </summary>
        private bool m_bGeneratingReport = false;
        /// <summary>
        /// Set by the cancel button and exposed through IsReportGenerationCancelled. hFile_DoWork
        /// clears it after the report call returns.
        /// </summary>
        private bool m_bCancelledReport = false;

        /// <summary>
        /// Default input and output folders under the start-up folder. LoadSettings replaces both
        /// when the settings file exists.
        /// </summary>
        private string m_strInput = string.Format("{0}\\DataIn", Application.StartupPath);
        private string m_strOutput = string.Format("{0}\\DataOut", Application.StartupPath);
        private string m_strCompanyName = "";

        /// <summary>
        /// 0 for gons and 1 for DMS. It is set from the header of a reference .rpd file and read by
        /// the FormatAngle methods.
        /// </summary>
        private int m_nAngleUnit = 0;
        /// <summary>
        /// 0 for meters, 1 for feet and 2 for inches. ProcessReferenceFile sets it from a file
        /// header and ProcessData sets it from project settings; when neither matches, it keeps its
        /// last value.
        /// </summary>
        private int m_nDistanceUnit = 0;
        /// <summary>
        /// Chooses between the two feet-per-meter factors in the distance methods. Nothing in this
        /// class assigns it, so the first factor is always used.
        /// </summary>
        private int m_nDistStandard = 0;        

        /// <summary>
        /// Working state of the station solution. GetStnCoord seeds the station at 30000, 30000,
        /// 100, and each CalcStnPos call updates it. The fields keep the previous point's real
        /// (m_lPrev) and arbitrary-frame (m_lArb) coordinates, its direction back to the station
        /// (m_lStnHa, m_lStnVa, m_lStnSd) and the averaged orientations. m_iCnt counts accepted
        /// observations.
        /// </summary>
        double m_lStnHa = 0, m_lStnVa = 0, m_lStnSd = 0, m_lStnE = 0, m_lStnN = 0, m_lStnRl = 0;
        double m_lPrevE = 0, m_lPrevN = 0, m_lPrevRl = 0;
        double m_lArbE = 0, m_lArbN = 0, m_lArbRl = 0;
        double m_lOrient1 = 0, m_lOrient2 = 0;
        int m_iCnt = 0;

        /// <summary>
        /// Pi from the arctangent identity. Angles in gons become radians as angle * PI / 200.
        /// </summary>
        double PI = Math.Atan(1) * 4;

        /// <summary>
        /// Builds the form, starts the splash screen on hSplash, and loads the folders and the
        /// registry company name. It then shows the settings pane, which fills the tree and selects
        /// the first project. The splitter is fixed once its bounds are set, and the help item
        /// appears only when the .chm file sits beside the program.
        /// </summary>
        public MainFrm()
        {
            InitializeComponent();
            mnuAbout_Click(null, new EventArgs());                        
            LoadSettings();
            LoadCompanyName();

            outlookMain.SelectedButton = outlookMain.Buttons[0];
            ShowPaneProjectSettings();

            // Mono lays the docked splitLeft out before its size is known and shrinks Panel2 to its
            // minimum, so the minimum holds the three buttons that Panel2 shows.
            splitLeft.Panel2MinSize = 3 * outlookMain.ButtonHeight + 5;
            // Moves the splitter 30 pixels down after the minimum is set, which shrinks Panel2 by
            // the same amount. IsSplitterFixed then stops the user from dragging it.
            splitLeft.SplitterDistance += 30;
            splitLeft.IsSplitterFixed = true;

            string strFile = string.Format("{0}\\StarProLite.chm", Application.StartupPath);
            if (File.Exists(strFile))
            {
                mnuHelpTopics.Visible = true;
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refuses to close while a report is being generated. While processing runs, it asks for
        /// confirmation. On yes it stops tmrRefresh and calls mnuStart_Click, which takes its stop
        /// branch because m_bProcessing is true, and so disables tmrFile.
        /// </summary>
        private void MainFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bGeneratingReport)
            {
                MessageBox.Show("Cannot close the application at this moment.  Report generation is in progress.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
            else
            {
                if (m_bProcessing)
                {
                    if (MessageBox.Show("Are you sure you wish to quit the application?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        // Stop processing
                        tmrRefresh.Enabled = false;                        
                        mnuStart_Click(mnuStart, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Converts the clicked Outlook button to its index (0 settings, 1 data files, 2 reports)
        /// and shows that pane.
        /// </summary>
        private void outlookMain_Click(object sender, OutlookStyleControls.OutlookBar.ButtonClickEventArgs e)
        {
            ShowOutlookPane(outlookMain.Buttons.IndexOf(e.SelectedButton));
        }

        /// <summary>
        /// Turns tmrRefresh off first, so it runs only while the data pane is shown. An index
        /// outside 0 to 2, such as the empty fourth button (3) or -1, matches no case; the panes
        /// stay as they were and the timer stays off.
        /// </summary>
        private void ShowOutlookPane(int iPane)
        {
            tmrRefresh.Enabled = false;

            switch (iPane)
            {
                case 0:
                    ShowPaneProjectSettings();
                    break;
                case 1:
                    tmrRefresh.Enabled = true;
                    ShowPaneDataFiles();
                    break;
                case 2:
                    ShowPaneReports();
                    break;
            }
        }

        /// <summary>
        /// Shows the selected button's pane again, which rebuilds the tree from disk and reselects
        /// a project.
        /// </summary>
        public void RefreshView()
        {
            ShowOutlookPane(outlookMain.Buttons.IndexOf(outlookMain.SelectedButton));
        }

        /// <summary>
        /// Renames the selected tree node and points its Tag at Projects\{name}.txt, the path
        /// LoadProjects would give it. Only the node changes, not any file on disk.
        /// </summary>
        public void UpdateTree(string strName)
        {
            TreeNode nodeSelected = treeMain.SelectedNode;
            nodeSelected.Text = strName;
            nodeSelected.Tag = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, strName);
        }

        /// <summary>
        /// Makes the settings panel the only visible one before LoadProjects runs. The AfterSelect
        /// raised by the new selection therefore goes to projSettingsFrm1. Data file nodes are not
        /// loaded in this pane.
        /// </summary>
        private void ShowPaneProjectSettings()
        {
            lblTitle.Text = "Project Settings";
            pnlSettings.Dock = DockStyle.Fill;
            pnlSettings.Visible = true;
            pnlData.Visible = false;
            pnlReports.Visible = false;
            LoadProjects("", false);
        }

        /// <summary>
        /// Works like the settings pane, but also loads the .dat files under each project so that
        /// data file nodes can be selected.
        /// </summary>
        private void ShowPaneDataFiles()
        {
            lblTitle.Text = "Data Files";
            pnlData.Dock = DockStyle.Fill;
            pnlSettings.Visible = false;
            pnlData.Visible = true;
            pnlReports.Visible = false;
            LoadProjects("", true);
        }

        /// <summary>
        /// Shows the reports panel, with only projects in the tree.
        /// </summary>
        private void ShowPaneReports()
        {
            lblTitle.Text = "Reports";
            pnlReports.Dock = DockStyle.Fill;
            pnlSettings.Visible = false;
            pnlData.Visible = false;
            pnlReports.Visible = true;
            LoadProjects("", false);
        }

        /// <summary>
        /// Reads input_path and output_path from {lower-case product name}_settings.txt beside the
        /// program, when that file exists. A missing input folder is created; if creation throws,
        /// input falls back to the start-up folder. The output folder is not created here, because
        /// SaveFile and MoveFile create the folders they write into.
        /// </summary>
        public void LoadSettings()
        {
            string strFile = string.Format("{0}\\{1}_settings.txt", Application.StartupPath, Application.ProductName.ToLower());
            if (File.Exists(strFile))
            {
                SettingsFile file = new SettingsFile(strFile);
                m_strInput = file.GetParam("input_path");
                m_strOutput = file.GetParam("output_path");
            }

            try
            {
                if (!Directory.Exists(m_strInput))
                {
                    try
                    {
                        Directory.CreateDirectory(m_strInput);
                    }
                    catch
                    {
                        m_strInput = Application.StartupPath;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads CompanyName from a fixed key under HKEY_CLASSES_ROOT for GetCompanyName to return.
        /// Without the key the name stays empty.
        /// </summary>
        private void LoadCompanyName()
        {
            RegistryKey keyProduct = Registry.ClassesRoot.OpenSubKey("RAPIDStarProLite");
            if (keyProduct != null)
            {
                m_strCompanyName = (string)keyProduct.GetValue("CompanyName");
            }
        }

        public string GetCompanyName()
        {
            return m_strCompanyName;
        }

        /// <summary>
        /// Rebuilds the tree from scratch: a Projects root, then one bold blue node per .txt file
        /// in the Projects folder, each tagged with the file's full path. The node named strProject
        /// becomes selected; otherwise the first project is selected after the update. That
        /// selection raises AfterSelect and initializes the visible pane. With bLoadData, LoadData
        /// adds data file nodes under each project.
        /// </summary>
        private void LoadProjects(string strProject, bool bLoadData)
        {
            string strFolder = string.Format("{0}\\Projects", Application.StartupPath);
            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }

            DirectoryInfo di = new DirectoryInfo(strFolder);
            FileInfo[] arrFiles = di.GetFiles("*.txt");

            treeMain.BeginUpdate();
            treeMain.Nodes.Clear();

            TreeNode nodeRoot = new TreeNode("Projects", 0, 0);
            treeMain.Nodes.Add(nodeRoot);           

            foreach(FileInfo file in arrFiles)
            {
                string strName = Path.GetFileNameWithoutExtension(file.Name);

                TreeNode nodeProj = new TreeNode(strName, 0, 0);
                nodeProj.Tag = file.FullName;
                nodeProj.ForeColor = Color.Blue;
                nodeProj.NodeFont = new Font("Calibri", 10, FontStyle.Bold);

                nodeRoot.Nodes.Add(nodeProj);

                if (strName == strProject)
                {
                    treeMain.SelectedNode = nodeProj;
                }

                if (bLoadData)
                {
                    LoadData(strName, nodeProj);
                }
            }
            
            treeMain.ExpandAll();
            treeMain.EndUpdate();
            treeMain.Refresh();

            // Selection happens after EndUpdate, so AfterSelect runs with the whole tree in place.
            // With no projects, nothing is selected.
            if (nodeRoot.Nodes.Count > 0 && treeMain.SelectedNode == null)
            {
                treeMain.SelectedNode = nodeRoot.FirstNode;
            }
        }

        /// <summary>
        /// Adds one node per .dat file in {output}\{project}\Data whose name splits on underscores
        /// into at least five parts. Part 2 is shown as the date, and parts 3 and 4 as the cycle,
        /// so "A_B_D_Cycle_3.dat" reads "D - Cycle 3". Files with fewer parts are skipped, and a
        /// missing folder adds nothing.
        /// </summary>
        private void LoadData(string strProject, TreeNode nodeProj)
        {
            string strFolder = string.Format("{0}\\{1}\\Data", m_strOutput, strProject);
            if (Directory.Exists(strFolder))
            {
                DirectoryInfo di = new DirectoryInfo(strFolder);
                FileInfo[] arrFiles = di.GetFiles("*.dat");

                foreach (FileInfo file in arrFiles)
                {
                    string strName = Path.GetFileNameWithoutExtension(file.Name);
                    string[] arrData = strName.Split("_".ToCharArray());
                    if (arrData.Length < 5)
                    {
                        continue;
                    }
                    string strFilename = arrData[0];
                    string strDate = arrData[2];
                    string strCycle = arrData[3].Replace("Cycle", "Cycle ") + arrData[4];

                    try
                    {
                        if (nodeProj != null)
                        {
                            TreeNode nodeFile = new TreeNode(string.Format("{0} - {1}", strDate, strCycle), 1, 1);
                            nodeFile.Tag = file.FullName;
                            nodeProj.Nodes.Add(nodeFile);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removes tabs only at both ends before splitting, so empty leading or trailing columns
        /// vanish and later indexes shift: "\tA\tB" gives ["A", "B"]. A blank line gives one empty
        /// element.
        /// </summary>
        public string[] SplitTabs(string strData)
        {
            string strVal = strData.Trim("\t".ToCharArray());
            return strVal.Split("\t".ToCharArray());
        }

        /// <summary>
        /// Hands the selected node to the form of the visible pane; the root is ignored. In the
        /// data pane, a project node passes an empty file name, and a data file node passes its
        /// parent project and its .dat path from the Tag. The settings and reports panes receive
        /// the node text as the project name.
        /// </summary>
        private void treeMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Do not allow selecting root node
            if (e.Node == treeMain.Nodes[0])
            {
                return;
            }

            string strProject = e.Node.Text;

            if (pnlSettings.Visible)
            {
                projSettingsFrm1.InitializeForm(this, strProject);
            }
            else if (pnlData.Visible)
            {
                string strFile = "";
                TreeNode nodeProj = e.Node.Parent;

                if (treeMain.Nodes[0] == nodeProj)
                {
                    strProject = e.Node.Text;
                }
                else
                {
                    strProject = nodeProj.Text;
                    strFile = e.Node.Tag.ToString();
                }

                dataFileFrm1.InitializeForm(this, strProject, strFile, m_strInput);
            }
            else if (pnlReports.Visible)
            {       
                reportFrm1.InitializeForm(this, strProject, m_strOutput);
            }
        }

        /// <summary>
        /// Opens the options dialog and rereads the folders only when the dialog returns OK.
        /// </summary>
        private void mnuSettings_Click(object sender, EventArgs e)
        {
            AppSettings settings = new AppSettings();
            if (settings.ShowDialog() == DialogResult.OK)
            {
                LoadSettings();
            }
        }

        private void toolSettings_Click(object sender, EventArgs e)
        {
            mnuSettings_Click(sender, e);
        }

        /// <summary>
        /// Finds the project node by name under the root and returns its stations setting. It
        /// returns an empty string when no node matches or the node's file is gone.
        /// </summary>
        public string GetStations(string strProject)
        {
            TreeNode nodeRoot = treeMain.Nodes[0];            
            
            foreach (TreeNode nodeProj in nodeRoot.Nodes)
            {
                if (nodeProj.Text == strProject)
                {
                    string strFile = nodeProj.Tag.ToString();
                    if (File.Exists(strFile))
                    {
                        SettingsFile parser = new SettingsFile(strFile);
                        return parser.GetParam("stations");
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Detects UTF-16 little-endian text by zero bytes at offsets 1 and 3 of the first four
        /// bytes, which is what ASCII characters produce in that encoding. Such a file is rewritten
        /// in place in the system default code page; other files are left untouched. A file shorter
        /// than four bytes leaves the missing bytes at zero, so an empty file takes the Unicode
        /// branch and is rewritten empty.
        /// </summary>
        public void ConvertEncodingToAnsi(string strFile)
        {            
            Encoding enc = Encoding.Unicode;

            FileStream fs = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fs.CanSeek)
            {
                byte[] bom = new byte[4];
                fs.Read(bom, 0, 4);

                // Analyze the BOM
                if (bom[1] == 0 && bom[3] == 0)
                {
                    enc = Encoding.Unicode;
                }
                else
                {
                    enc = Encoding.Default;
                }

                fs.Seek(0, SeekOrigin.Begin);
            }
            else
            {
                enc = Encoding.Default;
            }


            fs.Close();

            if (enc == Encoding.Unicode)
            {
                FileStream fsIn = File.OpenRead(strFile);
                byte[] bInput = new byte[fsIn.Length];
                fsIn.Read(bInput, 0, (int)fsIn.Length);
                fsIn.Close();

                // Decodes the whole buffer as UTF-16 and encodes it in the default code page
                // before the original file is overwritten.
                byte[] bOutput = Encoding.Convert(enc, Encoding.Default, bInput, 0, bInput.Length);
                
                FileStream fsOut = File.Create(strFile);
                fsOut.Write(bOutput, 0, bOutput.Length );
                fsOut.Close();
            }
        }

        /// <summary>
        /// Starts polling only when it is not running, because mnuStart_Click is a toggle and would
        /// otherwise stop it.
        /// </summary>
        public void AutoStartProcessing()
        {
            if (!m_bProcessing)
            {
                mnuStart_Click(null, new EventArgs());
            }
        }

        /// <summary>
        /// Toggles polling. Starting enables tmrFile, whose first tick comes after its 10000 ms
        /// interval, and sets the checks, texts and status; stopping reverses each of these. Every
        /// caller relies on this toggle, so two calls return to the first state.
        /// </summary>
        private void mnuStart_Click(object sender, EventArgs e)
        {
            if (!m_bProcessing)
            {
                tmrFile.Enabled = true;
                tmrFile.Start();
                m_bProcessing = true;

                mnuStart.Checked = true;
                toolStart.Checked = true;

                mnuStart.Text = "Stop Processing";
                toolStart.Text = "Stop Processing";

                statStatus.Text = "Running...";
            }
            else
            {
                tmrFile.Stop();
                tmrFile.Enabled = false;
                m_bProcessing = false;

                mnuStart.Checked = false;
                toolStart.Checked = false;

                mnuStart.Text = "Start Processing";
                toolStart.Text = "Start Processing";

                statStatus.Text = "Ready";
            }
        }

        private void toolStart_Click(object sender, EventArgs e)
        {
            mnuStart_Click(sender, e);
        }

        /// <summary>
        /// Shows the splash form on hSplash unless one is already showing. The constructor also
        /// uses this at start-up.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            if (!hSplash.IsBusy)
            {
                hSplash.RunWorkerAsync();
            }
        }

        private void toolAbout_Click(object sender, EventArgs e)
        {
            mnuAbout_Click(sender, e);
        }

        /// <summary>
        /// Disables itself for the whole pass, so no new tick starts while files are processed or a
        /// message box is open, and re-enables at the end. For each project it takes input files
        /// matching *_{project}_*.rpd, so "X_P1_Y.rpd" belongs to project "P1". A failed file stops
        /// processing through mnuStart_Click and leaves the timer off. After any files for a
        /// project are processed, the view is rebuilt.
        /// </summary>
        private void tmrFile_Tick(object sender, EventArgs e)
        {
            tmrFile.Enabled = false;

            TreeNode nodeRoot = treeMain.Nodes[0];

            foreach (TreeNode nodeProj in nodeRoot.Nodes)
            {
                string strProject = nodeProj.Text;
                string strProjFile = nodeProj.Tag.ToString();

                // Check data input path
                if (!Directory.Exists(m_strInput))
                {
                    // A missing input folder ends this pass but keeps polling, so the folder can
                    // appear later.
                    tmrFile.Enabled = true;
                    return;
                }
             
                DirectoryInfo di = new DirectoryInfo(m_strInput);
                FileInfo[] arrFiles = di.GetFiles(string.Format("*_{0}_*.rpd", strProject));

                bool bWithFile = false;

                if (arrFiles.Length > 0)
                {
                    MarqueProgress(true, "Processing Raw Files...");
                    bWithFile = true;
                }

                foreach (FileInfo file in arrFiles)
                {
                    if (!ProcessRawFile(strProject, file.FullName, strProjFile))
                    {
                        MarqueProgress(false, "Running...");
                        mnuStart_Click(null, new EventArgs());
                        return;
                    }
                }

                if (bWithFile)
                {
                    MarqueProgress(false, "Running...");
                    RefreshView();
                }
            }

            tmrFile.Enabled = true;
        }

        /// <summary>
        /// Converts the file to the default code page, then reads its tab-separated lines. Blank
        /// lines, header lines containing "easting" and lines under 16 columns are skipped; column
        /// 5 names the point and columns 13 to 15 give its coordinates. A point's first reading
        /// looks up its reference and fails the whole file if the point is missing there.
        /// ProcessData moves the file away only on success, so a failed file stays in the input
        /// folder.
        /// </summary>
        private bool ProcessRawFile(string strProject, string strFile, string strProjFile)
        {
            ConvertEncodingToAnsi(strFile);

            ArrayList arrPoints = new ArrayList();
            Hashtable hashData = new Hashtable();

            string[] arrData = File.ReadAllLines(strFile);
            foreach (string strLine in arrData)
            {
                if (strLine.Trim() == "" || strLine.ToLower().Contains("easting"))
                {
                    continue;
                }

                string[] arrEntry = strLine.Split("\t".ToCharArray());
                if (arrEntry.Length < 16)
                {
                    continue;
                }

                string strPoint = arrEntry[5];
                
                if (hashData.ContainsKey(strPoint))
                {
                    stPointCoord data = (stPointCoord)hashData[strPoint];

                    // A reading with any empty coordinate column is ignored and does not count
                    // toward the average.
                    if (arrEntry[13] != "" && arrEntry[14] != "" && arrEntry[15] != "")
                    {
                        // Get coordinates
                        data.lEasting += Convert.ToDouble(arrEntry[13]);
                        data.lNorthing += Convert.ToDouble(arrEntry[14]);
                        data.lRL += Convert.ToDouble(arrEntry[15]);
                        data.nCount += 1;

                        hashData[strPoint] = data;
                    }
                }
                else
                {
                    // A point whose first reading lacks coordinates is not stored, so its next
                    // line counts as a first reading again and repeats the reference lookup.
                    stPointCoord data = new stPointCoord();
                    data.strPointName = strPoint;

                    if (!GetReferencePoint(strProject, strProjFile, ref data))
                    {
                        MessageBox.Show(string.Format("Could not process raw data files for the project '{0}'.\r\nPlease check the Reference File in Project Settings.", strProject), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    if (arrEntry[13] != "" && arrEntry[14] != "" && arrEntry[15] != "")
                    {
                        // Get coordinates
                        data.lEasting = Convert.ToDouble(arrEntry[13]);
                        data.lNorthing = Convert.ToDouble(arrEntry[14]);
                        data.lRL = Convert.ToDouble(arrEntry[15]);
                        data.nCount = 1;

                        arrPoints.Add(strPoint);
                        hashData.Add(strPoint, data);
                    }                 
                }                
            }

            foreach (string strPoint in arrPoints)
            {
                stPointCoord data = (stPointCoord)hashData[strPoint];

                // Calc average coordinates
                if (data.nCount > 1)
                {
                    data.lEasting /= data.nCount;
                    data.lNorthing /= data.nCount;
                    data.lRL /= data.nCount;

                    hashData[strPoint] = data;
                }
            }

            ProcessData(strProject, hashData, arrPoints, strFile);

            return true;
        }
                
        /// <summary>
        /// Reads the reference path from the project settings and looks for a line whose column 1
        /// equals the point name, taking columns 2 to 4 as base E, N and RL. This matches lines
        /// written by ProcessReferenceFile, such as "C\tR1\tE\tN\tRL", and the "#" header there is
        /// skipped. It returns false when the file is absent or no line matches.
        /// </summary>
        private bool GetReferencePoint(string strProject, string strProjFile, ref stPointCoord stPt)
        {            
            SettingsFile parser = new SettingsFile(strProjFile);
            string strRefFile = parser.GetParam("reference");

            if (File.Exists(strRefFile))
            {
                string[] arrData = File.ReadAllLines(strRefFile);
                foreach (string strLine in arrData)
                {
                    if (strLine.Trim() == "" || strLine.ToLower().Contains("easting") || strLine.Contains("#"))
                    {
                        continue;
                    }

                    string[] arrEntry = strLine.Split("\t".ToCharArray());

                    if (stPt.strPointName == arrEntry[1])
                    {
                        stPt.lBaseE = Convert.ToDouble(arrEntry[2]);
                        stPt.lBaseN = Convert.ToDouble(arrEntry[3]);
                        stPt.lBaseRL = Convert.ToDouble(arrEntry[4]);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Takes the distance unit from the project settings, then writes one line per point with
        /// its base coordinates, averaged coordinates and their differences. In meters the
        /// differences are scaled by 1000 and printed to one decimal, so E 100.0031 against a base
        /// of 100.0000 gives dE 3.1. In feet or inches they stay unscaled, with four decimals. The
        /// table replaces {output}\{project}\Data\{raw name}.dat, and the raw file moves into the
        /// project's Raw folder.
        /// </summary>
        private void ProcessData(string strProject, Hashtable hashData, ArrayList arrPoints, string strFile)
        {
            // Get project settings
            string strProjFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, strProject);
            if (File.Exists(strProjFile))
            {
                SettingsFile parser = new SettingsFile(strProjFile);
                string strDistUnit = parser.GetParam("distance_unit");
                // A missing or unrecognized unit leaves m_nDistanceUnit as the last file or
                // reference set it.
                if (strDistUnit == Program.DISTANCE_UNIT_METER)
                {
                    m_nDistanceUnit = 0;                    
                }
                else if (strDistUnit == Program.DISTANCE_UNIT_FEET)
                {
                    m_nDistanceUnit = 1;
                }
                else if (strDistUnit == Program.DISTANCE_UNIT_INCH)
                {
                    m_nDistanceUnit = 2;
                }
            }

            string strData = "Point\tBase E\tBase N\tBase RL\tEasting\tNorthing\tReduced Level\tdE\tdN\tdRL\r\n";

            foreach (string strPoint in arrPoints)
            {
                stPointCoord data = (stPointCoord)hashData[strPoint];

                double dE = (data.lEasting - data.lBaseE) * (m_nDistanceUnit == 0 ? 1000.0 : 1.0);
                double dN = (data.lNorthing - data.lBaseN) * (m_nDistanceUnit == 0 ? 1000.0 : 1.0);
                double dRL = (data.lRL - data.lBaseRL) * (m_nDistanceUnit == 0 ? 1000.0 : 1.0);

                strData += string.Format("{0}\t{1:0.0000}\t{2:0.0000}\t{3:0.0000}\t{4:0.0000}\t{5:0.0000}\t{6:0.0000}\t" + (m_nDistanceUnit == 0 ? "{7:0.0}\t{8:0.0}\t{9:0.0}\r\n" : "{7:0.0000}\t{8:0.0000}\t{9:0.0000}\r\n"),
                                data.strPointName, data.lBaseE, data.lBaseN, data.lBaseRL, data.lEasting, data.lNorthing, data.lRL, dE, dN, dRL);
            }

            {
                string strDataFile = string.Format("{0}\\{1}\\Data\\{2}.dat", m_strOutput, strProject, Path.GetFileNameWithoutExtension(strFile));
                SaveFile(strDataFile, strData);

                string strRawFolder = string.Format("{0}\\{1}\\Raw", m_strOutput, strProject);
                if (!Directory.Exists(strRawFolder))
                {
                    Directory.CreateDirectory(strRawFolder);
                }

                string strRawFile = string.Format("{0}\\{1}", strRawFolder, Path.GetFileName(strFile));
                MoveFile(strFile, strRawFile);
            }
        }

        /// <summary>
        /// Creates the folder when needed and writes the file from scratch in StreamWriter's
        /// default UTF-8 encoding.
        /// </summary>
        public void SaveFile(string strFile, string strData)
        {
            string strFolder = Path.GetDirectoryName(strFile);
            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }

            if (File.Exists(strFile))
            {
                File.Delete(strFile);
            }

            FileStream out_file = new FileStream(strFile, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(out_file);
            writer.Write(strData);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Copies with overwrite and then deletes the source, so a target of the same name is
        /// replaced. A missing source does nothing.
        /// </summary>
        private void MoveFile(string strSource, string strTarget)
        {
            if (!File.Exists(strSource))
            {
                return;
            }

            string strFolder = Path.GetDirectoryName(strTarget);
            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }

            File.Copy(strSource, strTarget, true);
            File.Delete(strSource);
        }

        /// <summary>
        /// Treats a name as a prism when it is longer than two characters and starts with none of
        /// the project name, "STN", "R" or "C". For project "Site", "P101" is a prism, while "R1",
        /// "STN1" and "P1" are not.
        /// </summary>
        public static bool IsPrism(string strName, string strProject)
        {            
            return (!strName.StartsWith(strProject) && !strName.StartsWith("STN") && !strName.StartsWith("R")
                && !strName.StartsWith("C") && strName.Length > 2);
        }

        /// <summary>
        /// Asks hFile to raise ProgressChanged with 0 to show the busy state or 100 to hide it,
        /// carrying the status text. hFile_ProgressChanged handles it on the UI thread. Any
        /// exception from ReportProgress is swallowed, and the status then stays as it was.
        /// </summary>
        public void MarqueProgress(bool bShow, string strStatus)
        {
            try
            {
                hFile.ReportProgress(bShow? 0 : 100, strStatus);
            }
            catch
            {                
            }            
        }

        /// <summary>
        /// A value of 0 shows the marquee bar and the cancel controls and disables report
        /// generation; any other value hides them and enables it. Both branches read the status
        /// text from UserState, so callers pass a non-null string.
        /// </summary>
        private void hFile_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                statProgress.Visible = true;
                statStatus.Text = e.UserState.ToString();

                statCancel.Visible = true;
                reportFrm1.EnableGenerateReportButton(false);

                mnuCancelReport.Enabled = true;
                toolCancelReport.Enabled = true;
            }
            else
            {
                statProgress.Visible = false;
                statStatus.Text = e.UserState.ToString();

                statCancel.Visible = false;
                reportFrm1.EnableGenerateReportButton(true);

                mnuCancelReport.Enabled = false;
                toolCancelReport.Enabled = false;
            }
        }

        /// <summary>
        /// Packs the file list and the report index for hFile. A request made while a report is
        /// running is dropped without notice.
        /// </summary>
        public void GenerateReport(string[] arrFiles, int iReport)
        {
            ArrayList arrData = new ArrayList();
            arrData.Add(arrFiles);
            arrData.Add(iReport);            

            if (!hFile.IsBusy)
            {
                hFile.RunWorkerAsync(arrData);
            }            
        }

        /// <summary>
        /// Runs on hFile's worker thread and builds the report through Report.GenerateReport,
        /// showing any exception in a message box on the UI thread. After a cancel,
        /// statCancel_ButtonClick has already reset the status and m_bGeneratingReport, so that
        /// step is skipped here. The cancel flag is then cleared for the next report, and the
        /// reports list is refreshed on the UI thread.
        /// </summary>
        private void hFile_DoWork(object sender, DoWorkEventArgs e)
        {
            MarqueProgress(true, "Generating Report...");
            m_bGeneratingReport = true;

            ArrayList arrData = (ArrayList)e.Argument;
            string[] arrFiles = (string[])arrData[0];
            int iReport = (int)arrData[1];

            Report report = new Report(m_strOutput, this);
            try
            {
                report.GenerateReport(arrFiles, iReport);
            }
            catch (Exception ex)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    MessageBox.Show(string.Format("Could not generate the report.\r\n{0}", ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));
            }

            if (!m_bCancelledReport)
            {
                MarqueProgress(false, (m_bProcessing ? "Running..." : "Ready"));
                m_bGeneratingReport = false;
            }

            m_bCancelledReport = false;

            this.Invoke(new RefreshReportsViewCallback(RefreshReportsView));
        }

        /// <summary>
        /// Creates the next free "New Project" name and an empty settings file for it. When no file
        /// matches "New Project*.txt", the name is "New Project"; with n matches, numbering starts
        /// at n + 1 and climbs past names already taken. With "New Project.txt" and "New
        /// Project2.txt" present, n is 2 and "New Project3" is used if free. The new node is added
        /// without being selected.
        /// </summary>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            string strFolder = string.Format("{0}\\Projects", Application.StartupPath);
            if (!Directory.Exists(strFolder))
            {
                Directory.CreateDirectory(strFolder);
            }

            string strProjectName = "New Project";

            DirectoryInfo di = new DirectoryInfo(strFolder);
            FileInfo[] arrFiles = di.GetFiles(string.Format("{0}*.txt", strProjectName));

            int nProject = arrFiles.Length;
            while (nProject > 0 && File.Exists(string.Format("{0}\\{1}{2}.txt", strFolder, strProjectName, nProject + 1)))
            {
                nProject++;
            }

            strProjectName = string.Format("{0}{1}", strProjectName, nProject == 0 ? "" : Convert.ToString(nProject + 1));

            string strProjFile = string.Format("{0}\\{1}.txt", strFolder, strProjectName);
            SaveFile(strProjFile, "");

            TreeNode nodeProj = new TreeNode(strProjectName, 0, 0);
            nodeProj.Tag = strProjFile;
            nodeProj.ForeColor = Color.Blue;
            nodeProj.NodeFont = new Font("Calibri", 10, FontStyle.Bold);
            treeMain.Nodes[0].Nodes.Add(nodeProj);
            treeMain.ExpandAll();
        }

        private void popNew_Click(object sender, EventArgs e)
        {
            mnuNew_Click(sender, e);
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            mnuNew_Click(sender, e);
        }

        /// <summary>
        /// Deletes a project after confirmation: its node, its settings file, the reference file
        /// named in that settings file, and its whole output folder. The selection moves to the
        /// first remaining project, or to the root. Each deletion step swallows its own errors, so
        /// one failure does not stop the rest.
        /// </summary>
        private void popDelete_Click(object sender, EventArgs e)
        {
            TreeNode nodeSelected = treeMain.SelectedNode;
            if (nodeSelected == null)
            {
                return;
            }

            // Do not allow selecting root node
            if (nodeSelected == treeMain.Nodes[0])
            {
                return;                
            }

            if (nodeSelected.Parent == treeMain.Nodes[0])
            {
                string strProject = nodeSelected.Text;
                if (MessageBox.Show(string.Format("Are you sure you want to delete project '{0}'?", strProject), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    treeMain.Nodes[0].Nodes.Remove(nodeSelected);
                    treeMain.SelectedNode = treeMain.Nodes[0].Nodes.Count > 0 ? treeMain.Nodes[0].Nodes[0] : treeMain.Nodes[0];

                    // Delete project file
                    string strFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, strProject);

                    // The reference path is read before the settings file is deleted, because only
                    // that file holds it.
                    string strRefFile = "";
                    try
                    {
                        if (File.Exists(strFile))
                        {
                            SettingsFile parser = new SettingsFile(strFile);
                            strRefFile = parser.GetParam("reference");
                        }

                        if (File.Exists(strFile))
                        {
                            File.Delete(strFile);
                        }
                    }
                    catch
                    {                        
                    }

                    try
                    {
                        if (File.Exists(strRefFile))
                        {
                            File.Delete(strRefFile);
                        }
                    }
                    catch
                    {
                    }

                    // Delete project data path
                    string strFolder = string.Format("{0}\\{1}", m_strOutput, strProject);
                    try
                    {
                        Directory.Delete(strFolder, true);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Enables menu items by the depth of the selected node. A project (a child of the root)
        /// allows Delete Project, and a data file (a grandchild) allows opening its folder and
        /// deleting it. The root or no selection leaves only New Project.
        /// </summary>
        private void mnuPopupProject_Opening(object sender, CancelEventArgs e)
        {
            popDelete.Enabled = false;
            popOpenFileInLoc.Enabled = false;
            popDeleteFile.Enabled = false;
            
            TreeNode nodeSelected = treeMain.SelectedNode;
            if (nodeSelected == null)
            {
                return;
            }

            // Do not allow selecting root node
            if (nodeSelected == treeMain.Nodes[0])
            {
                return;
            }

            if (nodeSelected.Parent == treeMain.Nodes[0])
            {
                popDelete.Enabled = true;
            }
            else if (nodeSelected.Parent.Parent == treeMain.Nodes[0])
            {
                popOpenFileInLoc.Enabled = true;
                popDeleteFile.Enabled = true;
            }
        }

        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            RefreshView();
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            mnuRefresh_Click(sender, e);
        }

        /// <summary>
        /// Every 2000 ms, while the data pane is shown, lists the input files in the data form
        /// again.
        /// </summary>
        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            dataFileFrm1.ShowInputFiles();
        }

        private void RefreshReportsView()
        {
            reportFrm1.ShowReports();
        }

        /// <summary>
        /// ShowDialog runs its own message loop on this worker thread, so the splash stays up
        /// without blocking the main window. hSplash stays busy until the splash closes.
        /// </summary>
        private void hSplash_DoWork(object sender, DoWorkEventArgs e)
        {
            Splash frmSplash = new Splash();
            frmSplash.ShowDialog();
        }

        /// <summary>
        /// Runs ProcessReferenceFile on hRef with the project, the chosen file, and the options
        /// object that receives the new reference path.
        /// </summary>
        public void UpdateReferenceFile(string strProject, string strFile, ReferenceFileOptions refFileOp)
        {
            object[] arrArgs = { strProject, strFile, refFileOp };
            hRef.RunWorkerAsync(arrArgs);
        }

        /// <summary>
        /// Shows and hides the busy state around the work by invoking MarqueProgress on the UI
        /// thread. A failure of either invoke is ignored, so the reference is still processed.
        /// </summary>
        private void hRef_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.Invoke(new MarqueProgressCallback(MarqueProgress), true, "Checking Reference File...");
            }
            catch
            {
            }

            object[] arrArgs = (object[])e.Argument;
            string strProject = (string)arrArgs[0];
            string strFile = (string)arrArgs[1];
            ReferenceFileOptions refFileOp = (ReferenceFileOptions)arrArgs[2];

            ProcessReferenceFile(strProject, strFile, refFileOp);

            try
            {
                this.Invoke(new MarqueProgressCallback(MarqueProgress), false, "Ready");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a project's .ref file from one .rpd file; any other extension returns without
        /// changes. The header line sets the angle and distance units, and it must precede the data
        /// rows because GetStnCoord converts with those units. Rows with all three coordinates are
        /// collected as name, E, N and RL, with the station from GetStnCoord first. Repeated names
        /// are averaged, and lines are written STN first, then R, then the rest. The reference,
        /// angle_unit and distance_unit settings are then saved.
        /// </summary>
        private void ProcessReferenceFile(string strProject, string strRefFile, ReferenceFileOptions refFileOp)
        {
            List<string> lstPoints = new List<string>();
            List<string> lstPrismCoords = new List<string>();

            string[] arrFiles = new string[] { strRefFile };
     
            string[] arrData = null;
            string strAngleUnit = "", strDistUnit = "";

            foreach (string file in arrFiles)
            {
                if (Path.GetExtension(file) != ".rpd")
                {
                    return;
                }

                ConvertEncodingToAnsi(file);
                
                string[] arrLine = File.ReadAllLines(file);
                bool bWithStnPt = false;

                for (int i = 0; i < arrLine.Length; i++)
                {
                    string strLine = arrLine[i];
                    arrData = SplitTabs(strLine);

                    // Only rows with more than 15 fields after SplitTabs are read, so blank and
                    // short lines are skipped; the header row must be that wide too.
                    if (Path.GetExtension(file) == ".rpd" && arrData.Length > 15)
                    {
                        if (strLine.Trim() == "" || strLine.Contains("Epoch"))
                        {
                            // RAPID File Header
                            if (strLine.Contains("Epoch"))
                            {
                                string strAngle = arrData[7];
                                string strSd = arrData[9];
                                string strDist = arrData[13];

                                if (strAngle.Contains("(gons)"))
                                {
                                    m_nAngleUnit = 0;    // Gons
                                    strAngleUnit = Program.ANGLE_UNIT_GON;
                                }
                                else
                                {
                                    m_nAngleUnit = 1;    // DMS
                                    strAngleUnit = Program.ANGLE_UNIT_DMS;
                                }

                                // Either the slope distance column or the coordinate column can
                                // name the unit. With no match, m_nDistanceUnit keeps its old
                                // value and the saved distance_unit is empty.
                                if (strSd.Contains("(m)") || strDist.Contains("(m)"))
                                {
                                    m_nDistanceUnit = 0;    // Meter
                                    strDistUnit = Program.DISTANCE_UNIT_METER;
                                }
                                else if (strSd.Contains("(ft)") || strDist.Contains("(ft)"))
                                {
                                    m_nDistanceUnit = 1;    // Feet
                                    strDistUnit = Program.DISTANCE_UNIT_FEET;
                                }
                                else if (strSd.Contains("(in)") || strDist.Contains("(in)"))
                                {
                                    m_nDistanceUnit = 2;    // Inch
                                    strDistUnit = Program.DISTANCE_UNIT_INCH;
                                }
                            }
                            continue;
                        }

                        if (arrData[13] == "" || arrData[14] == "" || arrData[15] == "")
                        {
                            continue;
                        }
                        
                        // Tried on each data row until it succeeds. GetStnCoord returns an empty
                        // string unless the file name holds an STN token, so a file without one
                        // yields only prism and reference points.
                        if (!bWithStnPt)                            
                        {
                            string strStn = GetStnCoord(file);
                            if (strStn != "")
                            {
                                lstPrismCoords.Add(strStn);
                                bWithStnPt = true;
                            }
                        }

                        lstPrismCoords.Add(string.Format("{0}\t{1}\t{2}\t{3}", arrData[5], arrData[13], arrData[14], arrData[15]));
                    }
                }
            }

            // Averages each name at its first occurrence and skips names already written: three
            // readings of P1 with E 10, 11 and 12 give one line with E 11.0000. Lines for names
            // starting with R or STN gain three 0.0001 columns.
            for (int i = 0; i < lstPrismCoords.Count; i++)
            {
                arrData = lstPrismCoords[i].Split("\t".ToCharArray());
                
                bool bDone = false;
                foreach (string strBasePt in lstPoints)
                {
                    string[] arrBasePt = strBasePt.Split("\t".ToCharArray());
                    if (arrData[0] == arrBasePt[1])
                    {
                        bDone = true;
                        break;
                    }
                }

                if (bDone)
                {
                    continue;
                }

                double lE = Convert.ToDouble(arrData[1]), lN = Convert.ToDouble(arrData[2]), lRL = Convert.ToDouble(arrData[3]);
                int nCnt = 1;

                for (int j = i + 1; j < lstPrismCoords.Count; j++)
                {
                    string[] arrCoord = lstPrismCoords[j].Split("\t".ToCharArray());
                    
                    if (arrData[0] == arrCoord[0])
                    {
                        lE += Convert.ToDouble(arrCoord[1]);
                        lN += Convert.ToDouble(arrCoord[2]);
                        lRL += Convert.ToDouble(arrCoord[3]);
                        nCnt += 1;
                    }
                }

                lE /= nCnt;
                lN /= nCnt;
                lRL /= nCnt;

                string strAccu = arrData[0].StartsWith("R") || arrData[0].StartsWith("STN") ? "\t0.0001\t0.0001\t0.0001" : "";
                
                lstPoints.Add(string.Format("C\t{0}\t{1:0.0000}\t{2:0.0000}\t{3:0.0000}{4}", arrData[0], lE, lN, lRL, strAccu));
            }

            // Sorting whole lines orders them by name, since every line starts with the same "C"
            // column.
            lstPoints.Sort();     

            // The leading "#" makes GetReferencePoint skip this header.
            string strFileData = "#\tPoint\tEasting\tNorthing\tReduced Level\r\n";
            foreach (string strBasePt in lstPoints)
            {
                string[] arrPt = strBasePt.Split("\t".ToCharArray());
                if (arrPt[1].StartsWith("STN"))
                {
                    strFileData += string.Format("{0}\r\n", strBasePt);
                }
            }
            foreach (string strBasePt in lstPoints)
            {
                string[] arrPt = strBasePt.Split("\t".ToCharArray());
                if (arrPt[1].StartsWith("R"))
                {
                    strFileData += string.Format("{0}\r\n", strBasePt);
                }
            }
            foreach (string strBasePt in lstPoints)
            {
                string[] arrPt = strBasePt.Split("\t".ToCharArray());
                if (!arrPt[1].StartsWith("STN") && !arrPt[1].StartsWith("R"))
                {
                    strFileData += string.Format("{0}\r\n", strBasePt);
                }
            }

            // The .ref is written into the Projects folder as {project}.ref, whatever the source
            // file's name. The settings are updated only when the project file exists.
            strRefFile = string.Format("{0}\\Projects\\{1}.ref", Application.StartupPath, strProject);
            SaveFile(strRefFile, strFileData);

            string strProjFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, strProject);
            if (File.Exists(strProjFile))
            {
                SettingsFile parser = new SettingsFile(strProjFile);
                parser.SetParam("reference", strRefFile);

                parser.SetParam("angle_unit", strAngleUnit);
                parser.SetParam("distance_unit", strDistUnit);
                
                parser.Save();

                projSettingsFrm1.UpdateReferenceView(strRefFile, this, strProject, strAngleUnit, strDistUnit);
                refFileOp.ReferenceFile = strRefFile;
            }
        }

        /// <summary>
        /// Solves the station position from every data row of an STN file and returns
        /// "name\tE\tN\tRL" in the file's distance unit. It returns an empty string when the file
        /// is not .rpd or its name has no STN token. The station name is the first
        /// underscore-separated part starting with STN, so "A_STN2_B.rpd" gives "STN2". Rows that
        /// fail to parse are skipped by the catch, and with no usable rows the converted seed
        /// 30000, 30000, 100 comes back.
        /// </summary>
        private string GetStnCoord(string strFile)
        {
            if (Path.GetExtension(strFile) != ".rpd" || !Path.GetFileName(strFile).Contains("STN"))
            {
                return "";
            }

            string[] arrName = Path.GetFileName(strFile).Split("_".ToCharArray());
            string strStation = "";

            foreach (string strPt in arrName)
            {
                if (strPt.StartsWith("STN"))
                {
                    strStation = strPt;
                    break;
                }
            }

            // Resetting m_iCnt to 0 makes the first observation only record state. Fields left
            // over from an earlier file are overwritten before they are used.
            m_lStnE = 30000;
            m_lStnN = 30000;
            m_lStnRl = 100;
            m_iCnt = 0;

            {
                string[] arrLine = File.ReadAllLines(strFile);
                for (int i = 0; i < arrLine.Length; i++)
                {
                    try
                    {
                        string[] arrData = SplitTabs(arrLine[i]);

                        if (arrData.Length > 15 && arrLine[i].Trim() != "" && !arrLine[i].Contains("Epoch"))
                        {
                            double lHa = Convert.ToDouble(FormatAngleFromData(arrData[7]));

                            double lVa = Convert.ToDouble(FormatAngleFromData(arrData[8]));

                            double lSd = Convert.ToDouble(FormatDistanceToMeter(arrData[9]));
                            double lPtE = Convert.ToDouble(FormatDistanceToMeter(arrData[13]));
                            double lPtN = Convert.ToDouble(FormatDistanceToMeter(arrData[14]));
                            double lPtRl = Convert.ToDouble(FormatDistanceToMeter(arrData[15]));

                            // Brings face-two readings to face one. A zenith angle of 300 becomes
                            // 100, and the horizontal angle turns by 200, so 50 becomes 250 and
                            // 250 becomes 50.
                            if (lVa > 200)
                            {
                                lVa = 400 - lVa;

                                if (lHa < 200)
                                {
                                    lHa += 200;
                                }
                                else
                                {
                                    lHa -= 200;
                                }
                            }

                            // Counted before CalcStnPos, which treats an m_iCnt of 1 as the first
                            // observation and lowers it again when two points coincide.
                            m_iCnt += 1;
                            CalcStnPos(lHa, lVa, lSd, lPtE, lPtN, lPtRl);
                        }
                    }
                    catch
                    {
                    }
                }

                // The solution works in meters. FormatDistance converts back to feet or inches as
                // set and rounds to four decimals.
                m_lStnE = Convert.ToDouble(this.FormatDistance(m_lStnE));
                m_lStnN = Convert.ToDouble(this.FormatDistance(m_lStnN));
                m_lStnRl = Convert.ToDouble(this.FormatDistance(m_lStnRl));

                return string.Format("{0}\t{1:0.0000}\t{2:0.0000}\t{3:0.0000}", strStation, m_lStnE, m_lStnN, m_lStnRl);
            }
        }

        /// <summary>
        /// Wraps an angle in gons into 0 to 400 by one turn: 450 becomes 50 and -30 becomes 370.
        /// Only one turn is removed, so 850 becomes 450.
        /// </summary>
        private void AdjustAngle(ref double lAngle)
        {
            if (lAngle > 400)
            {
                lAngle = lAngle - 400;
            }
            if (lAngle < 0)
            {
                lAngle = lAngle + 400;
            }
        }

        /// <summary>
        /// Takes differences as first point minus second and returns the bearing in gons, clockwise
        /// from north, from the first point toward the second. Differences (-1, 0) give 100, (1, 0)
        /// give 300, (0, -1) give 0, (0, 1) give 200 and (-1, -1) give 50. When both differences
        /// are under 0.01, the points count as the same: the bearing is -1 and m_iCnt drops by one.
        /// </summary>
        private void CalcBearing(double lDiffE, double lDiffN, ref double lBearing)
        {
            if (Math.Abs(lDiffE) < 0.01 && Math.Abs(lDiffN) < 0.01)
            {
                // Same points
                m_iCnt -= 1;
                lBearing = -1;
            }
            else if (lDiffE < 0)
            {
                lBearing = 100 - 200 / PI * Math.Atan(lDiffN / lDiffE);
            }
            else if (lDiffE > 0)
            {
                lBearing = 300 - 200 / PI * Math.Atan(lDiffN / lDiffE);
            }
            else
            {
                if (lDiffN < 0)
                {
                    lBearing = 0;
                }
                else if (lDiffN > 0)
                {
                    lBearing = 200;
                }
            }
        }

        /// <summary>
        /// Adds one observation to the station solution. Each point is placed in an arbitrary frame
        /// around a station at 30000, 30000, 100. From the second accepted observation on, the
        /// bearing from the previous point to this one is taken in both frames, and their
        /// difference is averaged into the orientation. The station is then computed back from the
        /// previous point and from the current one and averaged into m_lStnE, m_lStnN and m_lStnRl.
        /// It returns false, without storing this point, when two consecutive points coincide.
        /// </summary>
        private bool CalcStnPos(double lPtHa, double lPtVa, double lPtSd, double lPtE, double lPtN, double lPtRl)
        {
            double lTrueE = 0;
            double lTrueN = 0;
            double lTrueRl = 0;
            double lInterE = 0;
            double lInterN = 0;
            double lInterRL = 0;
            double lBearing = 0;
            double lReverseBearing = 0;
            // Reversing the observation gives the direction from the point back to the station:
            // horizontal angle plus 200, zenith 200 minus the measured one. A sight at 50 gons
            // with zenith 100 returns along 250 with zenith 100.
            double lStnHa = lPtHa + 200;
            double lStnVa = 200 - lPtVa;
            this.AdjustAngle(ref lStnHa);

            double lCurStnHA = lStnHa;
            double lCurStnVA = lStnVa;
            double lCurStnSD = lPtSd;
            // The point's position in the arbitrary frame, with angle * PI / 200 turning gons into
            // radians.
            double lCurE = 30000 + lPtSd * Math.Sin(lPtVa * PI / 200) * Math.Sin(lPtHa * PI / 200);
            double lCurN = 30000 + lPtSd * Math.Sin(lPtVa * PI / 200) * Math.Cos(lPtHa * PI / 200);
            double lCurRl = 100 + lPtSd * Math.Cos(lPtVa * PI / 200);

            if (m_iCnt > 1)
            {
                double lDiffE = m_lArbE - lCurE;
                double lDiffN = m_lArbN - lCurN;                

                this.CalcBearing(lDiffE, lDiffN, ref lBearing);
                if (lBearing < 0)
                {
                    return false;
                }

                lDiffE = m_lPrevE - lPtE;
                lDiffN = m_lPrevN - lPtN;

                this.CalcBearing(lDiffE, lDiffN, ref lReverseBearing);
                if (lReverseBearing < 0)
                {
                    return false;
                }


                double lTempBearing1 = lBearing - lReverseBearing;
                this.AdjustAngle(ref lTempBearing1);
                double lTempBearing2 = lReverseBearing - lBearing;
                // The first pair sets the orientation, and later pairs are averaged into it. When
                // the two values differ by more than 200, they sit on opposite sides of the 0/400
                // wrap, and ChangeFace turns the mean by half a circle: 390 and 10 average to 200,
                // which becomes 0.
                if (m_iCnt == 2)
                {
                    m_lOrient1 = lTempBearing1;
                    m_lOrient2 = lTempBearing2;
                }
                else
                {
                    // Check if change face           
                    bool bChangeOrient1 = Math.Abs(m_lOrient1 - lTempBearing1) > 200;
                    bool bChangeOrient2 = Math.Abs(m_lOrient2 - lTempBearing2) > 200;

                    m_lOrient1 = (m_lOrient1 + lTempBearing1) / 2;
                    m_lOrient2 = (m_lOrient2 + lTempBearing2) / 2;

                    if (bChangeOrient1)
                    {
                        this.ChangeFace(ref m_lOrient1);
                    }

                    if (bChangeOrient2)
                    {
                        this.ChangeFace(ref m_lOrient2);
                    }
                }

                this.AdjustAngle(ref m_lOrient1);
                this.AdjustAngle(ref m_lOrient2);

                // Station computed from the previous point, using its stored return direction
                // turned into real bearings and applied from its real coordinates.
                m_lStnHa += m_lOrient2;
                this.AdjustAngle(ref m_lStnHa);
                lInterE = m_lPrevE + m_lStnSd * Math.Sin(m_lStnVa * PI / 200) * Math.Sin(m_lStnHa * PI / 200);
                lInterN = m_lPrevN + m_lStnSd * Math.Sin(m_lStnVa * PI / 200) * Math.Cos(m_lStnHa * PI / 200);
                lInterRL = m_lPrevRl + m_lStnSd * Math.Cos(m_lStnVa * PI / 200);

                // Station computed from the current point in the same way.
                lStnHa += m_lOrient2;
                this.AdjustAngle(ref lStnHa);
                lTrueE = lPtE + lPtSd * Math.Sin(lStnVa * PI / 200) * Math.Sin(lStnHa * PI / 200);
                lTrueN = lPtN + lPtSd * Math.Sin(lStnVa * PI / 200) * Math.Cos(lStnHa * PI / 200);
                lTrueRl = lPtRl + lPtSd * Math.Cos(lStnVa * PI / 200);
                
                // Calculate station position           
                if (m_iCnt == 2)
                {
                    m_lStnE = (lTrueE + lInterE)/2;
                    m_lStnN = (lTrueN + lInterN)/2;
                    m_lStnRl = (lTrueRl + lInterRL)/2;
                }
                else
                {
                    m_lStnE = (lTrueE + m_lStnE) / 2;
                    m_lStnN = (lTrueN + m_lStnN) / 2;
                    m_lStnRl = (lTrueRl + m_lStnRl) / 2;
                }
            }

            // Stored as the next call's previous point, in both frames and with its return
            // direction.
            m_lPrevE = lPtE;
            m_lPrevN = lPtN;
            m_lPrevRl = lPtRl;

            m_lArbE = lCurE;
            m_lArbN = lCurN;
            m_lArbRl = lCurRl;

            m_lStnHa = lCurStnHA;
            m_lStnVa = lCurStnVA;
            m_lStnSd = lCurStnSD;

            return true;
        }

        /// <summary>
        /// Turns an angle by half a circle and keeps a 0 to 400 value in range: 150 becomes 350 and
        /// 250 becomes 50.
        /// </summary>
        private void ChangeFace(ref double lAngle)
        {
            if (lAngle < 200)
            {
                lAngle = lAngle + 200;
            }
            else
            {
                lAngle = lAngle - 200;
            }
        }

        public string GetDataInFolder()
        {
            return m_strInput;
        }

        public string GetDataOutFolder()
        {
            return m_strOutput;
        }

        /// <summary>
        /// Copies each chosen file into the input folder, overwriting any file of the same name,
        /// and reports each failure without stopping. Polling then starts if it is not already
        /// running. A tick picks up a copy only if its name holds _{project}_ for some project.
        /// </summary>
        private void mnuImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "RAPID Files (*.rpd)|*.rpd|All Files (*.*)|*.*";

            dlg.Multiselect = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string[] arrFiles = dlg.FileNames;

                foreach (string file in arrFiles)
                {
                    string strOut = string.Format("{0}\\{1}", GetDataInFolder(), Path.GetFileName(file));

                    try
                    {
                        File.Copy(file, strOut, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Could not import the file '{0}'.\r\n{1}", Path.GetFileName(file), ex.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Auto start processing
                if (arrFiles.Length > 0)
                {
                    AutoStartProcessing();
                }
            }
        }

        /// <summary>
        /// Raises the cancel flag that IsReportGenerationCancelled exposes and asks hFile to
        /// cancel. The status and m_bGeneratingReport are reset at once instead of waiting for the
        /// worker, and hFile_DoWork then sees the flag and skips its own reset.
        /// </summary>
        private void statCancel_ButtonClick(object sender, EventArgs e)
        {
            m_bCancelledReport = true;

            hFile.CancelAsync();

            MarqueProgress(false, (m_bProcessing ? "Running..." : "Ready"));
            m_bGeneratingReport = false;
        }

        private void mnuCancelReport_Click(object sender, EventArgs e)
        {
            statCancel_ButtonClick(sender, e);
        }

        private void toolCancelReport_Click(object sender, EventArgs e)
        {
            mnuCancelReport_Click(sender, e);
        }

        public bool IsReportGenerationCancelled()
        {
            if (m_bCancelledReport)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Formats gons for display. In DMS mode it multiplies by 0.9 to get degrees and splits off
        /// minutes and seconds, so 100.5 gons is 90.45 degrees, shown as 90° 27' 0.00". Otherwise
        /// it prints gons with five decimals.
        /// </summary>
        private string FormatAngle(double lAngle)
        {
            if (m_nAngleUnit == 1)     // DMS
            {
                try
                {
                    double dAngle = lAngle * 0.9;
                    int nDeg = (int)dAngle;
                    double dMin = (dAngle - nDeg) * 60;
                    int nMin = (int)dMin;
                    double dSec = (dMin - nMin) * 60;

                    return string.Format("{0:00}° {1:00}' {2:0.00}\"", nDeg, nMin, dSec);
                }
                catch
                {
                }
            }
            
            return string.Format("{0:0.00000}", lAngle);
        }

        /// <summary>
        /// Parses DMS display text back to gons. The symbols are stripped, and an empty separator
        /// array splits on whitespace, so "90 27 00" is 90.45 degrees and becomes "100.50000". When
        /// parsing fails the stripped text comes back; outside DMS mode the text is returned
        /// unchanged.
        /// </summary>
        private string FormatAngle(string strAngle)
        {
            if (m_nAngleUnit == 1)     // DMS
            {                
                try
                {
                    strAngle = strAngle.Replace("°", "").Replace("'", "").Replace("\"", "").Replace("�", "");
                    string[] arrVal = strAngle.Split("".ToCharArray());

                    double lDeg = Convert.ToDouble(arrVal[0]);
                    double lArcmin = Convert.ToDouble(arrVal[1]) / 60.0;
                    double lArcsec = Convert.ToDouble(arrVal[2]) / 3600.0;

                    double lAngle = (lDeg + lArcmin + lArcsec) * 1.1111111111111112;

                    return string.Format("{0:0.00000}", lAngle);
                }
                catch
                {                   
                }
            }
           
            return strAngle;
        }

        // From RAPID file
        public string FormatAngleFromData(string strAngle)
        {
            if (m_nAngleUnit == 1)     // DMS
            {
                try
                {
                    string[] arrVal = strAngle.Split(".".ToCharArray());

                    double lDeg = Convert.ToDouble(arrVal[0]);
                    string strArcmin = arrVal[1].Substring(0, 2);
                    string strArcsec = arrVal[1].Substring(2, 2) + "." + (arrVal[1].Length > 4? arrVal[1].Substring(4) : "0");
                    double lArcmin = Convert.ToDouble(strArcmin) / 60.0;
                    double lArcsec = Convert.ToDouble(strArcsec) / 3600.0;

                    double lAngle = (lDeg + lArcmin + lArcsec) * 1.1111111111111112;

                    return string.Format("{0:0.00000}", lAngle);
                }
                catch
                {
                }
            }
            
            return strAngle;
        }

        /// <summary>
        /// Converts meters to the current unit with four decimals: 1 m is "3.2808" in feet and
        /// "39.3701" in inches. Meters pass through, only rounded.
        /// </summary>
        private string FormatDistance(double lDistance)
        {
            if (m_nDistanceUnit == 1)      // Feet
            {
                try
                {
                    lDistance *= (m_nDistStandard == 0 ? 3.280839895013123 : 3.2808333333333333);
                }
                catch
                {               
                }
            }
            else if (m_nDistanceUnit == 2)      // Inch
            {
                try
                {
                    lDistance = lDistance * (m_nDistStandard == 0 ? 3.280839895013123 : 3.2808333333333333) * 12;
                }
                catch
                {
                }
            }

            return string.Format("{0:0.0000}", lDistance);
        }

        private string FormatDistance(string strDistance)
        {
            return FormatDistance(Convert.ToDouble(strDistance));
        }

        // From RAPID file
        private string FormatDistanceToMeter(string strDistance)
        {
            double lDistance = Convert.ToDouble(strDistance);
            if (m_nDistanceUnit == 1)      // Feet
            {
                try
                {
                    lDistance /= (m_nDistStandard == 0 ? 3.280839895013123 : 3.2808333333333333);
                }
                catch
                {
                }
            }
            else if (m_nDistanceUnit == 2)      // Inch
            {
                try
                {
                    lDistance /= (m_nDistStandard == 0 ? 3.280839895013123 : 3.2808333333333333) * 12;
                }
                catch
                {
                }
            }

            return string.Format("{0:0.0000}", lDistance);
        }

        /// <summary>
        /// Opens Explorer on the folder that holds the selected data file. For a project node the
        /// grandparent is not the root, so nothing happens.
        /// </summary>
        private void popOpenFileInLoc_Click(object sender, EventArgs e)
        {
            TreeNode nodeSelected = treeMain.SelectedNode;
            if (nodeSelected == null)
            {
                return;
            }

            // Do not allow selecting root node
            if (nodeSelected == treeMain.Nodes[0])
            {
                return;
            }

            if (nodeSelected.Parent.Parent == treeMain.Nodes[0])
            {
                string strFile = nodeSelected.Tag.ToString();
                string strFolder = Path.GetDirectoryName(strFile);

                Process.Start("explorer.exe", string.Format("\"{0}\"", strFolder));
            }
        }

        /// <summary>
        /// Deletes the selected data file after confirmation, removes its node, and selects its
        /// first sibling or else the project. A failing delete is ignored, so the file can remain
        /// on disk after its node is gone.
        /// </summary>
        private void popDeleteFile_Click(object sender, EventArgs e)
        {
            TreeNode nodeSelected = treeMain.SelectedNode;
            if (nodeSelected == null)
            {
                return;
            }

            // Do not allow selecting root node
            if (nodeSelected == treeMain.Nodes[0])
            {
                return;
            }

            if (nodeSelected.Parent.Parent == treeMain.Nodes[0])
            {
                string strName = nodeSelected.Text;
                string strFile = nodeSelected.Tag.ToString();

                if (MessageBox.Show(string.Format("Are you sure you want to delete the data file '{0}'?", strName), this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    TreeNode nodeFolder = nodeSelected.Parent;
                    nodeFolder.Nodes.Remove(nodeSelected);
                    treeMain.SelectedNode = nodeFolder.Nodes.Count > 0 ? nodeFolder.Nodes[0] : nodeFolder;
                    
                    try
                    {
                        if (File.Exists(strFile))
                        {
                            File.Delete(strFile);
                        }

                    }
                    catch
                    {
                    }
                }

            }
        }

        /// <summary>
        /// Opens the .chm beside the program with the shell's default handler when the file exists.
        /// The menu item is only visible in that case.
        /// </summary>
        private void mnuHelpTopics_Click(object sender, EventArgs e)
        {
            string strFile = string.Format("{0}\\StarProLite.chm", Application.StartupPath);
            if (File.Exists(strFile))
            {
                Process.Start(strFile);
            }
        }
    }
}
