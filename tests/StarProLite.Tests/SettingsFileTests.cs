/*
 * Checks SettingsFile, the name=value store behind the project files, on its own: reading from a
 * missing file or an unknown name, saving and reading back, and how Save treats a file that
 * another SettingsFile object changed after both were opened.
 */
using System.IO;
using Xunit;

namespace StarProLite.Tests
{
    public class SettingsFileTests
    {
        [Fact]
        public void MissingFileAndNameGiveEmptyValue()
        {
            SettingsFile file = new SettingsFile(Path.Combine(Path.GetTempPath(), "no_such_settings.txt"));
            // A missing file gives the empty string rather than an error.
            Assert.Equal("", file.GetParam("stations"));
        }

        [Fact]
        public void SavedValuesAreReadBackWithTheirEqualSigns()
        {
            string strFile = Path.GetTempFileName();
            SettingsFile file = new SettingsFile(strFile);
            // The value holds '=' signs, so reading must not split the line at each of them.
            file.SetParam("stations", "A1=x,B2=y");
            file.SetParam("reference", "old");
            file.SetParam("reference", "new");
            file.Save();

            SettingsFile reread = new SettingsFile(strFile);
            Assert.Equal("A1=x,B2=y", reread.GetParam("stations"));
            Assert.Equal("new", reread.GetParam("reference"));
            // Setting reference twice replaces it, so the file holds two lines, not three.
            Assert.Equal(2, File.ReadAllLines(strFile).Length);
            File.Delete(strFile);
        }

        [Fact]
        public void SaveKeepsWhatAnotherObjectSavedMeanwhile()
        {
            string strFile = Path.GetTempFileName();
            SettingsFile first = new SettingsFile(strFile);
            SettingsFile second = new SettingsFile(strFile);
            second.SetParam("distance_unit", "Meter");
            second.Save();
            // first was loaded before second saved, so its Save has to merge with the file as it
            // now stands and keep distance_unit.
            first.SetParam("reference", "Site.ref");
            first.Save();

            SettingsFile reread = new SettingsFile(strFile);
            Assert.Equal("Meter", reread.GetParam("distance_unit"));
            Assert.Equal("Site.ref", reread.GetParam("reference"));
            File.Delete(strFile);
        }
    }
}
