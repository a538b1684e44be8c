/*
 * Checks the project pane of the main form: the project nodes under treeMain's first root node,
 * and the property grid and point list of ProjSettingsFrm, reached through designer fields by
 * name. Tests edit grid properties the way a user does, through GridItem.SetValue and the
 * ReferenceFile editor. They then confirm each change on screen and in the project's settings file
 * read afresh from disk. OpenSite also serves the other test classes as a common project Site with
 * station STN1 and a two-point reference.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace StarProLite.Tests
{
    public class ProjectTests
    {
        /// <summary>
        /// Tab-separated reference text: a '#' header line, then one C line per point, where STN1
        /// carries three more fields than PR1; other tests rename PR1 in it or write it under a
        /// .txt name.
        /// </summary>
        public const string REFERENCE = "#\tPoint\tEasting\tNorthing\tReduced Level\r\n" +
            "C\tSTN1\t1000.0000\t2000.0000\t50.0000\t0.0001\t0.0001\t0.0001\r\n" +
            "C\tPR1\t920.0395\t2000.0000\t47.4871\r\n";

        /// <summary>
        /// A main form showing project Site, whose reference file lists STN1 and PR1.
        /// </summary>
        public static MainFrm OpenSite()
        {
            TestApp.Clean();
            string strRef = TestApp.StartupFile(Path.Combine("Projects", "Site.ref"));
            // The reference path points at the file written next, and the units are written out so
            // that they can be read back from the grid.
            TestApp.WriteProject("Site", "stations=STN1", "reference=" + strRef, "angle_unit=Gon", "distance_unit=Meter");
            File.WriteAllText(strRef, REFERENCE);
            // The form is created last, so it finds both files when it loads.
            return TestApp.NewMainFrm();
        }

        private static PropertyGrid Grid(MainFrm frm)
        {
            return TestApp.Get<PropertyGrid>(TestApp.Get<ProjSettingsFrm>(frm, "projSettingsFrm1"), "propGridProject");
        }

        private static object Property(MainFrm frm, string strName)
        {
            object obj = Grid(frm).SelectedObject;
            // Reads through TypeDescriptor, the same property descriptors the grid shows, rather
            // than the object's own type.
            return TypeDescriptor.GetProperties(obj)[strName].GetValue(obj);
        }

        private static ListView Points(MainFrm frm)
        {
            return TestApp.Get<ListView>(TestApp.Get<ProjSettingsFrm>(frm, "projSettingsFrm1"), "lstPoints");
        }

        private static GridItem Item(MainFrm frm, string strLabel)
        {
            // Climbs from whichever item is selected to the root, so the search covers every
            // category and not only the selected branch.
            GridItem root = Grid(frm).SelectedGridItem;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            return Find(root, strLabel);
        }

        /// <summary>
        /// Depth-first in grid order: the first item whose label matches is returned, or null when
        /// none does.
        /// </summary>
        private static GridItem Find(GridItem item, string strLabel)
        {
            if (item.Label == strLabel)
            {
                return item;
            }
            foreach (GridItem child in item.GridItems)
            {
                GridItem found = Find(child, strLabel);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Types a value into the grid, as the user edits a property.
        /// </summary>
        private static void Edit(MainFrm frm, string strLabel, string strValue)
        {
            // SetValue is looked up by name on the item's runtime type; the null argument makes
            // TestApp.Call search by name alone, since no parameter type can be taken from null.
            TestApp.Call(Item(frm, strLabel), "SetValue", strValue, null);
            // DoEvents lets the form act on the edit, for example renaming the file or refreshing
            // the tree.
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks the "..." of ReferenceFile and picks the file in the dialog.
        /// </summary>
        private static ModalAnswer BrowseReference(MainFrm frm, string strFile)
        {
            // The editor service is taken from the grid's child controls or their children; the ??
            // keeps the first one found.
            IWindowsFormsEditorService service = null;
            foreach (Control ctl in Grid(frm).Controls)
            {
                service = service ?? ctl as IWindowsFormsEditorService;
                foreach (Control child in ctl.Controls)
                {
                    service = service ?? child as IWindowsFormsEditorService;
                }
            }
            // Made before EditValue, which opens the file dialog modally and only returns once the
            // dialog is closed. Open answers the dialog and OK answers any message box that
            // follows. The answerer is returned undisposed, so the caller's using keeps it
            // answering while the caller waits.
            ModalAnswer answer = new ModalAnswer(ModalAnswer.FileName(strFile), "Open", "OK");
            // EditValue with the service does what clicking the property's "..." button does.
            TestApp.Call(Item(frm, "ReferenceFile"), "EditValue", service);
            Application.DoEvents();
            return answer;
        }

        private static TreeNode ProjectNode(MainFrm frm, int iProject)
        {
            // Projects are the children of the tree's first root node, in tree order.
            return TestApp.Get<TreeView>(frm, "treeMain").Nodes[0].Nodes[iProject];
        }

        [Fact]
        public void NewProjectAddsFileAndNode()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            TestApp.Get<ToolStripMenuItem>(frm, "mnuNew").PerformClick();
            // The menu and the toolbar each create a project, each under the next free name.
            TestApp.Get<ToolStripButton>(frm, "toolNew").PerformClick();

            Assert.True(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "New Project.txt"))));
            Assert.True(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "New Project2.txt"))));
            Assert.Equal("New Project", ProjectNode(frm, 0).Text);
            Assert.Equal("New Project2", ProjectNode(frm, 1).Text);

            TestApp.Get<ToolStripMenuItem>(frm, "mnuNew").PerformClick();
            // The third click made New Project3; its file gets distinct content so the check below
            // shows that a later click leaves it alone.
            File.WriteAllText(TestApp.StartupFile(Path.Combine("Projects", "New Project3.txt")), "stations=STN3");
            // Deleting New Project2.txt frees that name on disk while its node stays in the tree,
            // yet the next project is still New Project4, the fourth node.
            File.Delete(TestApp.StartupFile(Path.Combine("Projects", "New Project2.txt")));
            TestApp.Get<ToolStripMenuItem>(frm, "mnuNew").PerformClick();
            Assert.Equal("stations=STN3", File.ReadAllText(TestApp.StartupFile(Path.Combine("Projects", "New Project3.txt"))));
            Assert.Equal("New Project4", ProjectNode(frm, 3).Text);
            frm.Close();
        }

        [Fact]
        public void DeleteProjectRemovesItsFiles()
        {
            MainFrm frm = OpenSite();
            // The output folder is created so that its removal can be checked.
            Directory.CreateDirectory(TestApp.StartupFile(Path.Combine("DataOut", "Site", "Data")));
            TestApp.Get<TreeView>(frm, "treeMain").SelectedNode = ProjectNode(frm, 0);

            using (ModalAnswer answer = new ModalAnswer("Yes"))
            {
                TestApp.PopupClick(frm, "mnuPopupProject", "treeMain", "popDelete");
                Assert.Equal("Are you sure you want to delete project 'Site'?", answer.Messages[0]);
            }

            Assert.False(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "Site.txt"))));
            Assert.False(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "Site.ref"))));
            Assert.False(Directory.Exists(TestApp.StartupFile(Path.Combine("DataOut", "Site"))));
            // No project nodes are left under the root.
            Assert.Empty(TestApp.Get<TreeView>(frm, "treeMain").Nodes[0].Nodes);
            frm.Close();
        }

        [Fact]
        public void SelectedProjectShowsPropertiesAndPoints()
        {
            MainFrm frm = OpenSite();
            // Selecting the project node fills both the grid and the point list.
            TestApp.Get<TreeView>(frm, "treeMain").SelectedNode = ProjectNode(frm, 0);

            Assert.Equal("Site", Property(frm, "Name"));
            Assert.Equal("STN1", Property(frm, "Station"));
            Assert.Equal("Gon", Property(frm, "AngleUnit"));
            Assert.Equal("Meter", Property(frm, "DistanceUnit"));
            Assert.Equal(2, Points(frm).Items.Count);
            Assert.Equal("STN1", Points(frm).Items[0].Text);
            Assert.True(Points(frm).Items[0].Checked);
            // The fourth column of PR1 shows its easting from the reference.
            Assert.Equal("920.0395", Points(frm).Items[1].SubItems[3].Text);
            Assert.False(Points(frm).Items[1].Checked);
            frm.Close();
        }

        [Fact]
        public void RenameMovesTheProjectFile()
        {
            MainFrm frm = OpenSite();
            Edit(frm, "Name", "Site2");

            Assert.True(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "Site2.txt"))));
            Assert.False(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "Site.txt"))));
            Assert.Equal("Site2", ProjectNode(frm, 0).Text);
            Assert.Equal("Site2", Property(frm, "Name"));
            // GetStations finds the station under the new name, so the settings moved with the
            // file.
            Assert.Equal("STN1", frm.GetStations("Site2"));
            frm.Close();
        }

        [Fact]
        public void RenameToANameInUseIsRefused()
        {
            MainFrm frm = OpenSite();
            // An empty Other.txt is enough to put the name in use.
            TestApp.WriteProject("Other");
            using (ModalAnswer answer = new ModalAnswer("OK"))
            {
                Edit(frm, "Name", "Other");
                Assert.Equal("Project name is already in use. Please input a different project name.", answer.Messages[0]);
            }

            Assert.True(File.Exists(TestApp.StartupFile(Path.Combine("Projects", "Site.txt"))));
            // The grid goes back to the old name after the refusal.
            Assert.Equal("Site", Property(frm, "Name"));
            frm.Close();
        }

        [Fact]
        public void StationIsSavedAndShown()
        {
            MainFrm frm = OpenSite();
            Edit(frm, "Station", "STN9");

            // A fresh SettingsFile reads the disk, so this shows the value was saved and is not
            // only held by the grid.
            Assert.Equal("STN9", new SettingsFile(TestApp.StartupFile(Path.Combine("Projects", "Site.txt"))).GetParam("stations"));
            Assert.Equal("STN9", Property(frm, "Station"));
            frm.Close();
        }

        [Fact]
        public void ReferenceFileOfTypeRefIsTakenAsItIs()
        {
            MainFrm frm = OpenSite();
            string strRef = Path.Combine(Path.GetTempPath(), "Other.ref");
            // PR2 replaces PR1 so that the change of reference shows in the list.
            File.WriteAllText(strRef, REFERENCE.Replace("PR1", "PR2"));
            using (BrowseReference(frm, strRef))
            {
                // Waits, within WaitFor's time limit, for the list to show the new file's points.
                TestApp.WaitFor(() => Points(frm).Items.Count == 2 && Points(frm).Items[1].Text == "PR2");
            }

            // A .ref file is stored by its own path, not copied into Projects.
            Assert.Equal(strRef, new SettingsFile(TestApp.StartupFile(Path.Combine("Projects", "Site.txt"))).GetParam("reference"));
            frm.Close();
        }

        [Fact]
        public void ReferenceFileOfTypeRpdIsConverted()
        {
            TestApp.Clean();
            // This project has no reference and no units.
            TestApp.WriteProject("Site", "stations=STN1");
            MainFrm frm = TestApp.NewMainFrm();
            string strRaw = TestApp.CopyData("STN1_Site_2024-01-05_Cycle_1.rpd", Path.GetTempPath());
            using (BrowseReference(frm, strRaw))
            {
                // The raw file yields four points.
                TestApp.WaitFor(() => Points(frm).Items.Count == 4);
            }

            SettingsFile project = new SettingsFile(TestApp.StartupFile(Path.Combine("Projects", "Site.txt")));
            // The converted reference is written to Projects\Site.ref; GetFullPath makes the
            // stored path comparable whatever form it was saved in.
            Assert.Equal(TestApp.StartupFile(Path.Combine("Projects", "Site.ref")), Path.GetFullPath(project.GetParam("reference")));
            // The units are filled in by the conversion, although the project file had none.
            Assert.Equal("Gon", project.GetParam("angle_unit"));
            Assert.Equal("Meter", project.GetParam("distance_unit"));
            Assert.Equal(new string[] { "STN1", "R1", "R2", "PR1" }, new string[] { Points(frm).Items[0].Text, Points(frm).Items[1].Text, Points(frm).Items[2].Text, Points(frm).Items[3].Text });
            frm.Close();
        }

        [Fact]
        public void ReferenceFileOfAnotherTypeIsRefused()
        {
            MainFrm frm = OpenSite();
            string strFile = Path.Combine(Path.GetTempPath(), "points.txt");
            File.WriteAllText(strFile, REFERENCE);
            using (ModalAnswer answer = BrowseReference(frm, strFile))
            {
                // Messages[0] is the file dialog's title, because ModalAnswer records a window's
                // text when it has no message-box text; the refusal is the second window.
                TestApp.WaitFor(() => answer.Messages.Count == 2);
                Assert.Equal("Please browse only for valid files such as RPD and REF files.", answer.Messages[1]);
            }

            // After the refusal the project still points at its old reference.
            Assert.EndsWith("Site.ref", new SettingsFile(TestApp.StartupFile(Path.Combine("Projects", "Site.txt"))).GetParam("reference"));
            frm.Close();
        }
    }
}
