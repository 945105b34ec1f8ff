/*
 * Wraps a plot layout convention identified by a Guid and resolves its definition through
 * Units.UnitManager whenever the id or system name is set, so both fields stay paired. Instances
 * come from Get, the static convention properties, the internal constructor or deserialization.
 * Equality and hashing look only at the id, and the localized name and abbreviation are fetched
 * from resources keyed by that id. Binary serialization stores the Guid, while XML stores the
 * system name and resolves it back through the manager on read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	public class PlotLayoutConvention : IEquatable<PlotLayoutConvention>, ISerializable, IXmlSerializable
	{
		private const string SERIALIZATION_NAME = "plotLayoutConventionId";
		public const string GLOBAL_RESOURCES_KEY = "plotLayoutConvention";
		public const string NAME_RESOURCE_KEY = "name";
        public const string ABBREVIATION_RESOURCE_KEY = "abbrev";

		private Guid _conventionId;
		private Units.PlotLayoutConventionDefinition _conventionDefinition;

        public virtual string SystemName
        {
            get { return _conventionDefinition.SystemName; }
            // Looks the definition up by system name, then copies its Id so the id and definition
            // always describe the same convention.
            private set
            {
                _conventionDefinition = Units.UnitManager.GetPlotLayoutConventions(value);
                _conventionId = _conventionDefinition.Id;
            }
        }
        internal Guid Id
		{
			get { return _conventionId; }
		}
		internal Units.PlotLayoutConventionDefinition Definition
		{
			get { return _conventionDefinition; }
		}

		/// <summary>
		/// Gets the localized name of the plot layout convention.
		/// </summary>
        public string Name
		{
			get
			{
                // The resource key combines the global prefix, this convention's id and the "name"
                // entry, so each convention has its own localized text.
                return LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, _conventionId, NAME_RESOURCE_KEY));
			}
		}
		/// <summary>
		/// Gets the localized abbreviation of the plot layout convention.
		/// </summary>
		public string Abbreviation
		{
			get
			{
				return LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, _conventionId, ABBREVIATION_RESOURCE_KEY));
			}
		}

		/// <summary>
		/// Each access builds a new instance, so compare results with == or Equals rather than by
		/// reference.
		/// </summary>
		public static PlotLayoutConvention ReferenceConvention
		{
			get { return new PlotLayoutConvention(Units.UnitManager.ReferencePlotLayoutConvention.Id); }
		}
		public static PlotLayoutConvention DefaultConvention
		{
			get { return new PlotLayoutConvention(Units.PlotLayoutConventionDefinition.DefaultConvention.Id); }
		}
		public static IEnumerable<PlotLayoutConvention> AllConventions
		{
			get
			{
				return Units.UnitManager.PlotLayoutConventions.Select(c => new PlotLayoutConvention(c.Id));
			}
		}

		/// <summary>
		/// Leaves both fields unset; ReadXml fills them when the object is created by XML
		/// deserialization.
		/// </summary>
		public PlotLayoutConvention() { }

		internal PlotLayoutConvention(Guid rectifierId)
		{
			SetId(rectifierId);
		}

		/// <summary>
		/// Creates a new object and assigns it the values of the specified <see cref="SerializationInfo" /> object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo" /> object containing the information required to serialize the new object.</param>
		/// <param name="context">A <see cref="StreamingContext" /> structure containing the source and destination of the serialized stream associated with the new object.</param>
		PlotLayoutConvention(SerializationInfo info, StreamingContext context)
		{
			SetId((Guid)info.GetValue(SERIALIZATION_NAME, typeof(Guid)));
		}

		/// <summary>
		/// Replaces the process-wide default that DefaultConvention returns; a null preferences set
		/// or a null default convention leaves the current default unchanged.
		/// </summary>
		public static void SetPreferences(PhysicalQuantityPreferencesSet preferences)
		{
			if (preferences != null && preferences.DefaultPlotLayoutConvention != null)
			{
				Units.PlotLayoutConventionDefinition.DefaultConvention = Units.UnitManager.GetPlotLayoutConventions(preferences.DefaultPlotLayoutConvention.Id);
			}
		}
		#region IEquatable<T> Members

		public bool Equals(PlotLayoutConvention other)
		{
			// Only ids are compared, so two instances built separately for the same convention are
			// equal.
			return other != null && _conventionId.Equals(other._conventionId);
		}

		#endregion

		#region Object override

		public override bool Equals(object obj)
		{
			PlotLayoutConvention convention = obj as PlotLayoutConvention;
			return convention != null && Equals(convention);
		}

		public override int GetHashCode()
		{
			return _conventionId.GetHashCode();
		}

		public override string ToString()
		{
			return this.Name + " (" + this.Abbreviation + ")";
		}

		#endregion

		#region Equality operator overrides

		public static bool operator ==(PlotLayoutConvention a, PlotLayoutConvention b)
		{
			// ReferenceEquals covers the case where both are null; otherwise a non-null a
			// delegates to Equals, which returns false when b is null.
			return object.ReferenceEquals(a, b) || (!object.ReferenceEquals(a, null) && a.Equals(b));
		}

		public static bool operator !=(PlotLayoutConvention a, PlotLayoutConvention b)
		{
			return !(a == b);
		}

		#endregion

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the Guid is stored; the serialization constructor reads it back and resolves
			// the definition again through SetId.
			info.AddValue(SERIALIZATION_NAME, _conventionId, typeof(Guid));
		}


		#endregion

		#region IXmlSerializable Membres

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// The wrapper element's name is remembered so the loop below can find its closing tag.
			string nodeName = reader.Name;
			reader.ReadToDescendant(SERIALIZATION_NAME);
			// The child element carries the system name in an attribute with the same name, and it
			// is resolved to a definition before its Id is applied.
			SetId(Units.UnitManager.GetPlotLayoutConventions(reader.GetAttribute(SERIALIZATION_NAME)).Id);
			do
			{
				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == nodeName)
					break;
			}
			while (reader.Read());
			// Moves past the wrapper's end element, leaving the reader on the node after this
			// object as the caller expects.
			reader.Read();
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(SERIALIZATION_NAME);
			// Writes the system name rather than the Guid, so reading it back depends on the name
			// lookup in ReadXml.
			writer.WriteAttributeString(SERIALIZATION_NAME, _conventionDefinition.SystemName);
			writer.WriteEndElement();
		}


		#endregion

		public static PlotLayoutConvention Get(string systemName)
		{
			return new PlotLayoutConvention(Units.UnitManager.GetPlotLayoutConventions(systemName).Id);
		}
		public static PlotLayoutConvention Get(Guid id)
		{
			return new PlotLayoutConvention(id);
		}
		private void SetId(Guid id)
		{
			_conventionId = id;
			// The definition is re-resolved on every id change so it never refers to a different
			// convention than _conventionId.
			_conventionDefinition = Units.UnitManager.GetPlotLayoutConventions(_conventionId);
		}
	}
}
