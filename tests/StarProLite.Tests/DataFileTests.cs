using System;
using System.IO;
using System.Windows.Forms;
using OutlookStyleControls;
using Xunit;

namespace StarProLite.Tests
{
    public class DataFileTests
    {
        private const string DATA = "STN1_Site_2024-01-06_Cycle_2.dat";

        private const string CONTENT = "Point\tBase E\tBase N\tBase RL\tEasting\tNorthing\tReduced Level\tdE\tdN\tdRL\r\n" +
            "PR1\t920.0395\t2000.0000\t47.4871\t920.0425\t2000.0000\t47.4871\t3.0\t0.0\t0.0\r\n";

        /// <summary>
        /// Project Site with one data file, one raw file in the input folder and the given reports,
        /// in the given pane.
        /// </summary>
        public static MainFrm OpenDataPane(int iPane, params string[] arrReports)
        {
            MainFrm frm = ProjectTests.OpenSite();
            string strData = TestApp.StartupFile(Path.Combine("DataOut", "Site", "Data"));
            Directory.CreateDirectory(strData);
            File.WriteAllText(Path.Combine(strData, DATA), CONTENT);
            TestApp.CopyData("STN1_Site_2024-01-05_Cycle_1.rpd", TestApp.StartupFile("DataIn"));
            foreach (string strReport in arrReports)
            {
                Directory.CreateDirectory(TestApp.StartupFile(Path.Combine("DataOut", "Site", "Reports")));
                File.WriteAllText(TestApp.StartupFile(Path.Combine("DataOut", "Site", "Reports", strReport)), "");
            }

            MainWindowTests.ClickOutlookButton(TestApp.Get<OutlookBar>(frm, "outlookMain"), iPane);
            TreeView tree = TestApp.Get<TreeView>(frm, "treeMain");
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            return frm;
        }

        private static DataFileFrm Pane(MainFrm frm)
        {
            return TestApp.Get<DataFileFrm>(frm, "dataFileFrm1");
        }

        private static TreeNode DataNode(MainFrm frm)
        {
            return TestApp.Get<TreeView>(frm, "treeMain").Nodes[0].Nodes[0].Nodes[0];
        }

        [Fact]
        public void DataPaneListsDataAndRawFiles()
        {
            MainFrm frm = OpenDataPane(1);
            ListView lstInput = TestApp.Get<ListView>(Pane(frm), "lstInputFiles");

            Assert.Equal("2024-01-06 - Cycle 2", DataNode(frm).Text);
            Assert.Single(lstInput.Items);
            Assert.Equal("STN1_Site_2024-01-05_Cycle_1.rpd", lstInput.Items[0].Text);

            TestApp.Get<TreeView>(frm, "treeMain").SelectedNode = DataNode(frm);
            ListView lstContent = TestApp.Get<ListView>(Pane(frm), "lstDataContent");
            Assert.Single(lstContent.Items);
            Assert.Equal("3.0", lstContent.Items[0].SubItems[7].Text);

            TestApp.CopyData("STN1_Site_2024-01-06_Cycle_2.rpd", TestApp.StartupFile("DataIn"));
            TestApp.WaitFor(() => lstInput.Items.Count == 2);
            frm.Close();
        }

        [Fact]
        public void RawFilePopupDeletesTheSelectedFiles()
        {
            MainFrm frm = OpenDataPane(1);
            TestApp.CopyData("STN1_Site_2024-01-06_Cycle_2.rpd", TestApp.StartupFile("DataIn"));
            Pane(frm).ShowInputFiles();
            ListView lstInput = TestApp.Get<ListView>(Pane(frm), "lstInputFiles");
            lstInput.Items[0].Selected = true;
            lstInput.Items[1].Selected = true;

            using (ModalAnswer answer = new ModalAnswer("Yes"))
            {
                TestApp.PopupClick(Pane(frm), "mnuPopupInputFiles", "lstInputFiles", "popDeleteFile");
                Assert.Equal("Are you sure you want to delete these 2 items?", answer.Messages[0]);
            }

            Assert.Empty(lstInput.Items);
            Assert.Empty(Directory.GetFiles(TestApp.StartupFile("DataIn")));
            frm.Close();
        }

        [Fact]
        public void DataFilePopupDeletesTheFile()
        {
            MainFrm frm = OpenDataPane(1);
            TestApp.Get<TreeView>(frm, "treeMain").SelectedNode = DataNode(frm);

            using (ModalAnswer answer = new ModalAnswer("Yes"))
            {
                TestApp.PopupClick(frm, "mnuPopupProject", "treeMain", "popDeleteFile");
                Assert.Equal("Are you sure you want to delete the data file '2024-01-06 - Cycle 2'?", answer.Messages[0]);
            }

            Assert.False(File.Exists(TestApp.StartupFile(Path.Combine("DataOut", "Site", "Data", DATA))));
            Assert.Empty(TestApp.Get<TreeView>(frm, "treeMain").Nodes[0].Nodes[0].Nodes);
            frm.Close();
        }
    }
}
