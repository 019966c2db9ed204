using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Registers a file extension for this user (HKEY_CURRENT_USER\Software\Classes): the
    /// extension points at a file type named ProperName, which holds the description, the icon and
    /// the shell commands.
    /// </summary>
    public class FileAssociation
    {
        private readonly Dictionary<string, string> _commands = new Dictionary<string, string>();

        /// <summary>
        /// The extension without its dot, e.g. "rt2".
        /// </summary>
        public string Extension { get; set; }
        public string ContentType { get; set; }
        /// <summary>
        /// The description of the file type.
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// The name of the file type (its programmatic identifier).
        /// </summary>
        public string ProperName { get; set; }
        public string IconPath { get; set; }

        public void AddCommand(string verb, string command)
        {
            _commands[verb] = command;
        }

        public void Create()
        {
            using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(@"Software\Classes"))
            {
                using (RegistryKey ext = classes.CreateSubKey("." + Extension.TrimStart('.')))
                {
                    ext.SetValue(String.Empty, ProperName);
                    ext.SetValue("Content Type", ContentType);
                }
                using (RegistryKey type = classes.CreateSubKey(ProperName))
                {
                    type.SetValue(String.Empty, FullName);
                    using (RegistryKey icon = type.CreateSubKey("DefaultIcon"))
                    {
                        icon.SetValue(String.Empty, IconPath + ",0");
                    }
                    foreach (KeyValuePair<string, string> command in _commands)
                    {
                        using (RegistryKey cmd = type.CreateSubKey(@"shell\" + command.Key + @"\command"))
                        {
                            cmd.SetValue(String.Empty, command.Value);
                        }
                    }
                }
            }
        }
    }
}
