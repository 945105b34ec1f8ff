/*
 * Holds an event viewer project: its data interfaces, an event list definition and a
 * most-recent-first list of acknowledgment user names. These are saved to and loaded from an XML
 * document whose root holds DataInterfaces, AcknowledgmentUserNames and EventListDefinition
 * sections. The setters and InsertAcknowledgmentUserName raise change events and set IsModified,
 * while Serialize and Deserialize clear it. The name list is capped at ten entries. File version
 * 2.0 and its converter are exposed statically so the core manager can register them for opening
 * older files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;
using ch.AlraBex.Lantaria.Client.Documents.EventList;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    public class EventViewerCoreProject : CoreProjectBase
    {

        #region events

        public event EventHandler<EventViewerCoreProject, EventArgs> CurrentAcknowledgmentUserNameChanged;

        public event EventHandler<EventViewerCoreProject, EventArgs> AcknowledgmentUserNamesChanged;
        #endregion

        #region fields

        private const string XMLELEMENT_PROJECT = "EventViewerProject";

        private const string XMLELEMENT_DATAINTERFACES = "DataInterfaces";

        /// <summary>
        /// Data interface entries and user name entries both use Item elements; only the enclosing
        /// section tells them apart.
        /// </summary>
        private const string XMLELEMENT_DATAINTERFACE_ITEM = "Item";

        private const string XMLELEMENT_ACKNOWLEDGMENT_USER_NAMES = "AcknowledgmentUserNames";

        private const string XMLELEMENT_ACKNOWLEDGMENT_USER_NAME_ITEM = "Item";

        private const string XMLELEMENT_EVENTLISTDEFINITION = "EventListDefinition";

        /// <summary>
        /// Cap on stored user names: assignment keeps the first ten, and insertion drops entries
        /// from the end.
        /// </summary>
        private const int ACKNOWLEDGMENT_USER_NAMES_MAX_COUNT = 10;
        private static readonly Version _version = new Version( 2, 0);
        /// <summary>
        /// One converter instance is shared by every project through FileVersionConverters.
        /// </summary>
        private static readonly List<IFileVersionConverter> _fileVersionConverters = new List<IFileVersionConverter>{ new EventViewerProjectFileVersionConverter() };
        private readonly List<string> _acknowledgmentUserNames = new List<string>();
        private string _currentAcknowledgmentUserName;
        

        #endregion


        #region properties
        public EventListDefinition EventListDefinition { get; private set; }


        public static Version ProjectFileVersion => _version;

        public static IEnumerable<IFileVersionConverter> FileVersionConverters => _fileVersionConverters;

        public string CurrentAcknowledgmentUserName
        {
            // A null backing field reads as empty.
            get => _currentAcknowledgmentUserName ?? string.Empty;

            set
            {
                // Compares against the raw field, so setting an empty string while the field is
                // null still counts as a change and raises the event.
                if(Equals(_currentAcknowledgmentUserName, value))
                {
                    return;
                }

                _currentAcknowledgmentUserName = value;
                NotifyCurrentAcknowledgmentUserNameChanged();
                IsModified = true;
            }
        }

        public IEnumerable<string> AcknowledgmentUserNames
        {
            // Returns a copy, so callers cannot change the stored list through it.
            get => _acknowledgmentUserNames.ToArray();

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                // Equal content is a no-op: no event is raised and IsModified is left unchanged.
                if (_acknowledgmentUserNames.ContentEquals(value))
                {
                    return;
                }

                _acknowledgmentUserNames.Clear();
                // Keeps only the first ten names; for example, twelve incoming names store names
                // one to ten.
                _acknowledgmentUserNames.AddRange(value.Count() > ACKNOWLEDGMENT_USER_NAMES_MAX_COUNT ? value.Take(ACKNOWLEDGMENT_USER_NAMES_MAX_COUNT) : value);
                NotifyAcknowledgmentUserNamesChanged();
                IsModified = true;
            }
        }

        #endregion


        #region methods


        #region public

        public EventViewerCoreProject()
            : this( Properties.Resources.DefaultProjectName )
        {

        }

        public EventViewerCoreProject( string projectName )
            : base( projectName )
        {
            // Deserialize fills this same definition from the file rather than replacing it.
            EventListDefinition = new EventListDefinition()
            {
                Name = "Event definition"
            };
        }


        /// <summary>
        /// Writes the DataInterfaces, AcknowledgmentUserNames and EventListDefinition sections in
        /// that order. Each data interface writes itself inside its own Item element and is given
        /// FileName.
        /// </summary>
        public override void Serialize( Stream stream )
        {
            var settings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
                Encoding = System.Text.Encoding.UTF8
            };

            using( var xmlWriter = XmlWriter.Create( stream, settings ) )
            {
                xmlWriter.WriteStartDocument();

                xmlWriter.WriteStartElement( XMLELEMENT_PROJECT );

                xmlWriter.WriteStartElement( XMLELEMENT_DATAINTERFACES );
                foreach( var dataInterface in DataInterfaces )
                {
                    xmlWriter.WriteStartElement( XMLELEMENT_DATAINTERFACE_ITEM );
                    
                    dataInterface.WriteXml( xmlWriter, FileName );
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(XMLELEMENT_ACKNOWLEDGMENT_USER_NAMES);
                foreach(var acknowledgmentUserName in AcknowledgmentUserNames)
                {
                    xmlWriter.WriteElementString(XMLELEMENT_ACKNOWLEDGMENT_USER_NAME_ITEM, acknowledgmentUserName);
                }
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(XMLELEMENT_EVENTLISTDEFINITION);
                EventListDefinition.WriteXml(xmlWriter);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();
            }

            // Only a completed write clears IsModified; an exception from the writer leaves it
            // set.
            IsModified = false;
        }

        public override void Deserialize( Stream stream, string projectPath )
        {
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };

            // These settings skip comments, whitespace and processing instructions but not an XML
            // declaration, so the first Read must land on the root element, as files written by
            // Serialize with OmitXmlDeclaration do.
            using( var xmlReader = XmlReader.Create( stream, settings, projectPath ) )
            {
                xmlReader.Read();

                // Read root element
                if( xmlReader.LocalName != XMLELEMENT_PROJECT )
                {
                    throw new ArgumentException( string.Format( "Xml root element is expected to be {0}", XMLELEMENT_PROJECT ) );
                }

                // Reads all nodes in document
                while( xmlReader.Read() )
                {
                    // Elements
                    if( xmlReader.NodeType == XmlNodeType.Element )
                    {
                        // Unknown elements are ignored, but the outer loop still visits their
                        // children.
                        switch( xmlReader.LocalName )
                        {
                            // Rebuilds the data interface list from scratch: each Item's first
                            // child element is handed to DataInterfaceProvider, and an Item with
                            // no child adds nothing.
                            case XMLELEMENT_DATAINTERFACES:
                                var dataInterfaces = new List<IDataInterface>();
                                using( var subReader = xmlReader.ReadSubtree() )
                                {
                                    while( subReader.Read() )
                                    {
                                        if( subReader.NodeType == XmlNodeType.Element )
                                        {
                                            if( subReader.LocalName.Equals( XMLELEMENT_DATAINTERFACE_ITEM ) )
                                            {
                                                // The item subtree is taken from the outer reader,
                                                // which sits on the same node as subReader.
                                                // Disposing it leaves the reader on the Item's end
                                                // tag, so the next Read continues with the following
                                                // Item.
                                                using( var dataInterfaceReader = xmlReader.ReadSubtree() )
                                                {
                                                    //First element is Item
                                                    dataInterfaceReader.Read();

                                                    //Second element is considered DataInterface element 
                                                    if( dataInterfaceReader.Read() )
                                                    {
                                                        IDataInterface dataInterface =
                                                            DataInterfaceProvider.Create( dataInterfaceReader );

                                                        dataInterfaces.Add( dataInterface );
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Replaces DataInterfaces even when the section has no items,
                                // giving an empty array.
                                DataInterfaces = dataInterfaces.ToArray();
                                break;

                            case XMLELEMENT_ACKNOWLEDGMENT_USER_NAMES:
                                var acknowledgmentUserNames = new List<string>();
                                using (var subReader = xmlReader.ReadSubtree())
                                {
                                    while (subReader.Read())
                                    {
                                        if (subReader.NodeType == XmlNodeType.Element)
                                        {
                                            if (subReader.LocalName.Equals(XMLELEMENT_ACKNOWLEDGMENT_USER_NAME_ITEM))
                                            {
                                                // ReadString takes the Item's text content.
                                                acknowledgmentUserNames.Add(subReader.ReadString());
                                            }
                                        }
                                    }
                                    // Assigned through the property, so the ten-name cap and the
                                    // change event apply. The IsModified it sets is cleared at the
                                    // end of Deserialize.
                                    AcknowledgmentUserNames = acknowledgmentUserNames.ToArray();
                                }
                                break;

                            case XMLELEMENT_EVENTLISTDEFINITION:

                                using (var eventListReader = xmlReader.ReadSubtree())
                                {
                                    // Fills the existing definition in place.
                                    EventListDefinition.ReadXml(eventListReader);
                                }
                                break;
                        }
                    }
                }
            }

            // Loaded content counts as unmodified even though the setters above marked it changed.
            IsModified = false;
        }


        /// <summary>
        /// Reports no matched nodes for any configuration change.
        /// </summary>
        public override IEnumerable<ConfigurationNodeMatchingInfo> AdaptProjectToNewConfiguration( IConfigurationRootNode previousConfiguration,
                                                                                IConfigurationRootNode activeConfiguration )
        {
            return Enumerable.Empty<ConfigurationNodeMatchingInfo>();
        }


        /// <summary>
        /// Moves the name to the front, removing an earlier copy first, so each name appears once.
        /// With ten names a to j, inserting k gives k, a to i and drops j; inserting c moves c to
        /// the front and keeps ten.
        /// </summary>
        public void InsertAcknowledgmentUserName( string userName )
        {
            if( _acknowledgmentUserNames.Contains( userName ) )
            {
                _acknowledgmentUserNames.Remove( userName );
            }
            _acknowledgmentUserNames.Insert( 0, userName );
            CleanAcknowledgmentUserNames();
            NotifyAcknowledgmentUserNamesChanged();
            IsModified = true;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Clears the name list after the base disposal; no change event is raised.
            _acknowledgmentUserNames.Clear();
        }
        #endregion

        #region private
        private void CleanAcknowledgmentUserNames()
        {
            // Removes from the end, where the least recently inserted names sit.
            while (_acknowledgmentUserNames.Count > ACKNOWLEDGMENT_USER_NAMES_MAX_COUNT)
            {
                _acknowledgmentUserNames.RemoveAt(_acknowledgmentUserNames.Count - 1);
            }
        }

        private void NotifyCurrentAcknowledgmentUserNameChanged()
        {
            CurrentAcknowledgmentUserNameChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAcknowledgmentUserNamesChanged()
        {
            AcknowledgmentUserNamesChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #endregion
    }
}
