using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    public abstract class ApplicationField : IApplicationField
    {
        protected ApplicationField(string appFileName, string descriptionText)
        {
            AppInfo = new ApplicationInfo(appFileName) { DescriptionText = descriptionText };
        }

        public ApplicationInfo AppInfo { get; set; }

        public void RefreshProjectDatabaseArea(WebBrowser browser, HtmlElement projectAreaLink)
        {
            if (projectAreaLink != null)
            {
                projectAreaLink.InnerHtml = string.Empty;
            }
        }
    }

    public class VisionField : ApplicationField
    {
        public VisionField()
            : base("Vision.exe", Properties.Resources.Description_Vision)
        {
        }
    }

    public class EventViewerField : ApplicationField
    {
        public EventViewerField()
            : base("ch.AlraBex.Lantaria.Client.EventViewer.exe", Properties.Resources.Description_EventViewer)
        {
        }
    }

    public class ConfiguratorField : ApplicationField
    {
        public ConfiguratorField()
            : base("Configurator.exe", Properties.Resources.Description_Configurator)
        {
        }
    }

    public class SystemManagerField : ApplicationField
    {
        public SystemManagerField()
            : base("SystemManager.exe", Properties.Resources.Description_DeviceUtility)
        {
        }
    }
}
