using System.IO;
using Xunit;

namespace StarProLite.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Converts a raw file of the Data folder into project Site's reference file, as the
        /// ReferenceFile editor has it done in the background, and gives the lines written.
        /// </summary>
        private static string[] ConvertReference(string strRaw)
        {
            TestApp.Clean();
            TestApp.WriteProject("Site", "stations=" + strRaw.Split('_')[0]);
            MainFrm frm = TestApp.NewMainFrm();
            TestApp.Call(frm, "ProcessReferenceFile", "Site", TestApp.CopyData(strRaw, Path.GetTempPath()), new ReferenceFileOptions());
            frm.Close();
            return File.ReadAllLines(TestApp.StartupFile(Path.Combine("Projects", "Site.ref")));
        }

        [Fact]
        public void RawFileInGonsAndMetersGivesStationAndSortedPoints()
        {
            string[] arrLines = ConvertReference("STN1_Site_2024-01-05_Cycle_1.rpd");

            Assert.Equal(new string[] {
                "#\tPoint\tEasting\tNorthing\tReduced Level",
                "C\tSTN1\t1000.0000\t2000.0000\t50.0000\t0.0001\t0.0001\t0.0001",
                "C\tR1\t1070.7107\t2070.7107\t50.0000\t0.0001\t0.0001\t0.0001",
                "C\tR2\t1035.3379\t1964.6621\t51.5705\t0.0001\t0.0001\t0.0001",
                "C\tPR1\t920.0395\t2000.0000\t47.4871" }, arrLines);
        }

        [Fact]
        public void RawFileInDmsAndFeetKeepsItsUnits()
        {
            string[] arrLines = ConvertReference("STN2_Site_2024-02-01_Cycle_1.rpd");

            // The raw file's feet carry four decimals, so the station comes back within a tenth of a
            // thousandth of a foot.
            string[] arrStation = arrLines[1].Split('\t');
            Assert.Equal("STN2", arrStation[1]);
            Assert.InRange(double.Parse(arrStation[2]), 3280.8398, 3280.8400);
            Assert.InRange(double.Parse(arrStation[3]), 6561.6797, 6561.6799);
            Assert.InRange(double.Parse(arrStation[4]), 164.0419, 164.0421);
            SettingsFile project = new SettingsFile(TestApp.StartupFile(Path.Combine("Projects", "Site.txt")));
            Assert.Equal("Deg/Min/Sec", project.GetParam("angle_unit"));
            Assert.Equal("Feet", project.GetParam("distance_unit"));
        }

        [Fact]
        public void DmsAnglesAndInchesConvert()
        {
            TestApp.Clean();
            MainFrm frm = TestApp.NewMainFrm();
            Assert.Equal("45.3000", frm.FormatAngleFromData("45.3000"));

            TestApp.Set(frm, "m_nAngleUnit", 1);
            TestApp.Set(frm, "m_nDistanceUnit", 2);
            Assert.Equal("50.55556", frm.FormatAngleFromData("45.3000"));
            Assert.Equal("50.55756", frm.FormatAngleFromData("45.300650"));
            Assert.Equal("39.3701", TestApp.Call(frm, "FormatDistance", 1.0));
            Assert.Equal("1.0000", TestApp.Call(frm, "FormatDistanceToMeter", "39.3701"));
            frm.Close();
        }
    }
}
