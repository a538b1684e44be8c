/*
 * Exercises the reports pane reportFrm1 on data prepared by DataFileTests.OpenDataPane, which also
 * takes names of report files that the deletion test then finds under DataOut\Site\Reports. It
 * checks how data files are listed and how reports are grouped by the parts of their names. It
 * also covers the popup menus for checking data files and deleting reports. Report generation is
 * run through the hFile background worker, including the message shown when it fails and the
 * return to Ready.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace StarProLite.Tests
{
    public class ReportTests
    {
        private static string Reports(string strName)
        {
            // Path of a report file of project Site.
            return TestApp.StartupFile(Path.Combine("DataOut", "Site", "Reports", strName));
        }

        private static ReportFrm Pane(MainFrm frm)
        {
            return TestApp.Get<ReportFrm>(frm, "reportFrm1");
        }

        private static ListView DataFiles(MainFrm frm)
        {
            return TestApp.Get<ListView>(Pane(frm), "lstDataFiles");
        }

        private static ListView ReportList(MainFrm frm)
        {
            return TestApp.Get<ListView>(Pane(frm), "lstReports");
        }

        [Fact]
        public void ReportsPaneListsDataFilesAndGroupedReports()
        {
            // Three report names are given; Site_notes.xls lacks the date and kind parts of the
            // other two.
            MainFrm frm = DataFileTests.OpenDataPane(2, "Site_05-Jan-24_06-Jan-24_Profile1_20240106120000.xls",
                "Site_05-Jan-24_06-Jan-24_History_20240107080910.xls", "Site_notes.xls");

            Assert.Single(DataFiles(frm).Items);
            Assert.Equal("Cycle 2", DataFiles(frm).Items[0].Text);
            Assert.Equal("STN1", DataFiles(frm).Items[0].SubItems[1].Text);
            // The third column shows the .dat file behind the listed cycle.
            Assert.Equal("STN1_Site_2024-01-06_Cycle_2.dat", DataFiles(frm).Items[0].SubItems[2].Text);

            // Only the two names with date and kind parts are listed, so Site_notes.xls is left
            // out.
            Assert.Equal(2, ReportList(frm).Items.Count);
            foreach (ListViewItem item in ReportList(frm).Items)
            {
                // The group comes from the kind part of the name: History gives History Report,
                // Profile1 gives Daily Profile, and Profile2 in the last test gives Cycle Profile.
                // The second column joins the two date parts with " : ".
                Assert.Equal(Path.GetFileName(item.Tag.ToString()).Contains("History") ? "History Report" : "Daily Profile", item.Group.Header);
                Assert.Equal("05-Jan-24 : 06-Jan-24", item.SubItems[1].Text);
            }
            // The trailing 14 digits of the History name are shown as a formatted date and time;
            // the list order is not asserted, so either item may hold it.
            Assert.Contains("2024-01-07 08:09:10", new string[] { ReportList(frm).Items[0].SubItems[2].Text, ReportList(frm).Items[1].SubItems[2].Text });

            TestApp.PopupClick(Pane(frm), "mnuPopupDataFiles", "lstDataFiles", "popCheckAll");
            Assert.True(DataFiles(frm).Items[0].Checked);
            TestApp.PopupClick(Pane(frm), "mnuPopupDataFiles", "lstDataFiles", "popUncheckAll");
            Assert.False(DataFiles(frm).Items[0].Checked);
            DataFiles(frm).Items[0].Selected = true;
            // Check Selected checks only the selected item, here the only one.
            TestApp.PopupClick(Pane(frm), "mnuPopupDataFiles", "lstDataFiles", "popCheckSelected");
            Assert.True(DataFiles(frm).Items[0].Checked);
            frm.Close();
        }

        [Fact]
        public void GenerateWithNothingCheckedWarns()
        {
            MainFrm frm = DataFileTests.OpenDataPane(2);
            using (ModalAnswer answer = new ModalAnswer("OK"))
            {
                TestApp.Get<Button>(Pane(frm), "btnGenerate").PerformClick();
                Assert.Equal("Please check the data files that you want to include in the report.", answer.Messages[0]);
            }
            // With nothing checked, the worker is never started.
            Assert.False(TestApp.Get<System.ComponentModel.BackgroundWorker>(frm, "hFile").IsBusy);
            frm.Close();
        }

        [Fact]
        public void GenerateTellsWhyExcelFailedAndReturnsToReady()
        {
            MainFrm frm = DataFileTests.OpenDataPane(2);
            DataFiles(frm).Items[0].Checked = true;
            bool bDone = false;
            // Subscribed before the click so the completion cannot be missed; the handler runs on
            // this thread through the context NewMainFrm installs.
            TestApp.Get<System.ComponentModel.BackgroundWorker>(frm, "hFile").RunWorkerCompleted += delegate { bDone = true; };
            using (ModalAnswer answer = new ModalAnswer("OK"))
            {
                TestApp.Get<Button>(Pane(frm), "btnGenerate").PerformClick();
                // Waits until the worker has finished and the button can be used again.
                TestApp.WaitFor(() => bDone && TestApp.Get<Button>(Pane(frm), "btnGenerate").Enabled);
                // The message puts the general failure and its cause on two lines joined by \r\n.
                Assert.Equal("Could not generate the report.\r\nMicrosoft Excel is not available on this machine.", answer.Messages[0]);
            }

            Assert.Equal("Ready", TestApp.Get<ToolStripStatusLabel>(frm, "statStatus").Text);
            // Once the work is over, cancelling is no longer offered, and no report file is
            // listed.
            Assert.False(TestApp.Get<ToolStripMenuItem>(frm, "mnuCancelReport").Enabled);
            Assert.Empty(ReportList(frm).Items);
            frm.Close();
        }

        [Fact]
        public void ReportPopupDeletesTheReport()
        {
            MainFrm frm = DataFileTests.OpenDataPane(2, "Site_05-Jan-24_06-Jan-24_Profile2_20240106120000.xls");
            string strReport = Reports("Site_05-Jan-24_06-Jan-24_Profile2_20240106120000.xls");
            // A Profile2 name is grouped as Cycle Profile.
            Assert.Equal("Cycle Profile", ReportList(frm).Items[0].Group.Header);
            ReportList(frm).Items[0].Selected = true;

            using (ModalAnswer answer = new ModalAnswer("Yes"))
            {
                TestApp.PopupClick(Pane(frm), "mnuPopupReport", "lstReports", "popDeleteFile");
                Assert.Equal("Are you sure you want to delete Site_05-Jan-24_06-Jan-24_Profile2_20240106120000.xls?", answer.Messages[0]);
            }

            Assert.False(File.Exists(strReport));
            // The list is refreshed after the file is deleted.
            Assert.Empty(ReportList(frm).Items);
            frm.Close();
        }
    }
}
