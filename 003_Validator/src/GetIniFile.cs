using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace KWorld
{
    /// <summary>
    /// Reads an INI file: [Section] lines, key=value lines, and comment lines that start with ';' or '#'.
    /// Section and key names are matched without regard to case; the first of two equal keys counts.
    /// A missing or unreadable file reads as empty, so every look-up gives its default.
    /// </summary>
    class GetIniFile : IDisposable
    {
        private Dictionary<string, NameValueCollection> m_sections = new Dictionary<string, NameValueCollection>(StringComparer.OrdinalIgnoreCase);

        public GetIniFile(string path)
        {
            string[] lines;
            try
            {
                lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                lines = new string[0];
            }

            NameValueCollection section = null;
            foreach (string rawLine in lines)
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!m_sections.TryGetValue(name, out section))
                    {
                        section = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
                        m_sections.Add(name, section);
                    }
                    continue;
                }
                int equals = line.IndexOf('=');
                if (section != null && equals > 0)
                {
                    string key = line.Substring(0, equals).Trim();
                    if (section[key] == null)
                    {
                        section.Add(key, line.Substring(equals + 1).Trim());
                    }
                }
            }
        }

        /// <summary>
        /// The value of key in section, or defaultValue when the section or the key is not there.
        /// </summary>
        public string GetStrValue(string section, string key, string defaultValue)
        {
            NameValueCollection values;
            if (m_sections.TryGetValue(section, out values) && values[key] != null)
            {
                return values[key];
            }
            return defaultValue;
        }

        /// <summary>
        /// Adds every key=value pair of section to values, in file order.
        /// </summary>
        public void GetAllValue(string section, ref NameValueCollection values)
        {
            NameValueCollection found;
            if (m_sections.TryGetValue(section, out found))
            {
                values.Add(found);
            }
        }

        public void Dispose()
        {
            m_sections.Clear();
        }
    }
}
