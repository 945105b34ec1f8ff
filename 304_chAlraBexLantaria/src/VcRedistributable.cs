/*
 * Checks the installed Visual C++ runtime by reading the Version value under a registry key in
 * HKEY_LOCAL_MACHINE and comparing it, part by part, with 14.40.33810. The result is logged
 * through the logger passed in and returned as a bool. A missing key counts as not installed.
 */
using Microsoft.Win32;

namespace ch.AlraBex.Lantaria
{
    public static class VcRedistributable
    {
        private const int VCREDIST_MAJOR_VERSION = 14;
        private const int VCREDIST_MINOR_VERSION = 40;
        private const int VCREDIST_REVISION = 33810;

        private const string VCREDIST_MINIMUMRUNTIME_REGKEY = @"SOFTWARE\Microsoft\DevDiv\VC\Servicing\14.0\RuntimeMinimum";

        public static bool CheckInstalledRedistributable(Logger logger)
        {
            var key = Registry.LocalMachine.OpenSubKey(VCREDIST_MINIMUMRUNTIME_REGKEY);
            if (key is null)
            {
                logger.Error("The Visual C++ redistributable package is not installed.");
                return false;
            }
            // The value is handled as dotted text, and CheckVersion reads only its first three
            // parts, so a fourth part such as ".0" is ignored.
            var minVersion = key.GetValue("Version").ToString();

            var sMinVersion = $"{VCREDIST_MAJOR_VERSION}.{VCREDIST_MINOR_VERSION}.{VCREDIST_REVISION}";
            if (!CheckVersion(minVersion))
            {
                logger.Error($"A old version of the Visual C++ redistributable package is installed ({minVersion}). Please install the minimum version required: {sMinVersion}.");
                return false;
            }
            logger.Information($"Visual C++ redistributable package ({minVersion}) is installed.");
            return true;
        }

        /// <summary>
        /// Compares major, then minor, then revision, deciding at the first part that differs. For
        /// example, "14.38.33135" fails on minor, "14.40.33810" passes on revision, and "15.0.0"
        /// passes on major alone.
        /// </summary>
        private static bool CheckVersion(string version)
        {
            var versionElements = version.Split('.');
            var major = int.Parse(versionElements[0]);
            var minor = int.Parse(versionElements[1]);
            var rev = int.Parse(versionElements[2]);

            if (major < VCREDIST_MAJOR_VERSION)
            {
                return false;
            }
            if (major == VCREDIST_MAJOR_VERSION)
            {
                if (minor < VCREDIST_MINOR_VERSION)
                {
                    return false;
                }
                if (minor == VCREDIST_MINOR_VERSION)
                {
                    return rev >= VCREDIST_REVISION;
                }
                return true;
            }
            return true;
        }
    }
}
