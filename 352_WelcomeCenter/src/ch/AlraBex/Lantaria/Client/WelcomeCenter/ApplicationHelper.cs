using System.Diagnostics;
using System.IO;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    public static class ApplicationHelper
    {
        private const string DATA_EXAMPLES_SUBFOLDER = "Data Examples";

        public static string DataExamplesDir
        {
            get
            {
                string installation = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Installation);
                return string.IsNullOrEmpty(installation) ? null : Path.Combine(installation, DATA_EXAMPLES_SUBFOLDER);
            }
        }

        public static string GetFullApplicationPath(LantariaEnvironment.SpecialFolder folder, string fileName)
        {
            string folderPath = LantariaEnvironment.Instance.GetFolderPath(folder);
            if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            return Path.Combine(folderPath, fileName);
        }

        public static bool OpenApplication(string fileName, string errorMessage, bool isApplication)
        {
            return OpenApplication(fileName, string.Empty, Path.GetDirectoryName(fileName), errorMessage, isApplication);
        }

        public static bool OpenApplication(string fileName, string parameters, string workingDirectory, string errorMessage, bool isApplication)
        {
            if (!File.Exists(fileName))
            {
                LantariaMessageBox.ShowError(string.Format(errorMessage, fileName));
                return false;
            }
            ProcessStartInfo startInfo = new ProcessStartInfo(fileName, parameters ?? string.Empty)
            {
                WorkingDirectory = workingDirectory ?? string.Empty,
                UseShellExecute = !isApplication
            };
            Process.Start(startInfo);
            return true;
        }
    }
}
