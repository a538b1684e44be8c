/*
 * Entry point that turns on visual styles, lets LicenseFile.IsValid decide whether to continue,
 * and then runs MainFrm. Program also holds the angle and distance unit names as shared static
 * strings.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace StarProLite
{
    static class Program
    {
        public static string ANGLE_UNIT_GON = "Gon";
        public static string ANGLE_UNIT_DMS = "Deg/Min/Sec";
        public static string DISTANCE_UNIT_METER = "Meter";
        public static string DISTANCE_UNIT_FEET = "Feet";
        public static string DISTANCE_UNIT_INCH = "Inches";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // A false result ends the program before any window opens.
            if (LicenseFile.IsValid(true) == false)
            {
                return;
            }

            Application.Run(new MainFrm());
        }
    }
}
