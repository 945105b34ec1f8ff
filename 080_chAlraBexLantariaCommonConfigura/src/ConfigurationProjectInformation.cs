namespace ch.AlraBex.Lantaria.Common.Configuration;

public class ConfigurationProjectInformation
{
    public string Version { get; set; }

    public DateTime CurrentDate { get; set; } = DateTime.Now;

    public int ConfigurationRevision { get; set; }

    public string Computer { get; set; }
}
