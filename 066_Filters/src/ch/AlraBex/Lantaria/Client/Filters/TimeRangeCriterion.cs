namespace ch.AlraBex.Lantaria.Client.Filters
{
   using System;
   using System.Xml;
   using System.Xml.Schema;
   using System.Xml.Serialization;

   using ch.AlraBex.Lantaria.Common.Configuration.Filters;


   /// <summary>
   /// Implements a time range criterion.
   /// </summary>
   [Serializable]
   public class TimeRangeCriterion :
      IXmlSerializable,
      ICloneable<TimeRangeCriterion>,
      ICloneable,
      IEquatable<TimeRangeCriterion>
   {
      #region Constants...

      /// <summary>
      /// Specifies the name of the 'Enabled' XML attribute.
      /// </summary>
      private const string XML_ENABLED = "Enabled";

      /// <summary>
      /// Specifies the name of the 'TimeRangeSelectionMode' XML attribute.
      /// </summary>
      private const string XML_TIME_RANGE_SELECTION_MODE = "TimeRangeSelectionMode";

      /// <summary>
      /// Specifies the name of the 'HistoricalTimeRangeCriterion' XML element.
      /// </summary>
      private const string XML_HISTORICAL_TIME_CRITERION = "HistoricalTimeRangeCriterion";

      /// <summary>
      /// Specifies the name of the 'LiveTimeRangeCriterion' XML element.
      /// </summary>
      private const string XML_LIVE_TIME_CRITERION = "LiveTimeRangeCriterion";

      #endregion


      #region Public properties...

      /// <summary>
      /// Gets or sets the enabled.
      /// </summary>
      public bool Enabled { get; set; }

      /// <summary>
      /// Gets or sets the time range selection mode.
      /// </summary>
      public TimeRangeSelectionMode TimeRangeSelectionMode { get; set; }

      /// <summary>
      /// Gets the live time range criterion.
      /// </summary>
      public LiveTimeRangeCriterion LiveTimeRangeCriterion { get; private set; }

      /// <summary>
      /// Gets the historical time range criterion.
      /// </summary>
      public HistoricalTimeRangeCriterion HistoricalTimeRangeCriterion { get; private set; }

      /// <summary>
      /// Gets the displayed text.
      /// </summary>
      [XmlIgnore]
      public string DisplayedText
      {
         get
         {
            // Historical shows the historical text; both live modes show the live text, so
            // LiveandHistorical never shows the historical range here. Any other enum value yields
            // null.
            switch (this.TimeRangeSelectionMode)
            {
               case TimeRangeSelectionMode.Historical:
                  return this.HistoricalTimeRangeCriterion.DisplayedText;
               case TimeRangeSelectionMode.Live:
               case TimeRangeSelectionMode.LiveandHistorical:
                  return this.LiveTimeRangeCriterion.DisplayedText;
            }

            return null;
         }
      }

      #endregion

      #region ctors...

      /// <summary>
      /// Initializes a time range criterion.
      /// </summary>
      public TimeRangeCriterion()
      {
         // New criteria start in the combined mode, which both contributes historical constraints
         // and shows the live text.
         this.TimeRangeSelectionMode = TimeRangeSelectionMode.LiveandHistorical;

         // Both sub-criteria always exist, so DisplayedText, Clone and WriteXml can dereference
         // them without null checks.
         this.LiveTimeRangeCriterion = new LiveTimeRangeCriterion();
         this.HistoricalTimeRangeCriterion = new HistoricalTimeRangeCriterion();
      }

      #endregion


      #region Public methods...

      /// <summary>
      /// Extracts the constraints of this instance.
      /// </summary>
      /// <returns>The list of filter constraints.</returns>
      public System.Collections.Generic.IEnumerable<IFilterConstraint> ExtractConstraints()
      {
         // Only modes that include a historical part produce constraints; Live alone returns null
         // rather than an empty sequence, so callers must check for null.
         if (this.TimeRangeSelectionMode == TimeRangeSelectionMode.Historical ||
            this.TimeRangeSelectionMode == TimeRangeSelectionMode.LiveandHistorical)
         {
            return this.HistoricalTimeRangeCriterion.ExtractConstraints();
         }

         //No constraints for live mode in a historical filter
         return null;
      }

      #endregion


      #region IEquatable implementation...

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="obj">Other object to check.</param>
      /// <returns>True if are equal; Otherwise, false.</returns>
      public override bool Equals(object obj)
      {
         if (obj == null)
         {
            return false;
         }

         // Reference equality is checked before the typed comparison to skip the field-by-field
         // work for the same instance.
         if (object.ReferenceEquals(this, obj))
         {
            return true;
         }

         // A non-null object of another type becomes null here and so compares unequal.
         return Equals(obj as TimeRangeCriterion);
      }

      /// <summary>
      /// Determines whether the specified TimeRangeCriterion is equal to the current object.
      /// </summary>
      /// <param name="other">Other object to check.</param>
      /// <returns>True if are equal; Otherwise, false.</returns>
      public bool Equals(TimeRangeCriterion other)
      {
         if (other == null)
         {
            return false;
         }

         if (this == other)
         {
            return true;
         }

         // Sub-criteria are compared through object.Equals, so their own Equals overrides decide
         // equality and two null references count as equal.
         return
            this.Enabled == other.Enabled &&
            this.TimeRangeSelectionMode == other.TimeRangeSelectionMode &&
            object.Equals(this.LiveTimeRangeCriterion, other.LiveTimeRangeCriterion) &&
            object.Equals(this.HistoricalTimeRangeCriterion, other.HistoricalTimeRangeCriterion);
      }

      /// <summary>
      /// Serves as a hash function for a particular type.
      /// </summary>
      /// <returns>A hash code for the current object.</returns>
      public override int GetHashCode()
      {
         // A constant hash keeps equal instances hashing alike even though every field is mutable;
         // hashed collections then fall back to Equals for every lookup.
         return 0;
      }

      #endregion


      #region IXmlSerializable implementation...

      /// <summary>
      /// Gets the schema.
      /// </summary>
      /// <returns>Null value.</returns>
      XmlSchema IXmlSerializable.GetSchema()
      {
         return null;
      }

      /// <summary>
      /// Reads the xml data.
      /// </summary>
      /// <param name="reader">The xml reader.</param>
      void IXmlSerializable.ReadXml(XmlReader reader)
      {
         // Attributes are read while positioned on the wrapper element, before any child is
         // consumed.
         reader.MoveToContent();

         this.Enabled = reader.GetAttribute<bool>(XML_ENABLED);
         this.TimeRangeSelectionMode = reader.GetAttribute<TimeRangeSelectionMode>(XML_TIME_RANGE_SELECTION_MODE);

         // Child elements are read in any order; the first element with another name ends reading,
         // including the closing tag of the wrapper.
         while (reader.Read())
         {
            var xmlElementName = reader.Name;

            switch (xmlElementName)
            {
               case XML_HISTORICAL_TIME_CRITERION:
                  // A subtree reader keeps each sub-criterion from reading past its own element.
                  using (var subtreeReader = reader.ReadSubtree())
                  {
                     ((IXmlSerializable)HistoricalTimeRangeCriterion).ReadXml(subtreeReader);
                  }
                  break;

               case XML_LIVE_TIME_CRITERION:
                  using (var subtreeReader = reader.ReadSubtree())
                  {
                     ((IXmlSerializable)LiveTimeRangeCriterion).ReadXml(subtreeReader);
                  }
                  break;

               default:
                  return;
            }
         }
      }

      /// <summary>
      /// Writes the xml data.
      /// </summary>
      /// <param name="writer">The xml writer.</param>
      void IXmlSerializable.WriteXml(XmlWriter writer)
      {
         // Attributes must be written before the child elements, because XmlWriter does not accept
         // attributes once element content has started.
         writer.WriteAttributeString<bool>(XML_ENABLED, this.Enabled);
         writer.WriteAttributeString<TimeRangeSelectionMode>(XML_TIME_RANGE_SELECTION_MODE, this.TimeRangeSelectionMode);

         writer.WriteStartElement(XML_HISTORICAL_TIME_CRITERION);
         ((IXmlSerializable)this.HistoricalTimeRangeCriterion).WriteXml(writer);
         writer.WriteEndElement();

         writer.WriteStartElement(XML_LIVE_TIME_CRITERION);
         ((IXmlSerializable)this.LiveTimeRangeCriterion).WriteXml(writer);
         writer.WriteEndElement();
      }

      #endregion

      #region ICloneable & co...

      /// <summary>
      /// Clones this instance.
      /// </summary>
      /// <returns>A cloned instance of the object.</returns>
      public TimeRangeCriterion Clone()
      {
         // Sub-criteria are cloned rather than shared, so editing the clone leaves this instance
         // unchanged.
         return new TimeRangeCriterion()
         {
            Enabled = this.Enabled,
            HistoricalTimeRangeCriterion = this.HistoricalTimeRangeCriterion.Clone(),
            LiveTimeRangeCriterion = this.LiveTimeRangeCriterion.Clone(),
            TimeRangeSelectionMode = this.TimeRangeSelectionMode
         };
      }

      object ICloneable.Clone()
      {
         return Clone();
      }

      #endregion
   }
}
