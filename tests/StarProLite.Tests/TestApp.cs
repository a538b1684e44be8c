using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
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
        /// <summary>
        /// The program's own name, from which it names its licence and settings files.
        /// </summary>
        public static readonly string PRODUCT = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(MainFrm).Assembly, typeof(AssemblyProductAttribute))).Product.ToLower();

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
            foreach (string strFile in new string[] { PRODUCT + ".msp", PRODUCT + "_settings.txt" })
            {
                File.Delete(StartupFile(strFile));
            }
        }

        /// <summary>
        /// On each test thread, a window that no test answers is closed after a while, so that a
        /// failing test cannot leave a modal window open.
        /// </summary>
        [ThreadStatic]
        private static ModalAnswer m_ansFallback;

        public static MainFrm NewMainFrm()
        {
            // As under Application.Run, the form's background workers report on its own thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            if (m_ansFallback == null)
            {
                m_ansFallback = new ModalAnswer(5000, "Cancel", "No", "OK");
            }
            MainFrm frm = new MainFrm();
            frm.Show();
            // The splash runs its own window on another thread; Mono's X11 driver is not safe with
            // two threads at work, so the tests go on once it has closed.
            WaitFor(() => !Get<System.ComponentModel.BackgroundWorker>(frm, "hSplash").IsBusy);
            return frm;
        }

        /// <summary>
        /// Writes Projects\<name>.txt with the given name=value lines.
        /// </summary>
        public static string WriteProject(string strProject, params string[] arrLines)
        {
            Directory.CreateDirectory(StartupFile("Projects"));
            string strFile = StartupFile(Path.Combine("Projects", strProject + ".txt"));
            File.WriteAllLines(strFile, arrLines);
            return strFile;
        }

        /// <summary>
        /// Copies a file of the tests' Data folder to the given folder and gives its new path.
        /// </summary>
        public static string CopyData(string strName, string strFolder)
        {
            Directory.CreateDirectory(strFolder);
            string strTarget = Path.Combine(strFolder, strName);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", strName), strTarget, true);
            return strTarget;
        }

        /// <summary>
        /// Lets the form's messages and timers run until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Opens a popup menu over its control, as a right click does, and clicks one of its items.
        /// </summary>
        public static void PopupClick(object owner, string strMenu, string strControl, string strItem)
        {
            ContextMenuStrip menu = Get<ContextMenuStrip>(owner, strMenu);
            menu.Show(Get<Control>(owner, strControl), new System.Drawing.Point(5, 5));
            Application.DoEvents();
            Get<ToolStripMenuItem>(owner, strItem).PerformClick();
            menu.Close();
            Application.DoEvents();
        }

        public static T Get<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static void Set(object obj, string strName, object value)
        {
            obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(obj, value);
        }

        public static object Call(object obj, string strName, params object[] args)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
            if (Array.IndexOf(args, null) >= 0)
            {
                return obj.GetType().GetMethod(strName, flags).Invoke(obj, args);
            }
            return obj.GetType().GetMethod(strName, flags, null, Array.ConvertAll(args, arg => arg.GetType()), null).Invoke(obj, args);
        }
    }

    /// <summary>
    /// Answers each modal window (message box, file dialog, options) that the program opens while
    /// it lives, the way a user would: it runs the given action on the window, then clicks the
    /// first of the given buttons that the window has. It keeps the messages it answered.
    /// </summary>
    public class ModalAnswer : IDisposable
    {
        private System.Windows.Forms.Timer m_tmr = new System.Windows.Forms.Timer();
        private List<Form> m_lstAnswered = new List<Form>();
        private List<Form> m_lstSeen = null;
        public List<string> Messages = new List<string>();

        public ModalAnswer(params string[] arrButtons) : this(delegate(Form frm) { }, arrButtons)
        {
        }

        /// <summary>
        /// Answers only the windows that were already open at its previous tick.
        /// </summary>
        public ModalAnswer(int nInterval, params string[] arrButtons) : this(delegate(Form frm) { }, arrButtons)
        {
            m_tmr.Interval = nInterval;
            m_lstSeen = new List<Form>();
        }

        public ModalAnswer(Action<Form> act, params string[] arrButtons)
        {
            m_tmr.Interval = 100;
            m_tmr.Tick += delegate
            {
                List<Form> lstForms = new List<Form>();
                foreach (Form frm in Application.OpenForms)
                {
                    lstForms.Add(frm);
                }
                foreach (Form frm in lstForms)
                {
                    if (frm.Modal && !(frm is Splash) && !m_lstAnswered.Contains(frm))
                    {
                        if (m_lstSeen != null && !m_lstSeen.Contains(frm))
                        {
                            m_lstSeen.Add(frm);
                            continue;
                        }
                        m_lstAnswered.Add(frm);
                        FieldInfo field = frm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Messages.Add(field != null ? (string)field.GetValue(frm) : frm.Text);
                        act(frm);
                        foreach (string strButton in arrButtons)
                        {
                            foreach (Control ctl in frm.Controls)
                            {
                                if (ctl is Button && ctl.Text.Replace("&", "") == strButton)
                                {
                                    ((Button)ctl).PerformClick();
                                    return;
                                }
                            }
                        }
                    }
                }
            };
            m_tmr.Start();
        }

        /// <summary>
        /// Types a file name into a file dialog.
        /// </summary>
        public static Action<Form> FileName(string strFile)
        {
            return delegate(Form frm)
            {
                foreach (Control ctl in frm.Controls)
                {
                    if (ctl is ComboBox && ((ComboBox)ctl).DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        ctl.Text = strFile;
                    }
                }
            };
        }

        public void Dispose()
        {
            m_tmr.Stop();
            m_tmr.Dispose();
        }
    }
}
