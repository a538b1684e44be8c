using System.Windows.Forms;
using OutlookStyleControls;
using Xunit;

namespace StarProLite.Tests
{
    public class PaneTests
    {
        private static void ClickOutlookButton(OutlookBar bar, int iButton)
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
    }
}
