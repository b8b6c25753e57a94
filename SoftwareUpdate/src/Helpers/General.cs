/*
 * Builds the per-application storage paths under the machine's shared public folder, and packs
 * assembly versions into integers and unpacks them again. GetSaveStorageFolder adds a product
 * subfolder to the folder that GetAllUsersPublicFolder picks by OS major version.
 * CreateSaveStorageFolder and GetSignaturesFolder both build on that path. GetAppVersion and
 * VersionToInt produce the same packed integer. VersionToString turns that integer back into
 * dotted text, so both sides must keep the same 2/4/2 digit layout.
 */
using GARRALIA.SharedClasses.Enums;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace SoftwareUpdate.Helpers
{
	class General
	{
        public static String GetAllUsersPublicFolder()
        {
            //  Win Vista or later; 'C:\Users\Public'
            if (System.Environment.OSVersion.Version.Major > 5)
                return System.Environment.ExpandEnvironmentVariables("%PUBLIC%");
            else    //  Older than Win Vista; 'C:\Documents and Settings\All Users'
                return System.Environment.ExpandEnvironmentVariables("%ALLUSERSPROFILE%");
        }

        public static String GetSaveStorageFolder()
        {
            //  Root folder...
            String root = General.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\";

            //  Storage folder under application...
            root = root + Assembly.GetEntryAssembly().GetName().Name + "\\";

            // The returned path always ends with a backslash, so callers can append file names
            // directly.
            return root;
        }

        public static void CreateSaveStorageFolder()
        {
            String root = GetSaveStorageFolder();

            //  Create directory tree (if necessary)...
            if (!System.IO.Directory.Exists(root))
                System.IO.Directory.CreateDirectory(root);
        }

        public static String GetSignaturesFolder()
        {
            // Because the root already ends with a separator, Path.Combine adds none, and the
            // result has no trailing separator.
            return System.IO.Path.Combine(General.GetSaveStorageFolder(), "Signatures");
        }

        /// <summary>
        /// Returns the version as an integer: Major unpadded, then Minor (2 digits),
        /// Build (4 digits) and Revision (2 digits).
        /// </summary>
        /// <returns></returns>
        public static Int32 GetAppVersion(Version AssemblyVersion)
        {
            StringBuilder packedVersion = new StringBuilder();

            Version v = AssemblyVersion;

            packedVersion.Append(v.Major.ToString());
            packedVersion.Append(v.Minor.ToString().PadLeft(2, '0'));
            packedVersion.Append(v.Build.ToString().PadLeft(4, '0'));
            packedVersion.Append(v.Revision.ToString().PadLeft(2, '0'));

            return Convert.ToInt32(packedVersion.ToString());
        }

        /// <summary>
        /// Returns the version as an integer: Major unpadded, then Minor (2 digits),
        /// Build (4 digits) and Revision (2 digits).
        /// </summary>
        /// <returns></returns>
        public static Int32 VersionToInt(Version Version)
        {
            StringBuilder packedVersion = new StringBuilder();

            Version v = Version;

            packedVersion.Append(v.Major.ToString());
            packedVersion.Append(v.Minor.ToString().PadLeft(2, '0'));
            packedVersion.Append(v.Build.ToString().PadLeft(4, '0'));
            packedVersion.Append(v.Revision.ToString().PadLeft(2, '0'));

            // Same packing as GetAppVersion, so either result can be fed to VersionToString.
            return Convert.ToInt32(packedVersion.ToString());
        }

        public static String VersionToString(Int32 Version)
        {
            String version = "";

            String verString = Version.ToString();
            // Padding to nine digits restores the leading zeros lost when Major is 0. For example,
            // 2034506 becomes "002034506", which still fills all four groups.
            if(verString.Length<9)
                verString = verString.PadLeft(9, '0');

            // The greedy first group backtracks so that the last eight digits always split 2/4/2,
            // and Major gets whatever digits are left.
            System.Text.RegularExpressions.Regex regex =
            new System.Text.RegularExpressions.Regex(@"\b([0-9]+)([0-9]{2})([0-9]{4})([0-9]{2})\b");

            System.Text.RegularExpressions.Match match = regex.Match(verString);

            if (match.Groups.Count == 5)
                version = String.Format("{0}.{1}.{2}.{3}",
                    int.Parse(match.Groups[1].Value),
                    int.Parse(match.Groups[2].Value),
                    int.Parse(match.Groups[3].Value),
                    int.Parse(match.Groups[4].Value));
            else
                version = "Unknown";

            return version;
        }
    }
}
