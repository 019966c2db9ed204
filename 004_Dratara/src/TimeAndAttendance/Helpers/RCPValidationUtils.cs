using System;

namespace Dratara.TimeAndAttendance.Helpers
{
    public static class RCPValidationUtils
    {
        /// <summary>
        /// True when any Allow rule on the folder grants WriteData. Any other exception, such as a
        /// missing folder or an unreadable ACL, gives false.
        /// </summary>
        public static bool IsFolderWritable(string afolder)
        {
            string folder = afolder;           

            bool isWriteAccess = false;
            try
            {
                // Reads both explicit and inherited rules, as NTAccount identities.
                System.Security.AccessControl.AuthorizationRuleCollection collection
                    = System.IO.Directory.GetAccessControl(folder)
                                    .GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));

                foreach (System.Security.AccessControl.FileSystemAccessRule rule in collection)
                {
                    if (rule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow
                        && (rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.WriteData) == System.Security.AccessControl.FileSystemRights.WriteData)
                    {
                        isWriteAccess = true;
                        break;
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                isWriteAccess = false;
            }
            catch (PlatformNotSupportedException)
            {
                // No ACLs here (mono): the folder's read-only attribute decides, as in SQLiteUtils.
                isWriteAccess = System.IO.Directory.Exists(folder) && (new System.IO.DirectoryInfo(folder).Attributes & System.IO.FileAttributes.ReadOnly) == 0;
            }
            catch (Exception)
            {
                isWriteAccess = false;
            }            

            return isWriteAccess;
        }
    }
}
