using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Vision.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.TimeDisplay;
using Lantaria.Vision.Core.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class CoreProject : CoreProjectBase
    {
        private const string XMLELEMENT_PROJECT = "LantariaProject";
        private const string XMLELEMENT_APPLICATIONS = "Applications";
        private const string XMLELEMENT_APPLICATION = "Application";
        private const string XMLELEMENT_PROPERTIES = "Properties";
        private const string XMLATTRIBUTE_TYPE = "type";
        private const string XMLATTRIBUTE_VERSION = "version";
        private const string APPLICATION_TYPE = "TEST";
        private const string APPLICATION_PROPERTIES_VERSION = "1.0.0";
        private const string XMLELEMENT_DATAINTERFACES = "DataInterfaces";
        private const string XMLELEMENT_ITEM = "Item";
        private const string XMLELEMENT_DISPLAYED_SERVER_NAME = "DisplayedServerName";
        private const string XMLELEMENT_CONFIGURATION_REVISION = "ConfigurationRevision";
        private const string XMLELEMENT_TIMESTAMP_TIME_ZONE = "TimestampTimeZone";
        private const string XMLELEMENT_TIME_RANGE = "TimeRange";
        private const string XMLELEMENT_CONFIGURATION_TREE_MODELS = "ConfigurationTreeModels";
        private const string XMLELEMENT_DOCUMENTS_LAYOUT_MODELS = "DocumentsLayoutModels";
        private const string XMLATTRIBUTE_ACTIVE_DOCUMENTS_LAYOUT_MODEL_ID = "ActiveId";

        private static readonly Version _version = new Version(11, 0);
        private static readonly List<IFileVersionConverter> _fileVersionConverters = new List<IFileVersionConverter> { new VisionFileVersionConverter1000To1100() };

        private readonly List<DocumentsLayoutModel> _documentsLayoutModels = new List<DocumentsLayoutModel>();
        private readonly List<ConfigurationTreeModel> _configurationTreeModels = new List<ConfigurationTreeModel>();
        private readonly VisionDataManager _visionDataManager;
        private DocumentsLayoutModel _activeDocumentsLayoutModel;
        private PerformanceLoadManager _performanceLoadManager;

        public event EventHandler<CoreProject, DocumentsLayoutModelAddedEventArgs> DocumentsLayoutModelAdded;

        public event EventHandler<CoreProject, DocumentsLayoutModelRemovedEventArgs> DocumentsLayoutModelRemoved;

        public event EventHandler<CoreProject, EventArgs> ActiveDocumentsLayoutModelChanged;

        public static Version ProjectFileVersion => _version;

        public static IEnumerable<IFileVersionConverter> FileVersionConverters => _fileVersionConverters;

        public TimeRangeModel TimeRangeModel { get; private set; }

        public IEnumerable<DocumentsLayoutModel> DocumentsLayoutModels => _documentsLayoutModels.ToArray();

        public IEnumerable<ConfigurationTreeModel> ConfigurationTreeModels => _configurationTreeModels;

        public string DisplayedServerName { get; set; }

        public int ConfigurationRevision { get; set; }

        public TimestampTimeZone TimestampTimeZone { get; set; }

        public DocumentsLayoutModel ActiveDocumentsLayoutModel
        {
            get => _activeDocumentsLayoutModel;
            set
            {
                if (Equals(value, _activeDocumentsLayoutModel))
                {
                    return;
                }

                if (value != null && !_documentsLayoutModels.Contains(value))
                {
                    throw new ArgumentException("The documents layout model is not part of the project.");
                }

                _activeDocumentsLayoutModel = value;
                UpdatePerformanceLoadManager();
                ActiveDocumentsLayoutModelChanged?.Invoke(this, EventArgs.Empty);
                IsModified = true;
            }
        }

        public CoreProject(bool createDefaultDocumentsLayoutModel, VisionDataManager visionDataManager)
            : this(createDefaultDocumentsLayoutModel, Properties.Resources.DefaultProjectName, visionDataManager)
        {
        }

        public CoreProject(bool createDefaultDocumentsLayoutModel, string projectName, VisionDataManager visionDataManager)
            : base(projectName)
        {
            _visionDataManager = visionDataManager;
            TimeRangeModel = new TimeRangeModel();
            TimestampTimeZone = TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone;
            _configurationTreeModels.Add(new ConfigurationTreeModel(ConfigurationView.Hardware, HiddenConfigurationNodeTypes, DefaultNodeTypesForView));
            _configurationTreeModels.Add(new ConfigurationTreeModel(ConfigurationView.Machinery, HiddenConfigurationNodeTypes, DefaultNodeTypesForView));

            if (createDefaultDocumentsLayoutModel)
            {
                var documentsLayoutModel = new DocumentsLayoutModel
                {
                    Name = Properties.Resources.DefaultViewName
                };
                AddDocumentsLayoutModel(documentsLayoutModel);
                ActiveDocumentsLayoutModel = documentsLayoutModel;
            }
        }

        public void AddDocumentsLayoutModel(DocumentsLayoutModel documentsLayoutModel)
        {
            if (documentsLayoutModel == null)
            {
                throw new ArgumentNullException(nameof(documentsLayoutModel));
            }

            if (_documentsLayoutModels.Contains(documentsLayoutModel))
            {
                return;
            }

            _documentsLayoutModels.Add(documentsLayoutModel);
            DocumentsLayoutModelAdded?.Invoke(this, new DocumentsLayoutModelAddedEventArgs(documentsLayoutModel));
            IsModified = true;
        }

        public void RemoveDocumentsLayoutModel(DocumentsLayoutModel documentsLayoutModel)
        {
            if (documentsLayoutModel == null || !_documentsLayoutModels.Remove(documentsLayoutModel))
            {
                return;
            }

            if (Equals(_activeDocumentsLayoutModel, documentsLayoutModel))
            {
                ActiveDocumentsLayoutModel = _documentsLayoutModels.FirstOrDefault();
            }

            DocumentsLayoutModelRemoved?.Invoke(this, new DocumentsLayoutModelRemovedEventArgs(documentsLayoutModel));
            documentsLayoutModel.Dispose();
            IsModified = true;
        }

        public void TryCheckPerformanceLoad()
        {
            _performanceLoadManager?.TryCheckPerformanceLoad();
        }

        public override void Serialize(Stream stream)
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                Encoding = System.Text.Encoding.UTF8
            };

            using (var xmlWriter = XmlWriter.Create(stream, settings))
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement(XMLELEMENT_PROJECT);
                xmlWriter.WriteStartElement(XMLELEMENT_APPLICATIONS);
                xmlWriter.WriteStartElement(XMLELEMENT_APPLICATION);
                xmlWriter.WriteAttributeString(XMLATTRIBUTE_TYPE, APPLICATION_TYPE);
                xmlWriter.WriteStartElement(XMLELEMENT_PROPERTIES);
                xmlWriter.WriteAttributeString(XMLATTRIBUTE_VERSION, APPLICATION_PROPERTIES_VERSION);

                xmlWriter.WriteStartElement(XMLELEMENT_DATAINTERFACES);
                foreach (var dataInterface in DataInterfaces ?? Enumerable.Empty<IDataInterface>())
                {
                    xmlWriter.WriteStartElement(XMLELEMENT_ITEM);
                    dataInterface.WriteXml(xmlWriter, FileName);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteElementString(XMLELEMENT_DISPLAYED_SERVER_NAME, DisplayedServerName ?? string.Empty);
                xmlWriter.WriteElementString(XMLELEMENT_CONFIGURATION_REVISION, XmlConvert.ToString(ConfigurationRevision));
                xmlWriter.WriteElementString(XMLELEMENT_TIMESTAMP_TIME_ZONE, TimestampTimeZone.ToString());

                xmlWriter.WriteStartElement(XMLELEMENT_TIME_RANGE);
                TimeRangeModel.WriteXml(xmlWriter);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(XMLELEMENT_CONFIGURATION_TREE_MODELS);
                foreach (var configurationTreeModel in _configurationTreeModels)
                {
                    xmlWriter.WriteStartElement(XMLELEMENT_ITEM);
                    configurationTreeModel.WriteXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(XMLELEMENT_DOCUMENTS_LAYOUT_MODELS);
                if (_activeDocumentsLayoutModel != null)
                {
                    xmlWriter.WriteAttributeString(XMLATTRIBUTE_ACTIVE_DOCUMENTS_LAYOUT_MODEL_ID, _activeDocumentsLayoutModel.Id.ToString());
                }
                foreach (var documentsLayoutModel in _documentsLayoutModels)
                {
                    xmlWriter.WriteStartElement(XMLELEMENT_ITEM);
                    documentsLayoutModel.WriteXml(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }

            IsModified = false;
        }

        public override void Deserialize(Stream stream, string projectPath)
        {
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };

            var activeId = Guid.Empty;
            using (var xmlReader = XmlReader.Create(stream, settings, projectPath))
            {
                xmlReader.MoveToContent();
                if (xmlReader.LocalName != XMLELEMENT_PROJECT)
                {
                    throw new ArgumentException(string.Format("Xml root element is expected to be {0}", XMLELEMENT_PROJECT));
                }

                if (!ReadToApplicationProperties(xmlReader))
                {
                    throw new ArgumentException(string.Format("Xml element {0}/{1}/{2} of type {3} is expected", XMLELEMENT_APPLICATIONS, XMLELEMENT_APPLICATION, XMLELEMENT_PROPERTIES, APPLICATION_TYPE));
                }

                var propertiesDepth = xmlReader.Depth;
                while (xmlReader.Read() && xmlReader.Depth > propertiesDepth)
                {
                    if (xmlReader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    switch (xmlReader.LocalName)
                    {
                        case XMLELEMENT_DATAINTERFACES:
                            var dataInterfaces = new List<IDataInterface>();
                            foreach (var itemReader in ReadItems(xmlReader))
                            {
                                dataInterfaces.Add(DataInterfaceProvider.Create(itemReader));
                            }
                            DataInterfaces = dataInterfaces.ToArray();
                            break;
                        case XMLELEMENT_DISPLAYED_SERVER_NAME:
                            DisplayedServerName = xmlReader.ReadString();
                            break;
                        case XMLELEMENT_CONFIGURATION_REVISION:
                            ConfigurationRevision = XmlConvert.ToInt32(xmlReader.ReadString());
                            break;
                        case XMLELEMENT_TIMESTAMP_TIME_ZONE:
                            if (Enum.TryParse(xmlReader.ReadString(), out TimestampTimeZone timestampTimeZone))
                            {
                                TimestampTimeZone = timestampTimeZone;
                            }
                            break;
                        case XMLELEMENT_TIME_RANGE:
                            using (var subReader = xmlReader.ReadSubtree())
                            {
                                TimeRangeModel.ReadXml(subReader);
                            }
                            break;
                        case XMLELEMENT_CONFIGURATION_TREE_MODELS:
                            _configurationTreeModels.Clear();
                            foreach (var itemReader in ReadItems(xmlReader))
                            {
                                var configurationTreeModel = new ConfigurationTreeModel(HiddenConfigurationNodeTypes, DefaultNodeTypesForView);
                                configurationTreeModel.ReadXml(itemReader);
                                _configurationTreeModels.Add(configurationTreeModel);
                            }
                            break;
                        case XMLELEMENT_DOCUMENTS_LAYOUT_MODELS:
                            Guid.TryParse(xmlReader.GetAttribute(XMLATTRIBUTE_ACTIVE_DOCUMENTS_LAYOUT_MODEL_ID), out activeId);
                            foreach (var itemReader in ReadItems(xmlReader))
                            {
                                var documentsLayoutModel = new DocumentsLayoutModel();
                                documentsLayoutModel.ReadXml(itemReader);
                                _documentsLayoutModels.Add(documentsLayoutModel);
                            }
                            break;
                    }
                }
            }

            _activeDocumentsLayoutModel = _documentsLayoutModels.FirstOrDefault(m => m.Id == activeId) ?? _documentsLayoutModels.FirstOrDefault();
            UpdatePerformanceLoadManager();
            IsModified = false;
        }

        public override IEnumerable<ConfigurationNodeMatchingInfo> AdaptProjectToNewConfiguration(IConfigurationRootNode previousConfiguration, IConfigurationRootNode activeConfiguration)
        {
            var matchingDictionary = new Dictionary<Guid, ConfigurationNodeMatchingInfo>();
            foreach (var configurationTreeModel in _configurationTreeModels)
            {
                configurationTreeModel.AdaptModelToNewConfiguration(previousConfiguration, activeConfiguration, matchingDictionary);
            }

            return matchingDictionary.Values.ToArray();
        }

        public override void Dispose()
        {
            base.Dispose();
            _performanceLoadManager?.Dispose();
            _performanceLoadManager = null;
            foreach (var documentsLayoutModel in _documentsLayoutModels)
            {
                documentsLayoutModel.Dispose();
            }
            _documentsLayoutModels.Clear();
            _activeDocumentsLayoutModel = null;
        }

        private void UpdatePerformanceLoadManager()
        {
            _performanceLoadManager?.Dispose();
            _performanceLoadManager = _visionDataManager != null
                ? new PerformanceLoadManager(_activeDocumentsLayoutModel, _visionDataManager)
                : null;
            _performanceLoadManager?.TryUpdatePerformanceMode(LantariaSingletonSettingsBase<PerformanceSettings>.Instance.Mode);
        }

        private static bool ReadToApplicationProperties(XmlReader xmlReader)
        {
            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == XMLELEMENT_APPLICATION && xmlReader.GetAttribute(XMLATTRIBUTE_TYPE) == APPLICATION_TYPE)
                {
                    return xmlReader.ReadToDescendant(XMLELEMENT_PROPERTIES);
                }
            }

            return false;
        }

        private static IEnumerable<XmlReader> ReadItems(XmlReader xmlReader)
        {
            using (var subReader = xmlReader.ReadSubtree())
            {
                while (subReader.Read())
                {
                    if (subReader.NodeType != XmlNodeType.Element || subReader.Depth != 1 || subReader.LocalName != XMLELEMENT_ITEM)
                    {
                        continue;
                    }

                    using (var itemReader = subReader.ReadSubtree())
                    {
                        itemReader.Read();
                        if (itemReader.Read())
                        {
                            yield return itemReader;
                        }
                    }
                }
            }
        }
    }
}
