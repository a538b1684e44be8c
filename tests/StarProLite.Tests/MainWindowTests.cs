using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using OutlookStyleControls;
using Xunit;

namespace StarProLite.Tests
{
    public class MainWindowTests
    {
        public static void ClickOutlookButton(OutlookBar bar, int iButton)
        {
            TestApp.Call(bar, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 20, iButton * bar.ButtonHeight + bar.ButtonHeight / 2, 0));
        }

        [Fact]
        public void OutlookBarButtonsSwitchThePane()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            OutlookBar bar = TestApp.Get<OutlookBar>(frm, "outlookMain");

            ClickOutlookButton(bar, 1);
            Assert.Equal("Data Files", TestApp.Get<Label>(frm, "lblTitle").Text);
            Assert.True(TestApp.Get<Panel>(frm, "pnlData").Visible);
            Assert.Same(bar.Buttons[1], bar.SelectedButton);

            ClickOutlookButton(bar, 2);
            Assert.Equal("Reports", TestApp.Get<Label>(frm, "lblTitle").Text);
            Assert.True(TestApp.Get<Panel>(frm, "pnlReports").Visible);
            Assert.False(TestApp.Get<Panel>(frm, "pnlData").Visible);

            frm.Close();
            TestApp.Clean();
        }

        [Fact]
        public void AboutShowsTheSplash()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            BackgroundWorker hSplash = TestApp.Get<BackgroundWorker>(frm, "hSplash");
            TestApp.Get<ToolStripMenuItem>(frm, "mnuAbout").PerformClick();
            Assert.True(hSplash.IsBusy);
            TestApp.WaitFor(() => !hSplash.IsBusy);
            TestApp.Get<ToolStripButton>(frm, "toolAbout").PerformClick();
            Assert.True(hSplash.IsBusy);
            TestApp.WaitFor(() => !hSplash.IsBusy);
            frm.Close();
        }

        [Fact]
        public void OptionsSaveAndReloadTheFolders()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            string strInput = Path.Combine(Path.GetTempPath(), "StarProLiteIn");
            string strOutput = Path.Combine(Path.GetTempPath(), "StarProLiteOut");
            Directory.CreateDirectory(strInput);
            Directory.Delete(strInput);
            using (new ModalAnswer(delegate(Form dlg)
            {
                TestApp.Get<TextBox>(dlg, "txtInputPath").Text = strInput;
                TestApp.Get<TextBox>(dlg, "txtOutputPath").Text = strOutput + "\\";
            }, "OK"))
            {
                TestApp.Get<ToolStripMenuItem>(frm, "mnuSettings").PerformClick();
            }

            Assert.True(Directory.Exists(strInput));
            Assert.True(Directory.Exists(strOutput));
            Assert.Equal(strInput, frm.GetDataInFolder());
            Assert.Equal(strOutput, frm.GetDataOutFolder());
            SettingsFile settings = new SettingsFile(TestApp.StartupFile(TestApp.PRODUCT + "_settings.txt"));
            Assert.Equal(strOutput, settings.GetParam("output_path"));
            frm.Close();
            TestApp.Clean();
        }

        [Fact]
        public void OptionsWithAClearedPathAskForTheFolder()
        {
            TestApp.Clean();
            using (AppSettings dlg = new AppSettings())
            using (ModalAnswer answer = new ModalAnswer("Cancel", "OK"))
            {
                dlg.Show();
                TestApp.Get<TextBox>(dlg, "txtInputPath").Text = "";
                TestApp.Get<Button>(dlg, "btnOK").PerformClick();
                Assert.Equal("Please browse for input file directory.", answer.Messages[0]);
                Assert.Equal(2, answer.Messages.Count);
            }

            Assert.False(File.Exists(TestApp.StartupFile(TestApp.PRODUCT + "_settings.txt")));
        }

        [Fact]
        public void RefreshReloadsTheProjects()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            TestApp.WriteProject("Site");
            TestApp.Get<ToolStripMenuItem>(frm, "mnuRefresh").PerformClick();

            Assert.Equal("Site", TestApp.Get<TreeView>(frm, "treeMain").Nodes[0].Nodes[0].Text);
            frm.Close();
        }

        [Fact]
        public void ExitClosesUnlessAReportIsBeingGenerated()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            TestApp.Set(frm, "m_bGeneratingReport", true);
            using (ModalAnswer answer = new ModalAnswer("OK"))
            {
                TestApp.Get<ToolStripMenuItem>(frm, "mnuExit").PerformClick();
                Assert.Equal("Cannot close the application at this moment.  Report generation is in progress.", answer.Messages[0]);
            }
            Application.DoEvents();
            Assert.False(frm.IsDisposed);

            TestApp.Set(frm, "m_bGeneratingReport", false);
            bool bClosed = false;
            frm.FormClosed += delegate { bClosed = true; };
            TestApp.Get<ToolStripMenuItem>(frm, "mnuExit").PerformClick();
            TestApp.WaitFor(() => bClosed);
        }
    }
}
