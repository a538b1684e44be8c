using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using StarProLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StarProLite.Tests
{
    /// <summary>
    /// Helpers for driving the program from the tests: the main form is created as Program.Main
    /// creates it once the licence check has passed, and its designer's members are reached by name.
    /// The program keeps its files beside the host exe, so each test starts from and leaves behind
    /// an empty Projects, DataIn and DataOut.
    /// </summary>
    public static class TestApp
    {
        public static string StartupFile(string strName)
        {
            return Path.Combine(Application.StartupPath, strName);
        }

        public static void Clean()
        {
            foreach (string strFolder in new string[] { "Projects", "DataIn", "DataOut" })
            {
                if (Directory.Exists(StartupFile(strFolder)))
                {
                    Directory.Delete(StartupFile(strFolder), true);
                }
            }
            foreach (string strFile in new string[] { Application.ProductName.ToLower() + ".msp", Application.ProductName.ToLower() + "_settings.txt" })
            {
                File.Delete(StartupFile(strFile));
            }
        }

        public static MainFrm NewMainFrm()
        {
            MainFrm frm = new MainFrm();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        public static T Get<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static object Call(object obj, string strName, params object[] args)
        {
            return obj.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy).Invoke(obj, args);
        }
    }
}
