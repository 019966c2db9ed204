using System;

namespace Dratara.TimeAndAttendance.Helpers
{
    public static class RCPValidationUtils
    {
        /// <summary>
        /// True when an Allow rule of the current user or one of its groups grants WriteData and no
        /// Deny rule of theirs takes it away. Any other exception, such as a missing folder or an
        /// unreadable ACL, gives false.
        /// </summary>
        public static bool IsFolderWritable(string afolder)
        {
            string folder = afolder;           

            bool isWriteAccess = false;
            try
            {
                // Reads both explicit and inherited rules, as SIDs, to match them with the user's.
                System.Security.AccessControl.AuthorizationRuleCollection collection
                    = System.IO.Directory.GetAccessControl(folder)
                                    .GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
                System.Security.Principal.WindowsIdentity user = System.Security.Principal.WindowsIdentity.GetCurrent();

                foreach (System.Security.AccessControl.FileSystemAccessRule rule in collection)
                {
                    if ((rule.IdentityReference.Equals(user.User) || user.Groups.Contains(rule.IdentityReference))
                        && (rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.WriteData) == System.Security.AccessControl.FileSystemRights.WriteData)
                    {
                        // A Deny rule wins over any Allow rule.
                        isWriteAccess = rule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow;
                        if (!isWriteAccess)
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
