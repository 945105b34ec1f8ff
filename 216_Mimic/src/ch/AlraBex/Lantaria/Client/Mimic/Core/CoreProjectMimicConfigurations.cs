namespace ch.AlraBex.Lantaria.Client.Mimic.Core;

using System.Xml;

using ch.AlraBex.Lantaria.TimeDisplay;

public partial class CoreProject
{
    private const string XMLELEMENT_MIMIC_CONFIGURATIONS = "MimicConfigurations";

    private const string XMLELEMENT_MIMIC_CONFIGURATION = "MimicConfiguration";

    private const string XMLATTRIBUTE_ID = "Id";

    private const string XMLATTRIBUTE_UNIQUE_ID = "UniqueId";

    private const string XMLATTRIBUTE_NAME = "Name";

    private const string XMLATTRIBUTE_ACTIVE_DOCUMENT_ID = "ActiveDocumentId";

    private const string XMLELEMENT_AUTO_RUN = "IsAutoRunEnabled";

    private const string XMLELEMENT_TIMESTAMP_TIME_ZONE = "TimestampTimeZone";

    private readonly List<MimicConfiguration> _mimicConfigurations = new();

    private bool _isAutoRunEnabled;

    public event EventHandler<CoreProject, EventArgs<MimicConfiguration>> MimicConfigurationAdded;

    public event EventHandler<CoreProject, EventArgs<MimicConfiguration>> MimicConfigurationRemoved;

    public IEnumerable<MimicConfiguration> MimicConfigurations => _mimicConfigurations.ToArray();

    public Guid ActiveDocumentId { get; set; }

    public TimestampTimeZone TimestampTimeZone { get; set; }

    public bool IsAutoRunEnabled
    {
        get => _isAutoRunEnabled;
        set
        {
            if (_isAutoRunEnabled == value)
            {
                return;
            }

            _isAutoRunEnabled = value;
            IsModified = true;
        }
    }

    public void AddMimicConfiguration(MimicConfiguration mimicConfiguration, bool markAsModified)
    {
        if (mimicConfiguration == null)
        {
            throw new ArgumentNullException(nameof(mimicConfiguration));
        }

        _mimicConfigurations.Add(mimicConfiguration);
        if (markAsModified)
        {
            IsModified = true;
        }

        MimicConfigurationAdded?.Invoke(this, new EventArgs<MimicConfiguration>(mimicConfiguration));
    }

    public void RemoveMimicConfiguration(MimicConfiguration mimicConfiguration)
    {
        if (!_mimicConfigurations.Remove(mimicConfiguration))
        {
            return;
        }

        IsModified = true;
        MimicConfigurationRemoved?.Invoke(this, new EventArgs<MimicConfiguration>(mimicConfiguration));
    }

    private void WriteMimicConfigurations(XmlTextWriter writer)
    {
        writer.WriteElementString(XMLELEMENT_AUTO_RUN, XmlConvert.ToString(IsAutoRunEnabled));
        writer.WriteElementString(XMLELEMENT_TIMESTAMP_TIME_ZONE, TimestampTimeZone.ToString());

        writer.WriteStartElement(XMLELEMENT_MIMIC_CONFIGURATIONS);
        writer.WriteAttributeString(XMLATTRIBUTE_ACTIVE_DOCUMENT_ID, ActiveDocumentId.ToString());
        foreach (var mimicConfiguration in _mimicConfigurations)
        {
            writer.WriteStartElement(XMLELEMENT_MIMIC_CONFIGURATION);
            writer.WriteAttributeString(XMLATTRIBUTE_ID, mimicConfiguration.Id.ToString());
            writer.WriteAttributeString(XMLATTRIBUTE_UNIQUE_ID, XmlConvert.ToString(mimicConfiguration.UniqueId));
            writer.WriteAttributeString(XMLATTRIBUTE_NAME, mimicConfiguration.Name ?? string.Empty);
            writer.WriteCData(mimicConfiguration.MimicXml ?? string.Empty);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    private void ReadMimicConfigurations(Stream stream)
    {
        var document = new XmlDocument();
        document.Load(stream);

        if (bool.TryParse(document.DocumentElement?[XMLELEMENT_AUTO_RUN]?.InnerText, out var isAutoRunEnabled))
        {
            _isAutoRunEnabled = isAutoRunEnabled;
        }

        if (Enum.TryParse(document.DocumentElement?[XMLELEMENT_TIMESTAMP_TIME_ZONE]?.InnerText, out TimestampTimeZone timestampTimeZone))
        {
            TimestampTimeZone = timestampTimeZone;
        }

        var mimicConfigurationsElement = document.DocumentElement?[XMLELEMENT_MIMIC_CONFIGURATIONS];
        if (mimicConfigurationsElement == null)
        {
            return;
        }

        ActiveDocumentId = Guid.TryParse(mimicConfigurationsElement.GetAttribute(XMLATTRIBUTE_ACTIVE_DOCUMENT_ID), out var activeDocumentId) ? activeDocumentId : Guid.Empty;
        foreach (XmlElement element in mimicConfigurationsElement.GetElementsByTagName(XMLELEMENT_MIMIC_CONFIGURATION))
        {
            var mimicConfiguration = new MimicConfiguration
            {
                Id = Guid.Parse(element.GetAttribute(XMLATTRIBUTE_ID)),
                UniqueId = XmlConvert.ToInt32(element.GetAttribute(XMLATTRIBUTE_UNIQUE_ID)),
                Name = element.GetAttribute(XMLATTRIBUTE_NAME),
                MimicXml = element.InnerText
            };
            AddMimicConfiguration(mimicConfiguration, false);
        }
    }
}
