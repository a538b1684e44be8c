/*
 * A settings file of name=value lines, as used for the program's settings and for each project.
 * The file is read when the object is made, if it exists. Save writes the values set on this
 * object into the file as it is at that moment, creating it, so that values another object saved
 * in the meantime stay. Only the first "=" of a line separates the name, so a value may itself
 * hold "=".
 */
using System.Collections.Generic;
using System.IO;

namespace StarProLite
{
    public class SettingsFile
    {
        private string m_strFile = "";
        private List<string> m_lstNames = new List<string>();
        private Dictionary<string, string> m_dicValues = new Dictionary<string, string>();
        private List<string> m_lstChanged = new List<string>();

        public SettingsFile(string strFile)
        {
            m_strFile = strFile;

            if (File.Exists(m_strFile))
            {
                foreach (string strLine in File.ReadAllLines(m_strFile))
                {
                    int nPos = strLine.IndexOf('=');
                    if (nPos > 0)
                    {
                        Put(strLine.Substring(0, nPos).Trim(), strLine.Substring(nPos + 1));
                    }
                }
            }
        }

        public string GetParam(string strName)
        {
            string strValue;
            if (m_dicValues.TryGetValue(strName, out strValue))
            {
                return strValue;
            }
            return "";
        }

        public void SetParam(string strName, string strValue)
        {
            Put(strName, strValue);
            if (!m_lstChanged.Contains(strName))
            {
                m_lstChanged.Add(strName);
            }
        }

        public void Save()
        {
            SettingsFile current = new SettingsFile(m_strFile);
            foreach (string strName in m_lstChanged)
            {
                current.Put(strName, m_dicValues[strName]);
            }

            List<string> lstLines = new List<string>();
            foreach (string strName in current.m_lstNames)
            {
                lstLines.Add(string.Format("{0}={1}", strName, current.m_dicValues[strName]));
            }
            File.WriteAllLines(m_strFile, lstLines.ToArray());
        }

        private void Put(string strName, string strValue)
        {
            if (!m_dicValues.ContainsKey(strName))
            {
                m_lstNames.Add(strName);
            }
            m_dicValues[strName] = strValue;
        }
    }
}
