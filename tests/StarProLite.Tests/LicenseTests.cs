using System.IO;
using System.Windows.Forms;
using Xunit;

namespace StarProLite.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void RefusesWithoutLicenseFile()
        {
            TestApp.Clean();
            Assert.False(LicenseFile.IsValid(false));
        }

        [Fact]
        public void RefusesWrongLicenseFile()
        {
            TestApp.Clean();
            File.WriteAllText(TestApp.StartupFile(TestApp.PRODUCT + ".msp"), "bm90IGEgbGljZW5zZQ==");
            try
            {
                Assert.False(LicenseFile.IsValid(false));
            }
            finally
            {
                TestApp.Clean();
            }
        }
    }
}
