/*
 * Reads the whole file once, in the constructor, into a table of sections, each holding its keys
 * and values. The three getters then only look values up in that table and never touch the file
 * again. GetBoolean and GetInt32 build on GetString, passing null as its default so that a missing
 * key fails to parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Reads "key=value" lines grouped under "[section]" lines. Lines without '=' are skipped; a
    /// key that is missing or holds an unreadable value gives the default.
    /// </summary>
    public class IniFileManipulation
    {
        /// <summary>
        /// Section names and keys both ignore case, so "[Main]" and "[MAIN]" fill one section.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public IniFileManipulation(string fileName)
        {
            // This stays null until the first header, so key lines above any header are dropped.
            Dictionary<string, string> section = null;
            foreach (string rawLine in File.ReadAllLines(fileName, Encoding.Default))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // "[ Main ]" gives the name "Main".
                    string name = line.Substring(1, line.Length - 2).Trim();
                    // A header seen a second time reopens its section, and the later keys are
                    // added to it.
                    if (!_sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        _sections.Add(name, section);
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                // eq <= 0 also drops lines that start with '=', which would give an empty key.
                if (section == null || eq <= 0)
                    continue;
                // Only the key is trimmed, so "Port = 80" stores " 80". A later line with the same
                // key overwrites the earlier one.
                section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1);
            }
        }

        public string GetString(string section, string key, string defaultValue)
        {
            Dictionary<string, string> keys;
            string value;
            if (_sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
                return value;
            return defaultValue;
        }

        public bool GetBoolean(string section, string key, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts "true" or "False" in any case and trims spaces; "1" or null
            // gives the default.
            return bool.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
        }

        public int GetInt32(string section, string key, int defaultValue)
        {
            int value;
            // " 80" gives 80; "abc", null or a value beyond the int range gives the default.
            return int.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
        }
    }
}
