namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    public class ApplicationInfo
    {
        public ApplicationInfo(string appFileName)
            : this(appFileName, string.Empty, string.Empty)
        {
        }

        public ApplicationInfo(string appFileName, string paramters, string workingDirectory)
        {
            AppFileName = appFileName;
            Paramters = paramters;
            WorkingDirectory = workingDirectory;
        }

        public string AppFileName { get; }

        public string Paramters { get; }

        public string WorkingDirectory { get; }

        public string DescriptionText { get; set; }
    }
}
