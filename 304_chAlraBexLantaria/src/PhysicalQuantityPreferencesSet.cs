/*
 * Keeps one display preference entry per physical quantity, together with a system name and
 * default angle and plot layout conventions, and reads and writes all of them as XML. Entries come
 * from three places: the indexer, which adds a default entry the first time a quantity is looked
 * up; Clone; and ReadXml, which rebuilds the list from an XML document and then adds every
 * quantity the document left out. WriteXml writes the same element and attribute names that
 * ReadXml selects, so a written set can be read back in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Stores a set of <see cref="PhysicalQuantityPreferences">preferences</see> that
    /// apply for each physical quantity.
    /// </summary>
	[Serializable]
    public class PhysicalQuantityPreferencesSet : IXmlSerializable, IEquatable<PhysicalQuantityPreferencesSet>, ICloneable<PhysicalQuantityPreferencesSet>, ICloneable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria");

        #region Fields

        /// <summary> The system name for the metric preset. </summary>
        public const String METRIC_SET_SYSTEM_NAME = "Metric";

        /// <summary> The system name for the US imperial preset. </summary>
        public const String IMPERIAL_SET_SYSTEM_NAME = "Imperial";

        /// <summary>
        /// System name for a user-defined set; only a set with this name may read a file whose root
        /// lacks a SystemName attribute.
        /// </summary>
        public const String CUSTOM_SET_SYSTEM_NAME = "Custom";

        /// <summary>
        /// Holds at most one entry per quantity when filled by the indexer or by ReadXml.
        /// </summary>
        private readonly List< PhysicalQuantityPreferences> m_set;

        #endregion

        #region Properties

        public String SystemName { get; set; }

        public AngleConvention DefaultAngleConvention { get; set; }

        public PlotLayoutConvention DefaultPlotLayoutConvention { get; set; }

        public String Name
        {
            get
            {
                // Only the two preset names are replaced by localized resource strings; any other
                // name, including Custom, is shown unchanged.
                switch ( SystemName )
                {
                    case METRIC_SET_SYSTEM_NAME:
                        return LantariaResourceHelper.GetString( new LantariaResourceIdentifier( KnownLantariaResources.Names_Units, CommonResources.ID, "MetricSystem" ) );

                    case IMPERIAL_SET_SYSTEM_NAME:
                        return LantariaResourceHelper.GetString( new LantariaResourceIdentifier( KnownLantariaResources.Names_Units, CommonResources.ID, "ImperialSystem" ) );

                    default:
                        return SystemName;
                }
            }
        }

        public Boolean IsSystemDefined
        {
	        get 
            {
                // Only the metric and imperial presets count as system defined, so a Custom set
                // returns false.
                switch ( SystemName )
                {
                    case METRIC_SET_SYSTEM_NAME:
                    case IMPERIAL_SET_SYSTEM_NAME: return true;

                    default: return false;
                }				
	        }
        }

        #endregion

        #region Indexers

        public PhysicalQuantityPreferences this[ PhysicalQuantity quantity ]
        {
            get
            {
                // Looks the quantity up by Equals, so a different instance that describes the same
                // quantity still finds the stored entry.
                var result = from p in m_set where p.Quantity.Equals( quantity ) select p;

                if ( result.Any() )
                    return result.First();

                // A lookup of a missing quantity changes the set: it adds an entry with the
                // single-argument constructor defaults, and later calls return that same object.
                var newElement = new PhysicalQuantityPreferences( quantity );
                m_set.Add( newElement );
                return newElement;
            }
        }

        #endregion

        /// <summary>
        /// The wrapper blocks adding or removing entries, but the entries it returns can still be
        /// changed.
        /// </summary>
        public ReadOnlyCollection< PhysicalQuantityPreferences> Preferences => m_set.AsReadOnly();

        public static IEnumerable< PhysicalQuantityPreferencesSet> AvailableSets => UnitManager.PreferencesSets;

        public PhysicalQuantityPreferencesSet(String systemName)
        {
            m_set = new List< PhysicalQuantityPreferences>();
            SystemName = systemName;
        }

        public Boolean Equals( PhysicalQuantityPreferencesSet other )
        {
            if ( other == null ) return false;

            // Compares the system names ordinally, so names that differ only in case are unequal.
            if ( String.CompareOrdinal( SystemName, other.SystemName ) != 0 ) return false;

            // Two null conventions count as equal; a convention set on only one side makes the
            // sets unequal.
            if ( DefaultAngleConvention != null && other.DefaultAngleConvention != null )
            {
                if ( !DefaultAngleConvention.Equals( other.DefaultAngleConvention ) ) return false;
            }
            else
            {
                if ( DefaultAngleConvention != null && other.DefaultAngleConvention == null ) return false;
                if ( DefaultAngleConvention == null && other.DefaultAngleConvention != null ) return false;
            }

            if ( DefaultPlotLayoutConvention != null && other.DefaultPlotLayoutConvention != null )
            {
                if ( !DefaultPlotLayoutConvention.Equals( other.DefaultPlotLayoutConvention ) ) return false;
            }
            else
            {
                if ( DefaultPlotLayoutConvention != null && other.DefaultPlotLayoutConvention == null ) return false;
                if ( DefaultPlotLayoutConvention == null && other.DefaultPlotLayoutConvention != null ) return false;
            }

            // With equal counts, finding each local quantity exactly once in the other set means
            // both sets cover the same quantities.
            if ( m_set.Count != other.m_set.Count ) return false;

            foreach ( var preferences in m_set )
            {
                var otherPreferences = from p in other.m_set where p.Quantity.Equals( preferences.Quantity ) select p;
                // A missing quantity, or one listed twice in the other set, makes the sets
                // unequal.
                if ( otherPreferences.Count() != 1 ) return false;

                if ( !otherPreferences.First().Equals( preferences ) ) return false;
            }

            return true;
        }

        public override Boolean Equals( Object obj )
        {
            var obj2 = obj as PhysicalQuantityPreferencesSet;
            return obj2 != null && Equals( obj2 );
        }

        public override Int32 GetHashCode()
        {
            // Uses only the entry count, so sets that are equal always hash alike even though
            // their entries are compared in depth.
            return m_set.Count.GetHashCode();
        }

        public PhysicalQuantityPreferencesSet Clone()
        {
            var clone = new PhysicalQuantityPreferencesSet( SystemName )
            {
                DefaultAngleConvention = DefaultAngleConvention,
                DefaultPlotLayoutConvention = DefaultPlotLayoutConvention
            };
            foreach ( var preferences in m_set )
            {
                // Each entry is rebuilt, which gives the clone its own preferred-unit lists; the
                // quantity, unit and convention objects themselves are shared with the original.
                clone.m_set.Add( new PhysicalQuantityPreferences( preferences.Quantity, preferences.IsPreferred, preferences.DefaultUnit, preferences.PreferredUnits ) );
            }
            return clone;
        }

        Object ICloneable.Clone() => Clone();

        #region IXmlSerializable

        XmlSchema IXmlSerializable.GetSchema() => null;

        void IXmlSerializable.ReadXml( XmlReader reader )
        {
            // Clears the existing entries first, so after the read the set holds only what the
            // document supplies plus the defaults added at the end.
            m_set.Clear();

            var doc = new XmlDocument();
            try
            {
                // Loads the whole document from the reader, then treats the document element as
                // the root of the set. Malformed XML is reported as a FileFormatException.
                doc.Load( reader );
            }
            catch ( XmlException )
            {
                throw new FileFormatException( Strings.File_does_not_match_required_xml_format_ );
            }

            var rootNode = doc.DocumentElement;
            if ( rootNode == null ) throw new FileFormatException( Strings.File_does_not_contain_valid_units_preferences_set_ );

            // A SystemName attribute in the file replaces the current name.
            if ( rootNode.Attributes?[@"SystemName"] != null )
            {
                SystemName = rootNode.Attributes[@"SystemName"].Value;
            }
            else
            {
                // A root without the attribute is accepted only when the set is already named
                // Custom, which keeps the Custom name.
                if ( SystemName != @"Custom" )
                    throw new FileFormatException( Strings.Attribute_SystemName_is_missing_in_root_node_of_the_preferences_file_ );
            }

            var angleConventionNode = rootNode.SelectSingleNode( "AngleConventionPreferences" );
            // When the node exists, its SystemName is looked up by UnitManager. An unknown name
            // only logs a warning and leaves the current convention in place. When the node is
            // absent, the default convention is used.
            if ( angleConventionNode?.Attributes != null )
                try
                {
                    DefaultAngleConvention = new AngleConvention( UnitManager.GetAngleConventions(angleConventionNode.Attributes[@"SystemName"].Value ).Id );
                }
                catch ( KeyNotFoundException )
                {
                    _logger.Warning( Strings.Could_not_find_angle_convention_system_name__0__in_the_database__Setting_angle_convention_to__Default__, angleConventionNode.Attributes["SystemName"].Value );
                }
                else
                    DefaultAngleConvention = AngleConvention.DefaultConvention;

            var plotLayoutConventionNode = rootNode.SelectSingleNode( "PlotLayoutConventionPreferences" );
            // Follows the same rules as the angle convention: a known name is applied, an unknown
            // one is logged and the current value kept, and a missing node gives the default.
            if ( plotLayoutConventionNode?.Attributes != null )
                try
                {
                    DefaultPlotLayoutConvention = new PlotLayoutConvention( UnitManager.GetPlotLayoutConventions(plotLayoutConventionNode.Attributes[@"SystemName"].Value ).Id );
                }
                catch ( KeyNotFoundException )
                {
                    _logger.Warning( Strings.Could_not_find_plot_layout_convention_system_name__0__in_the_database__Setting_plot_layout_convention_to__Default__, plotLayoutConventionNode.Attributes["SystemName"].Value );
                }
                else
                    DefaultPlotLayoutConvention = PlotLayoutConvention.DefaultConvention;

            var quantityNodes = rootNode.SelectNodes( @"PhysicalQuantity" );
            // A root with no PhysicalQuantity children leaves the set empty, and the default
            // entries below are not added.
            if ( quantityNodes == null ) return;
            foreach ( XmlElement quantityNode in quantityNodes )
            {
                PhysicalQuantity newQuantity;
                try
                {
                    // A quantity whose system name is unknown is skipped with a warning, so it
                    // ends up with a default entry only when the other quantities in the document
                    // are all read without an early exit.
                    newQuantity = new PhysicalQuantity( UnitManager.GetPhysicalQuantity(quantityNode.Attributes[@"SystemName"].Value ).Id );
                }
                catch ( KeyNotFoundException )
                {
                    _logger.Warning( Strings.Could_not_find_quantity_system_name__0__in_the_database__Skipping_quantity__, quantityNode.Attributes[@"SystemName"].Value );
                    continue;
                }
                // XmlConvert accepts only the XML boolean forms true, false, 1 and 0.
                var newIsPreferred = XmlConvert.ToBoolean( quantityNode.Attributes[@"IsPreferred"].Value );
                // Starts as null so that a failed lookup can be detected below and replaced by a
                // preferred unit.
                Unit newDefaultUnit   = null;
                try
                {
                    newDefaultUnit = new Unit( UnitManager.GetUnit( quantityNode.Attributes[@"DefaultUnit"].Value ).Id );
                }
                catch ( KeyNotFoundException )
                {
                    _logger.Warning( Strings.Could_not_find_unit_with_system_name__0__in_database__Skipping_unit_, quantityNode.Attributes[@"DefaultUnit"].Value );
                }

                var newPreferredUnits = new List< Unit>();
                var preferredUnitNodes = quantityNode.SelectNodes( @"PreferredUnit" );
                if ( preferredUnitNodes != null )
                {
                    foreach ( XmlElement preferredUnitNode in preferredUnitNodes )
                    {
                        try
                        {
                            // Unknown preferred units are logged and dropped, and the rest keep
                            // their document order.
                            newPreferredUnits.Add( new Unit( UnitManager.GetUnit( preferredUnitNode.Attributes[@"SystemName"].Value ).Id ) );
                        }
                        catch ( KeyNotFoundException )
                        {
                            _logger.Warning( Strings.Could_not_find_unit_with_system_name__0__in_database__Skipping_unit_, preferredUnitNode.Attributes[@"SystemName"].Value );
                        }
                    }
                }

                // Example: if the default unit is unknown and the preferred units resolve to [a,
                // b], then a becomes the default unit.
                if ( newDefaultUnit == null && newPreferredUnits.Count > 0 ) // If we could not interprete the default unit, we take it from the preferred units
                    newDefaultUnit = newPreferredUnits[ 0 ];
                // With neither a default unit nor any resolved preferred unit, the quantity is
                // skipped with a warning.
                if ( newDefaultUnit != null )
                    m_set.Add( new PhysicalQuantityPreferences( newQuantity, newIsPreferred, newDefaultUnit, newPreferredUnits ) );
                else
                    _logger.Warning( Strings.Could_not_determine_default_unit_for_preferred_unit_system_name__0__Skipping_quantity__, quantityNode.Attributes[@"SystemName"].Value );
            }

            // Revert to default preferences for quantities that are not defined
            foreach ( var otherQuantity in PhysicalQuantity.AllPhysicalQuantities.Where( quantity => !m_set.Any( p => p.Quantity.Equals( quantity ) ) ) )
            {
                // Quantities the document did not define get an entry that is not preferred, shows
                // the quantity's DefaultUnit, and offers all its units. These defaults differ from
                // the indexer's, which marks the quantity preferred and uses its ReferenceUnit.
                m_set.Add( new PhysicalQuantityPreferences( otherQuantity, false, otherQuantity.DefaultUnit, otherQuantity.Units ) );
            }
        }

        void IXmlSerializable.WriteXml( XmlWriter writer )
        {
            // Writes its own root element, which ReadXml later reads back as the document element.
            writer.WriteStartElement( @"PhysicalQuantityPreferencesSet" );

            writer.WriteAttributeString( @"SystemName",SystemName );

            // A null convention writes no element, so reading the file back gives the default
            // convention rather than null.
            if ( DefaultAngleConvention != null )
            {
                writer.WriteStartElement( @"AngleConventionPreferences" );

                writer.WriteAttributeString( @"SystemName",DefaultAngleConvention.SystemName );

                writer.WriteEndElement();
            }

            if ( DefaultPlotLayoutConvention != null )
            {
                writer.WriteStartElement( @"PlotLayoutConventionPreferences" );

                writer.WriteAttributeString( @"SystemName",DefaultPlotLayoutConvention.SystemName );

                writer.WriteEndElement();
            }

            // Writes the entries in list order, with each preferred unit as a child element that
            // ReadXml resolves again by system name.
            foreach ( var preferences in m_set )
            {
                writer.WriteStartElement( @"PhysicalQuantity" );

                writer.WriteAttributeString( @"SystemName",preferences.Quantity.SystemName );
                writer.WriteAttributeString( @"IsPreferred",XmlConvert.ToString( preferences.IsPreferred ) );
                // Reads DefaultUnit.SystemName, so every entry must have a default unit when it is
                // written.
                writer.WriteAttributeString( @"DefaultUnit",preferences.DefaultUnit.SystemName );

                foreach ( var preferredUnit in preferences.PreferredUnits )
                {
                    writer.WriteStartElement( @"PreferredUnit" );

                    writer.WriteAttributeString( @"SystemName",preferredUnit.SystemName );

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion
    }
}
