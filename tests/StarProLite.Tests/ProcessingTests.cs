/*
 * Drives raw-data processing of project Site through the main form. Each test puts .rpd files into
 * DataIn and starts processing from the toolbar or menu. It then fires the file timer's tick
 * handler by hand instead of waiting for the timer. Results are read back from the tab-separated
 * .dat file under DataOut\Site\Data, together with where the raw files end up, the status bar, the
 * timer and any message boxes. Every test starts from TestApp.Clean, either directly or through
 * ProjectTests.OpenSite, so no test sees another's files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace StarProLite.Tests
{
    public class ProcessingTests
    {
        /// <summary>
        /// Replacing Site with Other in this name gives the file that the first test expects to
        /// stay in DataIn, so the project part of the name decides which raw files a pass takes.
        /// </summary>
        private const string RAW = "STN1_Site_2024-01-06_Cycle_2.rpd";
        /// <summary>
        /// The same name with .dat is the reduced output that DataLine reads.
        /// </summary>
        private const string DATA = "STN1_Site_2024-01-06_Cycle_2.dat";

        private static string DataIn(string strName)
        {
            return TestApp.StartupFile(Path.Combine("DataIn", strName));
        }

        private static string DataOut(params string[] arrParts)
        {
            return TestApp.StartupFile(Path.Combine("DataOut", Path.Combine(arrParts)));
        }

        /// <summary>
        /// Project Site with a reference file that also holds R1, which the raw files measure.
        /// </summary>
        private static MainFrm OpenSiteWithR1()
        {
            MainFrm frm = ProjectTests.OpenSite();
            // Appended after OpenSite has written the reference, so R1 joins STN1 and PR1 rather
            // than replacing them; it uses the same eight tab-separated fields as STN1's line.
            File.AppendAllText(TestApp.StartupFile(Path.Combine("Projects", "Site.ref")), "C\tR1\t1070.7107\t2070.7107\t50.0000\t0.0001\t0.0001\t0.0001\r\n");
            return frm;
        }

        private static void Tick(MainFrm frm)
        {
            // Calling the handler directly runs exactly one processing pass at a known moment;
            // DoEvents then lets messages posted during the pass run before the asserts.
            TestApp.Call(frm, "tmrFile_Tick", null, EventArgs.Empty);
            Application.DoEvents();
        }

        private static string[] DataLine(string strPoint)
        {
            // Returns the first line whose first field is the point, split on tabs, or null when
            // no line matches; the tab after the name keeps PR1 from also matching a line for
            // PR10.
            foreach (string strLine in File.ReadAllLines(DataOut("Site", "Data", DATA)))
            {
                if (strLine.StartsWith(strPoint + "\t"))
                {
                    return strLine.Split('\t');
                }
            }
            return null;
        }

        [Fact]
        public void ProcessingReducesRawFilesOfTheProject()
        {
            MainFrm frm = OpenSiteWithR1();
            TestApp.CopyData(RAW, TestApp.StartupFile("DataIn"));
            // The copy is made before the extra record below is appended, so only the Site file
            // gets that record; the file named for Other must stay in DataIn, as checked below.
            File.Copy(DataIn(RAW), DataIn("STN1_Other_2024-01-06_Cycle_2.rpd"));
            File.AppendAllText(DataIn(RAW), "9\t2024-01-06\t10:00:09\tSTN1\t2\tPR1\t1\t300.00000\t102.00000\t80.0000\t0\t0\r\n");

            TestApp.Get<ToolStripButton>(frm, "toolStart").PerformClick();
            Assert.Equal("Running...", TestApp.Get<ToolStripStatusLabel>(frm, "statStatus").Text);
            Assert.True(TestApp.Get<Timer>(frm, "tmrFile").Enabled);
            // A single pass, after which the .dat file must already exist.
            Tick(frm);

            // The reference values of PR1 come first, then the measured 920.0425, 2000.0000,
            // 47.4871; 920.0425 − 920.0395 = 0.0030, and the eighth field reads 3.0 here but
            // 0.0030 in the Feet project of the next test.
            Assert.Equal(new string[] { "PR1", "920.0395", "2000.0000", "47.4871", "920.0425", "2000.0000", "47.4871", "3.0", "0.0", "0.0" }, DataLine("PR1"));
            Assert.Equal("0.0", DataLine("R1")[7]);
            // A processed raw file is moved out of DataIn into DataOut\Site\Raw, so the next pass
            // does not take it again.
            Assert.False(File.Exists(DataIn(RAW)));
            Assert.True(File.Exists(DataOut("Site", "Raw", RAW)));
            Assert.True(File.Exists(DataIn("STN1_Other_2024-01-06_Cycle_2.rpd")));
            // The timer keeps running after a pass, ready for later files.
            Assert.True(TestApp.Get<Timer>(frm, "tmrFile").Enabled);

            // mnuStart stops what toolStart started.
            TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").PerformClick();
            Assert.Equal("Ready", TestApp.Get<ToolStripStatusLabel>(frm, "statStatus").Text);
            frm.Close();
        }

        [Fact]
        public void ReductionInFeetKeepsTheFileUnits()
        {
            MainFrm frm = OpenSiteWithR1();
            // Overwrites the project file with the same station and reference, but with
            // distance_unit=Feet and no angle_unit line.
            TestApp.WriteProject("Site", "stations=STN1", "reference=" + TestApp.StartupFile(Path.Combine("Projects", "Site.ref")), "distance_unit=Feet");
            TestApp.CopyData(RAW, TestApp.StartupFile("DataIn"));
            TestApp.Call(frm, "mnuStart_Click", null, EventArgs.Empty);
            Tick(frm);

            // Same raw file as in the metre test, yet the eighth field is 0.0030 rather than 3.0.
            Assert.Equal("0.0030", DataLine("PR1")[7]);
            // The second call stops processing before the form closes.
            TestApp.Call(frm, "mnuStart_Click", null, EventArgs.Empty);
            frm.Close();
        }

        [Fact]
        public void ProjectWithoutReferenceWarnsAndStops()
        {
            TestApp.Clean();
            // The project has a station but no reference= line.
            TestApp.WriteProject("Site", "stations=STN1");
            MainFrm frm = TestApp.NewMainFrm();
            TestApp.CopyData(RAW, TestApp.StartupFile("DataIn"));
            TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").PerformClick();
            // The answerer must exist before Tick, because the message box opens inside the pass
            // and blocks it until the answerer's timer clicks OK.
            using (ModalAnswer answer = new ModalAnswer("OK"))
            {
                Tick(frm);
                Assert.StartsWith("Could not process raw data files for the project 'Site'.", answer.Messages[0]);
            }

            // A failed pass switches processing off and leaves the raw file where it was.
            Assert.False(TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").Checked);
            Assert.Equal("Ready", TestApp.Get<ToolStripStatusLabel>(frm, "statStatus").Text);
            Assert.True(File.Exists(DataIn(RAW)));
            frm.Close();
        }

        [Fact]
        public void PointMissingFromTheReferenceStopsProcessing()
        {
            // OpenSite's reference lacks R1, which the raw file measures.
            MainFrm frm = ProjectTests.OpenSite();
            TestApp.CopyData(RAW, TestApp.StartupFile("DataIn"));
            TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").PerformClick();
            using (ModalAnswer answer = new ModalAnswer("OK"))
            {
                Tick(frm);
                // Exactly one message: once the pass fails, the timer does not raise the box
                // again.
                Assert.Single(answer.Messages);
            }

            Assert.False(File.Exists(DataOut("Site", "Data", DATA)));
            Assert.False(TestApp.Get<Timer>(frm, "tmrFile").Enabled);
            frm.Close();
        }

        [Fact]
        public void ClosingWhileProcessingAsksFirst()
        {
            // Starting processing with no raw files only turns the timer on.
            MainFrm frm = ProjectTests.OpenSite();
            TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").PerformClick();
            // A fresh args object for each call, since the handler sets Cancel on the one it gets.
            FormClosingEventArgs args = new FormClosingEventArgs(CloseReason.UserClosing, false);
            using (ModalAnswer answer = new ModalAnswer("No"))
            {
                // The handler is called directly with the form as sender, so no real close starts.
                TestApp.Call(frm, "MainFrm_FormClosing", frm, args);
                Assert.Equal("Are you sure you wish to quit the application?", answer.Messages[0]);
            }
            Assert.True(args.Cancel);
            // Answering No cancels the close and leaves processing running.
            Assert.True(TestApp.Get<Timer>(frm, "tmrFile").Enabled);

            args = new FormClosingEventArgs(CloseReason.UserClosing, false);
            using (new ModalAnswer("Yes"))
            {
                TestApp.Call(frm, "MainFrm_FormClosing", frm, args);
            }
            Assert.False(args.Cancel);
            // Answering Yes lets the close go on and stops the timer.
            Assert.False(TestApp.Get<Timer>(frm, "tmrFile").Enabled);
            frm.Close();
        }

        [Fact]
        public void ImportCopiesRawFilesAndStartsProcessing()
        {
            MainFrm frm = ProjectTests.OpenSite();
            // The raw file starts outside DataIn, in the temp folder.
            string strRaw = TestApp.CopyData(RAW, Path.GetTempPath());
            // FileName types the path into the file dialog before Open is clicked.
            using (new ModalAnswer(ModalAnswer.FileName(strRaw), "Open"))
            {
                TestApp.Get<ToolStripMenuItem>(frm, "mnuImport").PerformClick();
            }

            Assert.True(File.Exists(DataIn(RAW)));
            Assert.True(TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").Checked);
            // A second click stops processing, so the close below does not meet the quit question
            // that ClosingWhileProcessingAsksFirst answers.
            TestApp.Get<ToolStripMenuItem>(frm, "mnuStart").PerformClick();
            frm.Close();
        }
    }
}
