/*
 * Produces Excel workbooks through Office interop from point files whose names carry station,
 * project, date and cycle in underscore-separated fields. GenerateReport sets the shared fields
 * (station, project, file list, report kind, distance unit). Then, for each of the three displayed
 * components, ExportData fills a worksheet, GetAverage adds a daily table for kind 0, and
 * DrawChart builds the matching chart sheet from the same fields. DataToExcel is a separate
 * single-file export that colours rows through the two CheckAlarms overloads. Each entry point
 * ends by closing the workbook, quitting Excel, releasing the COM wrappers and killing the Excel
 * process found from the application's window handle.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using XL = Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace StarProLite
{
    /// <summary>
    /// Per-run state lives in fields that GenerateReport or DataToExcel set before the private
    /// helpers read them, so the fields reflect whichever entry point ran last.
    /// </summary>
    class Report
    {
        /// <summary>
        /// Form polled for cancellation during report generation; it also supplies the company name
        /// placed in the chart and sheet page headers.
        /// </summary>
        private MainFrm m_frmMain;
        /// <summary>
        /// Root folder; reports are written under {output}\{project}\Reports.
        /// </summary>
        private string m_strOutput = "";
        /// <summary>
        /// Project name: the second underscore field of the first file name in GenerateReport, or
        /// the first field of the file name in DataToExcel. It also selects Projects\{project}.txt
        /// under the startup folder.
        /// </summary>
        private string m_strProject = "";
        /// <summary>
        /// Station, taken from the first underscore field of the first report file and shown in the
        /// page header.
        /// </summary>
        private string m_strStation = "";
        /// <summary>
        /// Settings source. In DataToExcel it is first the project .txt and is then replaced by the
        /// .pts file of the same name, which supplies per-point triggers.
        /// </summary>
        private SettingsFile m_fSettings = null;
        /// <summary>
        /// Report input files in the order given. The first and last supply the start and finish
        /// dates, and the first also supplies the list of point names.
        /// </summary>
        private string[] m_arrFiles = null;
        /// <summary>
        /// Report kind: 0 daily profile (Profile1), 1 cycle profile (Profile2), 2 history. Any
        /// other value still exports data but draws no chart.
        /// </summary>
        private int m_iReport = 0;
        /// <summary>
        /// 0, 1 or 2, taken from the distance_unit setting. It chooses one or four decimals and the
        /// value-axis range and label (mm, ft, in). If the setting matches none of the three
        /// constants, the previous value stays, which is 0 for a new instance.
        /// </summary>
        private int m_nDistanceUnit = 0;

        /// <summary>
        /// Win32 call that maps a window handle to the id of the process owning it; KillExcel uses
        /// it to find the Excel process started here.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// Only stores the output folder and the form; all other state is set later by
        /// GenerateReport or DataToExcel.
        /// </summary>
        public Report(string strOutput, MainFrm frmMain)
        {
            this.m_strOutput = strOutput;
            this.m_frmMain = frmMain;
        }

        /// <summary>
        /// Builds one report workbook from arrFiles and returns the saved .xls path. It returns an
        /// empty string when arrFiles is null or empty or when the user cancels. File names must
        /// split on underscores into at least five fields, with a parseable date in the third and
        /// the cycle in the fifth. Any exception is held until Excel has been shut down and is then
        /// rethrown.
        /// </summary>
        public string GenerateReport(string[] arrFiles, int iReport)
        {
            XL.Application xlApp = null;
            XL._Workbook xlBook = null;

            string strExcelFile = "";
            string[] arrTmp;
            string strProjectFile, strDisplay;
            string[] arrDisp;
            string strDistUnit;
            int iHwnd;
            Exception error = null;

            try
            {
                if (arrFiles == null)
                    return "";
                if (arrFiles.Length == 0)
                    return "";

                // The first file name fixes station and project for the whole run; for example a
                // name starting STN_PRJ_ gives station STN and project PRJ.
                arrTmp = Path.GetFileName(arrFiles[0]).Split("_".ToCharArray());
                this.m_strStation = arrTmp[0];
                this.m_strProject = arrTmp[1];
                m_arrFiles = arrFiles;
                m_iReport = iReport;

                // The project settings are read from Projects\{project}.txt beside the executable.
                strProjectFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, this.m_strProject);
                m_fSettings = new SettingsFile(strProjectFile);

                // The three components are fixed here. Each name becomes a worksheet, a chart
                // sheet suffixed "Cht", and the key ExportData uses to pick the value column.
                strDisplay = "dE,dN,dRL";
                arrDisp = strDisplay.Split(",".ToCharArray());
                strDistUnit = m_fSettings.GetParam("distance_unit");
                if (strDistUnit == Program.DISTANCE_UNIT_METER)
                    m_nDistanceUnit = 0;
                else if (strDistUnit == Program.DISTANCE_UNIT_FEET)
                    m_nDistanceUnit = 1;
                else if (strDistUnit == Program.DISTANCE_UNIT_INCH)
                    m_nDistanceUnit = 2;

                GC.Collect();

                // Starts a new Excel instance owned by this call; it is quit and its process
                // killed at the end on success, failure and cancellation alike.
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlBook = xlApp.Workbooks.Add();

                // Adds one chart sheet per component (the Count argument is 3). Worksheets and
                // charts are then addressed by the same 1-based position i + 1.
                xlBook.Charts.Add(Type.Missing, Type.Missing, arrDisp.Length, Type.Missing);

                for (int i = 0; i < arrDisp.Length; i++)
                {
                    // Checked before each component, so a cancel takes effect between the slow
                    // Excel exports. CleanUpObjects then shuts Excel down and the method returns
                    // an empty string.
                    if (this.m_frmMain.IsReportGenerationCancelled())
                    {
                        CleanUpObjects(xlApp, xlBook);
                        return "";
                    }

                    xlBook.Worksheets[i + 1].Name = arrDisp[i];
                    xlBook.Charts[i + 1].Name = arrDisp[i] + "Cht";

                    // ExportData also draws the chart, so for report kinds 0 to 2 each component
                    // has both its sheet and its chart after this loop.
                    ExportData(ref xlApp, ref xlBook, arrDisp[i]);
                }

                // Deletes any worksheet whose name is not a substring of "dE,dN,dRL", such as
                // default sheets beyond the three renamed ones. j is stepped back after a delete
                // because the following sheet shifts into the same index. Errors here are ignored
                // so the report is still saved.
                try
                {
                    // remove unused sheets
                    for (int iWS = xlBook.Worksheets.Count, j = 0; j < iWS; j++)
                    {
                        string strSheet = xlBook.Worksheets[j + 1].Name;
                        if (!strDisplay.Contains(strSheet))
                        {
                            xlBook.Worksheets[j + 1].Delete();
                            j--;
                        }
                    }
                }
                catch { }

                // File-name label for the report kind; unknown kinds keep "Report".
                string strReport = "Report";
                switch (m_iReport)
                {
                    case 0:
                        strReport = "Profile1";
                        break;
                    case 1:
                        strReport = "Profile2";
                        break;
                    case 2:
                        strReport = "History";
                        break;
                }

                // Start and finish come from the third name field of the first and last file, so
                // the range reflects the order of arrFiles, not the earliest and latest dates.
                arrTmp = Path.GetFileNameWithoutExtension(this.m_arrFiles[0]).Split("_".ToCharArray());
                string strStart = string.Format("{0:dd-MMM-yy}", Convert.ToDateTime(arrTmp[2]));
                int iCnt = this.m_arrFiles.Length - 1;
                arrTmp = Path.GetFileNameWithoutExtension(this.m_arrFiles[iCnt]).Split("_".ToCharArray());
                string strFinish = string.Format("{0:dd-MMM-yy}", Convert.ToDateTime(arrTmp[2]));

                // Second cancellation point, before anything is written to disk.
                if (this.m_frmMain.IsReportGenerationCancelled())
                {
                    CleanUpObjects(xlApp, xlBook);
                    return "";
                }

                string strReportFolder = string.Format("{0}\\{1}\\Reports", this.m_strOutput, this.m_strProject);
                if (!Directory.Exists(strReportFolder))
                    Directory.CreateDirectory(strReportFolder);

                // The timestamp has one-second resolution, so two reports with the same project,
                // dates and kind clash only if they finish within the same second.
                string strStamp = string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                // The name has the form project_start_finish_kind_stamp.xls, for example
                // PRJ_{start}_{finish}_History_{stamp}.xls.
                string strName = string.Format("{0}_{1}_{2}_{3}_{4}.xls", this.m_strProject, strStart, strFinish, strReport, strStamp);
                string strFile = string.Format("{0}\\{1}", strReportFolder, strName);

                // An existing file of that name is removed first. If the delete fails, the error
                // is swallowed and SaveAs meets the existing file.
                try
                {
                    if (File.Exists(strFile))
                        File.Delete(strFile);
                }
                catch { }

                // Saving and closing here, then releasing and nulling xlBook, lets the shared
                // cleanup below skip a second Close.
                xlBook.SaveAs(strFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                xlBook.Close(Type.Missing, Type.Missing, Type.Missing);
                strExcelFile = strFile;

                if (xlBook != null)
                {
                    Marshal.ReleaseComObject(xlBook);
                    xlBook = null;
                }

            }
            catch (Exception ex)
            {
                // The exception is kept rather than rethrown at once, so Excel is still closed and
                // killed; it is rethrown at the end.
                error = ex;
            }

            // A live workbook reaches this point only when something failed before the release
            // above.
            if (xlBook != null)
            {
                xlBook.Close(Type.Missing, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(xlBook);
                xlBook = null;
            }

            // Hwnd is read before ReleaseComObject because the wrapper cannot be used afterwards.
            // KillExcel then ends the process even if Quit left it running.
            if (xlApp != null)
            {
                xlApp.Workbooks.Close();
                xlApp.Quit();
                iHwnd = xlApp.Hwnd;
                Marshal.ReleaseComObject(xlApp);
                xlApp = null;

                KillExcel(iHwnd);
            }

            GC.Collect();

            if (error != null)
                throw error;

            return strExcelFile;
        }

        /// <summary>
        /// Shuts Excel down on cancellation without keeping any output. The workbook is first saved
        /// to ~tempfile.tmp in the startup folder and that file is deleted, so Close meets no
        /// unsaved changes. Any failure there falls through to the closing steps below. The
        /// parameters are copies, so nulling them does not touch the caller's variables; the caller
        /// returns straight after.
        /// </summary>
        private void CleanUpObjects(XL.Application xlApp, XL._Workbook xlBook)
        {
            int iHwnd;

            try
            {
                string strTempFile = string.Format("{0}\\~tempfile.tmp", Application.StartupPath);

                xlBook.SaveAs(strTempFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing);
                xlBook.Close(Type.Missing, Type.Missing, Type.Missing);

                if (xlBook != null)
                {
                    Marshal.ReleaseComObject(xlBook);
                    xlBook = null;
                }

                File.Delete(strTempFile);
            }
            catch
            { }

            // Runs only if the save-and-close block failed before xlBook was released.
            if (xlBook != null)
            {
                xlBook.Close(Type.Missing, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(xlBook);
                xlBook = null;
            }

            // Same shutdown order as GenerateReport: close, quit, read Hwnd, release, then kill
            // the process.
            if (xlApp != null)
            {
                xlApp.Workbooks.Close();
                xlApp.Quit();
                iHwnd = xlApp.Hwnd;
                Marshal.ReleaseComObject(xlApp);
                xlApp = null;
                KillExcel(iHwnd);
            }

            GC.Collect();
        }

        /// <summary>
        /// Ends the Excel process that owns window xlHwnd and leaves other Excel processes running.
        /// If the handle maps to no process, iProcessId stays 0 and nothing is killed, because no
        /// process named excel has that id.
        /// </summary>
        private void KillExcel(int xlHwnd)
        {
            int iProcessId = 0;
            GetWindowThreadProcessId(new IntPtr(xlHwnd), out iProcessId);
            // GetProcessesByName takes the process name without the .exe extension.
            Process[] arrProcesses = Process.GetProcessesByName("excel");

            foreach (Process proc in arrProcesses)
            {
                if (proc.Id == iProcessId)
                    proc.Kill();
            }
        }

        /// <summary>
        /// Fills the worksheet named strDisp with one row per file and one column per point, adds
        /// averages for kind 0 and draws the chart. It returns the "first~last" point names used in
        /// the chart title. arrData has files + 7 rows so kind 1 can append six padding rows, and
        /// iCols + 2 columns: Date, Cycle, then one per point. The sheet area starts at B2, so
        /// arrData[r, c] lands on sheet row r + 2, column c + 2.
        /// </summary>
        private string ExportData(ref XL.Application xlApp, ref XL._Workbook xlBook, string strDisp)
        {
            string[] arrTmp, arrAvg;
            string[] arrLines = File.ReadAllLines(this.m_arrFiles[0]);
            string strLastDate = "";
            string strDates = "";
            // One point per non-header line of the first file; points that appear only in later
            // files never get a column.
            int iCols = arrLines.Length - 1;
            int iCount = 0;
            // While the header is built, iCnt is the next free column; later it is the column
            // where the point search resumes. iMax starts at 4, so the history time spacing never
            // assumes fewer than four cycles per day.
            int iCnt = 2;
            int iMax = 4;
            int iRow = iCnt;
            object[,] arrData;
            int iIndx = 0;
            XL.Worksheet xlSheet = null;
            XL.Range xlRange = null;
            string strStations = "";
            string strTmp, strCycle, strDate, strName;

            arrData = new object[this.m_arrFiles.Length + 7, iCols + 2];

            arrData[iCount, 0] = "Date";
            arrData[iCount, 1] = "Cycle";

            // An empty separator array makes Split break on whitespace, so the first token of each
            // line is the point name. For a first file with a header line and points A, B, C, the
            // header row becomes Date, Cycle, A, B, C, and iRow ends at 5, one past the last point
            // column.
            for (int i = 1; i < arrLines.Length; i++)
            {
                arrTmp = arrLines[i].Split(new char[] { });
                arrData[iCount, iCnt++] = arrTmp[0];
                iRow++;
            }
            iCount++;

            // Row iCount, which is i + 1, holds file i.
            for (int i = 0; i < this.m_arrFiles.Length; i++)
            {
                strTmp = Path.GetFileNameWithoutExtension(this.m_arrFiles[i]);
                arrTmp = strTmp.Split("_".ToCharArray());

                // Stations are gathered comma-separated. Contains is a substring test, so a
                // station whose name is part of one already listed is not added again.
                if (!strStations.Contains(arrTmp[0]))
                    strStations = strStations + (strStations == "" ? "" : ",") + arrTmp[0];

                // The fifth name field is the cycle. It must convert to a UInt16, or the exception
                // reaches GenerateReport and is rethrown there. The largest cycle seen, but at
                // least 4, becomes iMax.
                strCycle = arrTmp[4];
                strDate = string.Format("{0:dd} {0:MMM} {0:yyyy}", Convert.ToDateTime(arrTmp[2]));
                if (iMax < Convert.ToUInt16(strCycle))
                    iMax = Convert.ToUInt16(strCycle);

                arrData[iCount, 1] = strCycle;
                strDates += string.Format("{0} - {1},", strDate, strCycle);
                // The date is written only on the first row of each run of same-day files.
                // GetAverage relies on those non-empty date cells to find where each day's group
                // starts.
                if (strLastDate != strDate)
                {
                    arrData[iCount, 0] = strDate;
                    strLastDate = strDate;
                }

                iIndx = 7;
                iCnt = 2;

                // Field index in each whitespace-split line that holds the chosen component: 7 for
                // dE, 8 for dN, 9 for dRL. Any other name falls back to 7.
                switch (strDisp)
                {
                    case "dE": iIndx = 7; break;
                    case "dN": iIndx = 8; break;
                    case "dRL": iIndx = 9; break;
                }

                arrLines = File.ReadAllLines(this.m_arrFiles[i]);
                // Lines are matched to point columns in order, because the search starts at the
                // column after the last match. With columns A, B, C at 2 to 4 and a file listing A
                // then C, A fills column 2, C is found at 4, and B stays null. A line that throws,
                // such as a matched one with too few fields, ends reading of that file.
                for (int j = 1; j < arrLines.Length; j++)
                {
                    try
                    {
                        arrTmp = arrLines[j].Split(new char[] { });
                        for (int k = iCnt; k < iRow; k++)
                        {
                            strName = Convert.ToString(arrData[0, k]);
                            if (strName == arrTmp[0])
                            {
                                arrData[iCount, k] = arrTmp[iIndx];
                                iCnt = k + 1;
                                break;
                            }
                        }
                    }
                    catch
                    {
                        break;
                    }
                }

                iCount++;
            }

            // Kind 1 adds six empty rows under the data, two per entry of arrLims, whose values
            // themselves are not used. DrawChart later deletes the last six series, and these rows
            // are shrunk. After this, iCount equals files + 7.
            switch (m_iReport)
            {
                case 1: // profile 2
                    iRow = iCount;

                    for (int i = 2; i < iCols + 2; i++)
                    {
                        iCount = iRow;
                        string[] arrLims = new string[] { "3.0", "4.0", "5.0" };

                        for (int j = 0; j < arrLims.Length; j++)
                        {
                            if (i == 2)
                                arrData[iCount, 0] = "";
                            arrData[iCount++, i] = "";

                            if (i == 2)
                                arrData[iCount, 0] = "";
                            arrData[iCount++, i] = "";
                        }
                    }
                    break;

                // Replaces each cycle number with a time of day: midnight plus (cycle − 1) × 24 /
                // iMax hours. With iMax 4, cycle 3 gives 2 × 6 = 12 hours, shown as 12:00. Only
                // the HH:mm text is kept. A cycle that fails to convert stops the conversion and
                // leaves the remaining rows as numbers.
                case 2: // history report
                    try
                    {
                        for (int i = 1; i < this.m_arrFiles.Length + 1; i++)
                        {
                            arrTmp = Path.GetFileNameWithoutExtension(this.m_arrFiles[i - 1]).Split("_".ToCharArray());
                            DateTime dt = DateTime.Now;
                            DateTime tmpTime = new DateTime(dt.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                            tmpTime = tmpTime.AddHours(((Convert.ToInt16(arrData[i, 1]) - 1) * (24.0 / iMax)));

                            arrData[i, 1] = string.Format("{0:HH:mm}", tmpTime);
                        }
                    }
                    catch { }
                    break;
            }

            try
            {
                xlSheet = (XL.Worksheet)xlBook.Worksheets[strDisp];
                xlSheet.Select(Type.Missing);

                // writing data
                xlRange = xlSheet.get_Range("B2", Type.Missing).get_Resize(iCount, iCols + 2);
                // The range is iCount rows high, so kinds 0 and 2 write only the header and one
                // row per file, while kind 1 includes its six padding rows.
                xlRange.Value2 = arrData;
                xlRange.Borders[XL.XlBordersIndex.xlInsideVertical].Weight = XL.XlBorderWeight.xlThin;
                xlRange.Borders[XL.XlBordersIndex.xlInsideHorizontal].Weight = XL.XlBorderWeight.xlThin;
                xlRange.Borders.Color = ColorTranslator.ToOle(Color.Gray);
                xlRange.Font.Name = "Verdana";
                xlRange.Font.Size = 8;

                // Number format starts at D3, the first point value, leaving the header row and
                // the Date and Cycle columns unformatted.
                xlRange = xlSheet.get_Range("D3", Type.Missing).get_Resize(iCount, iCols + 2);
                xlRange.NumberFormat = (this.m_nDistanceUnit == 0 ? "#,##0.0" : "#,##0.0000");

                xlRange = xlSheet.get_Range("B2", Type.Missing).get_Resize(1, iCols + 2);
                xlRange.Font.Bold = true;
                xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
                xlRange.Interior.Color = ColorTranslator.ToOle(Color.DarkGray);

                // Panes are cleared before selecting D3 and freezing again, because freezing
                // splits at the active cell. The header row and the Date and Cycle columns then
                // stay in view.
                xlApp.ActiveWindow.FreezePanes = false;
                xlSheet.get_Range("D3", Type.Missing).Select();
                xlApp.ActiveWindow.FreezePanes = true;

                for (int i = 2; i < iCols + 2; i++)
                {
                    string strPrism = arrData[0, i].ToString();
                    MainFrm.IsPrism(strPrism, this.m_strProject);
                }

                // Kind 1's six padding rows start at sheet row files + 3 (data row files + 1 plus
                // the B2 offset). They get white text and a height of 1 so they do not show on
                // screen.
                if (this.m_iReport == 1)
                {
                    string strHidden = string.Format("B{0}", this.m_arrFiles.Length + 3);
                    xlRange = xlSheet.get_Range(strHidden, Type.Missing).get_Resize(6, iCols + 2);
                    xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
                    xlRange.RowHeight = 1;
                }
            }
            catch
            {
            }

            if (xlRange != null)
            {
                Marshal.ReleaseComObject(xlRange);
                xlRange = null;
            }

            if (xlSheet != null)
            {
                Marshal.ReleaseComObject(xlSheet);
                xlSheet = null;
            }

            // Chart-title label built from the first and last point names; iCols then becomes the
            // full column count including Date and Cycle.
            string strPrisms = string.Format("{0}~{1}", arrData[0, 2], arrData[0, iCols + 1]);
            iCols += 2;

            // Kind 0 charts the averages table, placed after one blank row under the data (header,
            // one row per day, six padding rows). Kind 1 charts only the point columns from D2,
            // with one series per file named from strDates. Kind 2 charts everything from B2 by
            // columns.
            switch (m_iReport)
            {
                case 0:
                    arrAvg = GetAverage(ref xlApp, ref xlBook, ref arrData, strDisp, iCount, iCols);
                    DrawChart(ref xlBook, strStations, strPrisms, strDisp, string.Format("B{0}", iCount + 3), arrAvg.Length + 7, iCols, iMax, null);
                    break;
                case 1:
                    arrTmp = strDates.TrimEnd(",".ToCharArray()).Split(",".ToCharArray());
                    DrawChart(ref xlBook, strStations, strPrisms, strDisp, "D2", iCount, iCols - 2, iMax, arrTmp);
                    break;
                case 2:
                    DrawChart(ref xlBook, strStations, strPrisms, strDisp, "B2", iCount, iCols, iMax, null);
                    break;
            }

            return strPrisms;
        }

        /// <summary>
        /// Colours a range by the magnitude of objDiff against strTriggers, which holds three
        /// '/'-separated thresholds for green, orange and red. With "3/4/5", 5.2 or −5.2 gives red,
        /// 4.1 orange, 3.0 forest green and 2.9 no change. Text turns white only when a colour was
        /// applied. A null or unparsable value, or fewer than three thresholds, leaves the range
        /// unchanged.
        /// </summary>
        private void CheckAlarms(ref XL.Range xlRange, object objDiff, string strTriggers)
        {
            try
            {
                if (objDiff == null)
                    return;

                string[] arrTriggers = strTriggers.Split("/".ToCharArray());
                double dVlu0 = Convert.ToDouble(arrTriggers[0].Trim());
                double dVlu1 = Convert.ToDouble(arrTriggers[1].Trim());
                double dVlu2 = Convert.ToDouble(arrTriggers[2].Trim());
                double dDiff = Math.Abs(Convert.ToDouble(objDiff));

                if (dDiff <= (-1 * dVlu2) || dDiff >= dVlu2)
                    xlRange.Interior.Color = ColorTranslator.ToOle(Color.Red);
                else if (dDiff <= (-1 * dVlu1) || dDiff >= dVlu1)
                    xlRange.Interior.Color = ColorTranslator.ToOle(Color.Orange);
                else if (dDiff <= (-1 * dVlu0) || dDiff >= dVlu0)
                    xlRange.Interior.Color = ColorTranslator.ToOle(Color.ForestGreen);
                else
                    return;

                xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the kind-0 table below the data: one row per day with a PERCENTILE formula per
        /// point over that day's rows, then six padding rows, then rows with each point's largest
        /// positive and most negative day value plus their overall extremes. It returns the day
        /// labels, whose count sets the chart's row range in the caller. The table is written at
        /// B{iRowCnt + 3}, so its first day row is sheet row iRowCnt + 4.
        /// </summary>
        private string[] GetAverage(ref XL.Application xlApp, ref XL._Workbook xlBook, ref object[,] arrData, string strDisp, int iRowCnt, int iColCnt)
        {
            string strAvg = "";
            string strCol = "";
            double dSum = 0.0;
            double dAvg = 0;
            int iAvgFirstRow = 0;
            int iSumCnt = 0;
            int iAvgRow = 0;

            // Non-empty date cells mark group starts, so this yields one label per day in file
            // order. If there are none, the split still gives one empty label.
            for (int row = 1; row < iRowCnt; row++)
            {
                if (arrData[row, 0] != null)
                {
                    if (arrData[row, 0].ToString() != "")
                        strAvg = strAvg + arrData[row, 0].ToString() + ",";
                }
            }

            string[] arrAvg = strAvg.TrimEnd(",".ToCharArray()).Split(",".ToCharArray());
            // Rows are the header, n day rows, six padding rows, Max(+Ve) and Min(-Ve), n + 9 in
            // total.
            object[,] arrAvgs = new object[arrAvg.Length + 9, iColCnt];

            for (int k = 0; k < iColCnt; k++)
                arrAvgs[0, k] = arrData[0, k];

            // Blanks the Cycle header copied from arrData, since this column holds labels and the
            // overall extremes instead.
            arrAvgs[0, 1] = "";

            for (int i = 0; i < arrAvg.Length; i++)
                arrAvgs[i + 1, 0] = arrAvg[i];

            // iSum is the first padding row. After the padding loop it is n + 7, the Max(+Ve) row,
            // with Min(-Ve) at n + 8.
            int iSum = arrAvg.Length + 1;

            {
                for (int i = 2; i < iColCnt; i++)
                {
                    iSum = arrAvg.Length + 1;
                    string[] arrLimits = new string[] { "3.0", "4.0", "5.0" };

                    for (int k = 0; k < arrLimits.Length; k++)
                    {
                        arrAvgs[iSum, 0] = "";
                        arrAvgs[iSum++, i] = "";
                        arrAvgs[iSum, 0] = "";
                        arrAvgs[iSum++, i] = "";
                    }
                }

                for (int i = 2; i < iColCnt; i++)
                {
                    dSum = 0;
                    iSumCnt = 0;
                    iAvgRow = 0;
                    // Walks the data rows and sums the values of the current day. On reaching the
                    // next day's date it writes the finished group's formula into table row
                    // iAvgRow. iAvgRow also steps on the first date, so day k's formula lands in
                    // row k beside its label.
                    for (int r = 1; r < iRowCnt; r++)
                    {
                        if (arrData[r, 0] != null)
                        {
                            if (arrData[r, 0].ToString() != "")
                            {
                                if (iSumCnt > 0)
                                {
                                    // The sheet range uses R1C1 form: data column i is sheet
                                    // column i + 2, and data rows r − iSumCnt to r − 1 are sheet
                                    // rows r − iSumCnt + 2 to r + 1. A day in data rows 1 to 3
                                    // closed at r = 4 gives R3C{i+2}:R5C{i+2}. The group mean,
                                    // with blank cells counted as 0, picks the 5th percentile when
                                    // it is 0 or more and the 95th when it is negative.
                                    dAvg = dSum / iSumCnt;
                                    double dPercentile = dAvg >= 0 ? 0.05 : 0.95;
                                    arrAvgs[iAvgRow, i] = string.Format("=PERCENTILE(R{1}C{0}:R{2}C{0}, {3})", i + 2, r - iSumCnt + 2, r + 1, dPercentile);
                                }
                                dSum = 0;
                                iSumCnt = 0;
                                iAvgRow++;
                            }
                        }

                        double dVal = 0;
                        if (arrData[r, i] != null)
                        {
                            if (arrData[r, i].ToString() != "")
                                dVal = Convert.ToDouble(arrData[r, i]);
                        }

                        dSum = dSum + dVal;
                        iSumCnt++;
                    }

                    // Closes the last day, which has no following date to trigger it. Its data
                    // rows run from iRowCnt − iSumCnt to iRowCnt − 1, which are sheet rows iC −
                    // iSumCnt + 3 to iC + 2.
                    if (iSumCnt > 0)
                    {
                        dAvg = dSum / iSumCnt;
                        double dPercentile = dAvg >= 0 ? 0.05 : 0.95;
                        int iC = iRowCnt - 1;
                        arrAvgs[iAvgRow, i] = string.Format("=PERCENTILE(R{1}C{0}:R{2}C{0}, {3})", i + 2, iC - iSumCnt + 3, iC + 2, dPercentile);
                    }

                    // For each point, Max(+Ve) is its largest day value if positive and 0
                    // otherwise, and Min(-Ve) is its smallest if negative and 0 otherwise. Both
                    // are taken over the n day rows starting at sheet row iRowCnt + 4.
                    iAvgFirstRow = iRowCnt + 4;
                    strCol = string.Format("R{1}C{0}:R{2}C{0}", i + 2, iAvgFirstRow, iAvgFirstRow + arrAvg.Length - 1);
                    arrAvgs[iSum, i] = string.Format("=IF(MAX({0})<=0,0,MAX({0}))", strCol);
                    arrAvgs[iSum + 1, i] = string.Format("=IF(MIN({0})>=0,0,MIN({0}))", strCol);
                }

                // In column C, the Max and Min formulas take the extreme across all point columns
                // (sheet columns 4 to iColCnt + 1) of the per-point Max and Min rows. Those rows
                // sit at sheet rows iRowCnt + n + 10 and iRowCnt + n + 11.
                arrAvgs[iSum, 0] = "Max(+Ve)";
                strCol = string.Format("R{0}C{1}:R{0}C{2}", iRowCnt + arrAvg.Length + 10, 4, iColCnt + 1);
                arrAvgs[iSum, 1] = string.Format("=IF(MAX({0})<=0,0,MAX({0}))", strCol);
                arrAvgs[iSum + 1, 0] = "Min(-Ve)";
                strCol = string.Format("R{0}C{1}:R{0}C{2}", iRowCnt + arrAvg.Length + 11, 4, iColCnt + 1);
                arrAvgs[iSum + 1, 1] = string.Format("=IF(MIN({0})>=0,0,MIN({0}))", strCol);
            }

            XL.Worksheet xlSheet = null;
            XL.Range xlRange = null;
            string strStart = string.Format("B{0}", iRowCnt + 3);
            // strEnd is the sheet row of the first padding row, which is shrunk at the end.
            string strEnd = string.Format("B{0}", iRowCnt + 3 + arrAvg.Length + 1);

            try
            {
                xlSheet = (XL.Worksheet)xlBook.Worksheets[strDisp];
                xlSheet.Select(Type.Missing);

                xlRange = xlSheet.get_Range(strStart, Type.Missing).get_Resize(arrAvg.Length + 9, iColCnt);
                xlRange.Value2 = arrAvgs;
                xlRange.Borders[XL.XlBordersIndex.xlInsideVertical].Weight = XL.XlBorderWeight.xlThin;
                xlRange.Borders[XL.XlBordersIndex.xlInsideHorizontal].Weight = XL.XlBorderWeight.xlThin;
                xlRange.Borders.Color = ColorTranslator.ToOle(Color.Gray);
                xlRange.Font.Name = "Verdana";
                xlRange.Font.Size = 8;

                strStart = string.Format("B{0}", iRowCnt + 3);

                xlRange = xlSheet.get_Range(strStart, Type.Missing).get_Resize(1, iColCnt);
                xlRange.Font.Bold = true;
                xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
                xlRange.Interior.Color = ColorTranslator.ToOle(Color.DarkGray);

                // Formatting starts at column C so the overall extremes share the point values'
                // decimals. The range covers n + 9 rows from the first day row.
                strStart = string.Format("C{0}", iRowCnt + 4);
                xlRange = xlSheet.get_Range(strStart, Type.Missing).get_Resize(arrAvg.Length + 9, iColCnt);
                xlRange.NumberFormat = (this.m_nDistanceUnit == 0 ? "#,##0.0" : "#,##0.0000");

                iSum = iRowCnt + 4;

                // Clears each cell in the point columns whose displayed text ends with "!", which
                // is how Excel error values such as #NUM! read. This covers the day, padding, Max
                // and Min rows, walked from bottom to top.
                for (int i = arrAvg.Length + 7; i >= 0; i--)
                {
                    for (int j = 2; j < iColCnt; j++)
                    {
                        xlRange = (XL.Range)xlSheet.Cells[iSum + i, j + 2];

                        if (xlRange.Text.ToString().EndsWith("!"))
                            xlRange.Value2 = null;
                    }
                }
                // iSum now points at the Max(+Ve) row (first day row + n + 6); column C of that
                // row and the next holds the overall extremes.
                iSum += arrAvg.Length + 6;

                // find out which average is the maximum one
                object objMax = ((XL.Range)xlSheet.Cells[iSum, 3]).Value2;
                object objMin = ((XL.Range)xlSheet.Cells[iSum + 1, 3]).Value2;

                // In the Max row, highlights each cell equal to the overall maximum in steel blue
                // with white text; in the Min row, each cell equal to the overall minimum in light
                // steel blue. Column C is included, so the overall value is highlighted too. Error
                // cells are skipped. A blank cell converts to 0 and matches when the overall value
                // is 0.
                for (int i = 1; i < iColCnt; i++)
                {
                    for (int j = 0; j < 2; j++)
                    {
                        try
                        {
                            xlRange = (XL.Range)xlSheet.Cells[iSum + j, i + 2];
                            if (xlRange.Text.ToString().EndsWith("!"))
                                continue;

                            switch (j)
                            {
                                case 0:
                                    if (Convert.ToDouble(objMax) == Convert.ToDouble(xlRange.Value2))
                                    {
                                        xlRange.Interior.Color = ColorTranslator.ToOle(Color.SteelBlue);
                                        xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
                                    }
                                    break;
                                case 1:
                                    if (Convert.ToDouble(objMin) == Convert.ToDouble(xlRange.Value2))
                                        xlRange.Interior.Color = ColorTranslator.ToOle(Color.LightSteelBlue);
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // The six padding rows are shrunk to a height of 1 with white text so they do not
                // show in the table.
                xlRange = xlSheet.get_Range(strEnd, Type.Missing).get_Resize(6, iColCnt + 2);
                xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
                xlRange.RowHeight = 1;
            }
            catch
            {
            }

            if (xlRange != null)
            {
                Marshal.ReleaseComObject(xlRange);
                xlRange = null;
            }

            if (xlSheet != null)
            {
                Marshal.ReleaseComObject(xlSheet);
                xlSheet = null;
            }

            return arrAvg;
        }

        /// <summary>
        /// Sets up the chart sheet "{strDisp}Cht" from the worksheet range that starts at strStart
        /// and spans iRowCnt by iColCnt cells. Chart and worksheet get the same landscape page
        /// headers. Series are taken by rows, except for history, where each column becomes a
        /// series. For kinds 0 and 1 the last six series, which come from the padding rows, are
        /// deleted. All errors are swallowed so a chart problem does not stop the report.
        /// </summary>
        private void DrawChart(ref XL._Workbook xlBook, string strStation, string strPrisms, string strDisp, string strStart, int iRowCnt, int iColCnt, int iCycleCnt, string[] arrDates)
        {
            XL.Chart xlChart = null;
            XL.Worksheet xlSheet = null;
            XL.Range xlRange = null;

            // Date span for the title, from the first and last file names in list order.
            string[] arrName = Path.GetFileNameWithoutExtension(this.m_arrFiles[0]).Split("_".ToCharArray());
            string strFromDate = string.Format("{0:dd} {0:MMM} {0:yy}", Convert.ToDateTime(arrName[2]));
            int iCnt = this.m_arrFiles.Length - 1;
            arrName = Path.GetFileNameWithoutExtension(this.m_arrFiles[iCnt]).Split("_".ToCharArray());
            string strToDate = string.Format("{0:dd} {0:MMM} {0:yy}", Convert.ToDateTime(arrName[2]));

            try
            {
                xlChart = (XL.Chart)xlBook.Charts[strDisp + "Cht"];
                xlSheet = (XL.Worksheet)xlBook.Worksheets[strDisp];
                xlRange = xlSheet.get_Range(strStart, Type.Missing).get_Resize(iRowCnt, iColCnt);

                xlChart.ChartType = XL.XlChartType.xlLineMarkers;
                xlChart.SetSourceData(xlRange, this.m_iReport == 2 ? XL.XlRowCol.xlColumns : XL.XlRowCol.xlRows);
                xlChart.PlotArea.Interior.Color = ColorTranslator.ToOle(Color.White);
                xlChart.HasLegend = true;
                xlChart.Legend.Font.Name = "Arial";
                xlChart.Legend.Font.Size = 6;
                xlChart.Legend.Font.Color = ColorTranslator.ToOle(Color.Gray);
                xlChart.Legend.Border.Color = ColorTranslator.ToOle(Color.Gray);

                xlChart.HasTitle = true;
                // strDisp.Substring(1, 1) takes the second character, upper-cased: E for dE, N for
                // dN, R for dRL.
                xlChart.ChartTitle.Caption = string.Format("Changes in {0}\n{1} [{2} to {3}]", strDisp.Substring(1, 1).ToUpper(), strPrisms, strFromDate, strToDate);
                xlChart.ChartTitle.Font.Name = "Arial";
                xlChart.ChartTitle.Font.Size = 10;
                xlChart.ChartTitle.Font.Bold = false;

                XL.Axis xlAxis = (XL.Axis)xlChart.Axes(XL.XlAxisType.xlCategory, XL.XlAxisGroup.xlPrimary);

                xlAxis.HasTitle = true;
                xlAxis.AxisTitle.Caption = this.m_iReport == 2 ? "Date - Cycle" : "Point";
                xlAxis.AxisTitle.Font.Name = "Arial";
                xlAxis.AxisTitle.Font.Size = 8;
                xlAxis.AxisTitle.Font.Bold = true;
                xlAxis.MajorTickMark = XL.XlTickMark.xlTickMarkNone;
                xlAxis.TickLabelPosition = XL.XlTickLabelPosition.xlTickLabelPositionLow;
                xlAxis.TickLabelSpacing = 1;
                xlAxis.TickLabels.Orientation = XL.XlTickLabelOrientation.xlTickLabelOrientationUpward;
                xlAxis.TickLabels.Font.Name = "Arial";
                xlAxis.TickLabels.Font.Size = 6;
                xlAxis.TickLabels.Font.Color = ColorTranslator.ToOle(Color.Gray);

                xlAxis = (XL.Axis)xlChart.Axes(XL.XlAxisType.xlValue, XL.XlAxisGroup.xlPrimary);
                xlAxis.HasTitle = true;
                xlAxis.AxisTitle.Caption = string.Format("Changes in {0} ({1})", strDisp.Substring(1, 1).ToUpper(), (m_nDistanceUnit == 0 ? "mm" : (m_nDistanceUnit == 1 ? "ft" : "in")));
                xlAxis.AxisTitle.Font.Name = "Arial";
                xlAxis.AxisTitle.Font.Size = 8;
                xlAxis.AxisTitle.Font.Bold = true;
                // Fixed value-axis limits per unit: ±16 in steps of 1 for 0 (labelled mm), ±0.5 in
                // steps of 0.1 for 1 (ft), ±6 in steps of 0.5 for 2 (in). Values beyond these
                // limits fall outside the plot.
                xlAxis.MinimumScale = (m_nDistanceUnit == 0 ? -16 : (m_nDistanceUnit == 1 ? -0.5f : -6));
                xlAxis.MaximumScale = (m_nDistanceUnit == 0 ? 16 : (m_nDistanceUnit == 1 ? 0.5f : 6));
                xlAxis.MajorUnit = (m_nDistanceUnit == 0 ? 1 : (m_nDistanceUnit == 1 ? 0.1f : 0.5f));
                xlAxis.MajorTickMark = XL.XlTickMark.xlTickMarkNone;
                xlAxis.TickLabels.Font.Name = "Arial";
                xlAxis.TickLabels.Font.Size = 6;
                xlAxis.TickLabels.Font.Color = ColorTranslator.ToOle(Color.Gray);
                xlAxis.TickLabels.NumberFormat = "0.0";
                xlAxis.MajorGridlines.Border.Color = ColorTranslator.ToOle(Color.LightGray);
                xlAxis.MajorGridlines.Border.Weight = XL.XlBorderWeight.xlThin;
                xlAxis.MajorGridlines.Border.LineStyle = XL.XlLineStyle.xlContinuous;

                xlSheet.PageSetup.Orientation = XL.XlPageOrientation.xlLandscape;
                // Margins are set on the chart and copied to the sheet so both print alike. The
                // header strings use Excel header codes: &"font,style" picks the font, &nn the
                // size and &K a hex colour.
                xlChart.PageSetup.HeaderMargin = 31.6;
                xlChart.PageSetup.TopMargin = 64;
                xlChart.PageSetup.BottomMargin = 44;
                xlSheet.PageSetup.HeaderMargin = xlChart.PageSetup.HeaderMargin;
                xlSheet.PageSetup.TopMargin = xlChart.PageSetup.TopMargin;
                xlSheet.PageSetup.BottomMargin = xlChart.PageSetup.BottomMargin;

                string strFormat = "&\"Arial Unicode MS,Regular\"&10";
                xlChart.PageSetup.LeftHeader = string.Format("{0}Project: {1}\nStation: {2}", strFormat, this.m_strProject, this.m_strStation);
                xlSheet.PageSetup.LeftHeader = xlChart.PageSetup.LeftHeader;

                strFormat = "&\"Verdana,Bold\"&15";
                xlChart.PageSetup.CenterHeader = string.Format("{0}{1}", strFormat, this.m_iReport == 0 ? "Daily Profile Report" : (this.m_iReport == 1 ? "Cycle Profile Report" : "History Report"));
                xlSheet.PageSetup.CenterHeader = xlChart.PageSetup.CenterHeader;

                strFormat = "&\"Arial Unicode MS,Regular\"&10";
                xlChart.PageSetup.RightHeader = string.Format("{0}{1}", strFormat, this.m_frmMain.GetCompanyName());
                xlSheet.PageSetup.RightHeader = xlChart.PageSetup.RightHeader;

                strFormat = "&\"Arial Unicode MS,Regular\"&K888888&8";
                xlChart.PageSetup.RightFooter = string.Format("{0}Powered by BRILALIN", strFormat);
                xlSheet.PageSetup.RightFooter = xlChart.PageSetup.RightFooter;

                // Kind 1 renames series 1 onward with the "date - cycle" labels in file order, one
                // series per file row.
                if (this.m_iReport != 2)
                {
                    if (this.m_iReport == 1)
                    {
                        for (int i = 0; i < arrDates.Length; i++)
                        {
                            XL.Series xlSeries = (XL.Series)xlChart.SeriesCollection(i + 1);
                            xlSeries.Name = arrDates[i];
                        }
                    }

                    // Deletes series iRowCnt − 6 to iRowCnt − 1, starting from the highest, so
                    // each deletion leaves the lower indices valid.
                    int iLimitSeries = iRowCnt - 6;
                    for (int j = 5; j >= 0; j--)
                    {
                        XL.Series xlSeries = (XL.Series)xlChart.SeriesCollection(iLimitSeries + j);
                        xlSeries.Delete();
                    }
                }

            }
            catch { }

            if (xlRange != null)
            {
                Marshal.ReleaseComObject(xlRange);
                xlRange = null;
            }

            if (xlSheet != null)
            {
                Marshal.ReleaseComObject(xlSheet);
                xlSheet = null;
            }

            if (xlChart != null)
            {
                Marshal.ReleaseComObject(xlChart);
                xlChart = null;
            }
        }

        /// <summary>
        /// Converts one tab-separated point file into a single-sheet workbook saved beside it with
        /// an .xls extension. Rows for which MainFrm.IsPrism returns false are greyed; the others
        /// are coloured by their alarm triggers. The project is the first underscore field of the
        /// file name. Exceptions are held until Excel is shut down and then rethrown.
        /// </summary>
        public void DataToExcel(string strFile)
        {
            XL.Application xlApp = null;
            XL._Workbook xlBook = null;
            XL.Worksheet xlSheet = null;
            XL.Range xlRange = null;
            Exception error = null;

            try
            {
                GC.Collect();

                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlBook = xlApp.Workbooks.Add();

                // Deletes sheet 3 before sheet 2, so index 2 still names the right sheet; the new
                // workbook needs at least three sheets.
                xlBook.Worksheets[3].Delete();
                xlBook.Worksheets[2].Delete();

                xlBook.Worksheets[1].Name = Path.GetFileNameWithoutExtension(strFile).Replace("_", " ");

                string[] arrFile = Path.GetFileName(strFile).Split("_".ToCharArray());

                this.m_strProject = arrFile[0];
                string strProjectFile = string.Format("{0}\\Projects\\{1}.txt", Application.StartupPath, this.m_strProject);
                m_fSettings = new SettingsFile(strProjectFile);

                // Directions are read from the project .txt before m_fSettings is replaced by the
                // .pts file, which is then queried per point.
                string strDirections = m_fSettings.GetParam("directions");

                m_fSettings = new SettingsFile(Path.ChangeExtension(strProjectFile, ".pts"));

                // Thirteen columns are reserved. A line with more tab fields makes the copy throw,
                // and that exception is rethrown after cleanup; shorter lines leave nulls.
                int iCol = 13;
                string[] lines = File.ReadAllLines(strFile);
                object[,] arrData = new object[lines.Length, iCol];

                for (int i = 0; i < lines.Length; i++)
                {
                    arrFile = lines[i].Split("\t".ToCharArray());
                    for (int j = 0; j < arrFile.Length; j++)
                    {
                        arrData[i, j] = arrFile[j];
                    }
                }

                xlSheet = (XL.Worksheet)xlBook.Worksheets[1];
                xlSheet.Select(Type.Missing);

                xlRange = xlSheet.get_Range("B2", Type.Missing).get_Resize(lines.Length, iCol);
                xlRange.Value2 = arrData;
                xlRange.Borders[XL.XlBordersIndex.xlInsideVertical].Weight = XL.XlBorderWeight.xlThin;
                xlRange.Borders[XL.XlBordersIndex.xlInsideHorizontal].Weight = XL.XlBorderWeight.xlThin;
                xlRange.Borders.Color = ColorTranslator.ToOle(Color.Gray);
                xlRange.ColumnWidth = 12.0;
                xlRange.Font.Name = "Verdana";
                xlRange.Font.Size = 8;

                xlRange = xlSheet.get_Range("B2", Type.Missing).get_Resize(1, iCol);
                xlRange.Font.Bold = true;
                xlRange.Font.Color = ColorTranslator.ToOle(Color.White);
                xlRange.Interior.Color = ColorTranslator.ToOle(Color.DarkGray);

                xlApp.ActiveWindow.FreezePanes = false;
                // Freezing at C3 keeps the header row and the first column, the point names, in
                // view.
                xlSheet.get_Range("C3", Type.Missing).Select();
                xlApp.ActiveWindow.FreezePanes = true;

                // Starts at 1 to skip the header line. For a point, its .pts entry is split on
                // commas and the second field is taken as the "a/b/c" trigger string. Columns 10
                // to 12 of the line supply the three values passed to CheckAlarms. Entries with
                // only one field get no colour.
                for (int i = 1; i < lines.Length; i++)
                {
                    xlRange = xlSheet.get_Range(string.Format("B{0}", i + 2), Type.Missing).get_Resize(1, iCol);
                    string strPrism = arrData[i, 0].ToString();

                    if (MainFrm.IsPrism(strPrism, this.m_strProject))
                    {
                        arrFile = m_fSettings.GetParam(strPrism).Split(",".ToCharArray());
                        if (arrFile.Length > 1)
                            CheckAlarms(ref xlRange, arrData[i, 10], arrData[i, 11], arrData[i, 12], arrFile[1], strDirections);
                    }
                    else
                        xlRange.Interior.Color = ColorTranslator.ToOle(Color.LightGray);
                }

                // The output keeps the input's folder and name with an .xls extension. An existing
                // file is deleted first, and a failed delete goes to the shared error path.
                strFile = Path.ChangeExtension(strFile, ".xls");
                if (File.Exists(strFile))
                    File.Delete(strFile);

                xlBook.SaveAs(strFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing);
            }
            catch (Exception ex)
            {
                error = ex;
            }

            // The window handle is read before the application wrapper is released, since the
            // wrapper cannot be used after that.
            if (xlRange != null)
            {
                Marshal.ReleaseComObject(xlRange);
                xlRange = null;
            }

            if (xlSheet != null)
            {
                Marshal.ReleaseComObject(xlSheet);
                xlSheet = null;
            }

            if (xlBook != null)
            {
                xlBook.Close(Type.Missing, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(xlBook);
                xlBook = null;
            }

            if (xlApp != null)
            {
                xlApp.Workbooks.Close();
                xlApp.Quit();
                int iHwnd = xlApp.Hwnd;
                Marshal.ReleaseComObject(xlApp);
                xlApp = null;

                KillExcel(iHwnd);
            }

            GC.Collect();

            if (error != null)
                throw error;
        }

        /// <summary>
        /// Reduces a row's three changes to the largest absolute one among the directions named in
        /// strDisp, then applies the single-value thresholds. With strDisp containing "dx" and
        /// "dz", changes 2.1, −5.0 and −3.4 give 3.4, because dy is not considered. If no named
        /// direction is present, 0 is checked. Values that fail to convert leave the row
        /// uncoloured.
        /// </summary>
        private void CheckAlarms(ref XL.Range xlRange, object objDx, object objDy, object objDz, string strTriggers, string strDisp)
        {
            try
            {
                double dx = Math.Abs(Convert.ToDouble(objDx));
                double dy = Math.Abs(Convert.ToDouble(objDy));
                double dz = Math.Abs(Convert.ToDouble(objDz));
                double dMax = 0;

                if (dMax < dx && strDisp.Contains("dx"))
                    dMax = dx;

                if (dMax < dy && strDisp.Contains("dy"))
                    dMax = dy;

                if (dMax < dz && strDisp.Contains("dz"))
                    dMax = dz;

                CheckAlarms(ref xlRange, dMax, strTriggers);
            }
            catch
            {
            }
        }
    }
}
