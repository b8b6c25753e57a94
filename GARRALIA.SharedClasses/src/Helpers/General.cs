using System;
using System.IO;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>
    /// Folders the GARRALIA applications keep their files in, under the all-users public folder:
    /// Documents\GARRALIA\&lt;application&gt;\ and its Update\ folder.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// Version Major 6 and above is Vista or later.
        /// </summary>
        public static String GetAllUsersPublicFolder()
        {
            if (System.Environment.OSVersion.Version.Major > 5)
                return System.Environment.ExpandEnvironmentVariables("%PUBLIC%");
            else
                return System.Environment.ExpandEnvironmentVariables("%ALLUSERSPROFILE%");
        }

        private static String GetSaveStorageFolder(String appName)
        {
            return GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\" + appName + "\\";
        }

        public static String GetUpdateFolder(String appName)
        {
            return GetSaveStorageFolder(appName) + "Update\\";
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders, and does nothing for an
        /// existing one.
        /// </summary>
        public static void CreateSaveStorageFolder(String appName)
        {
            Directory.CreateDirectory(GetSaveStorageFolder(appName));
        }

        public static void CreateUpdateFolder(String appName)
        {
            Directory.CreateDirectory(GetUpdateFolder(appName));
        }
    }
}
