using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Defines a convention for how a angle measure should be represented and interpreted.
    /// </summary>
    [Serializable]
    public class AngleConvention : IEquatable<AngleConvention>, ISerializable, IXmlSerializable
    {
        #region Fields

        /// <summary>
        /// Holds all of the convention's behaviour and is looked up from UnitManager by Id. An
        /// instance made with the parameterless constructor has none until SetId or ReadXml runs,
        /// so members that read it fail before then.
        /// </summary>
        private AngleConventionDefinition _conventionDefinition;

        /// <summary>
        /// Binary serialization stores only the Guid under this key, and deserialization looks the
        /// definition up again from it.
        /// </summary>
        private const string SERIALIZATION_NAME = "convId";

        #endregion

        #region Properties

        /// <summary>
        /// Gets the identifier of the angle convention.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the system name (unique identifier) of the angle representation.
        /// </summary>
        /// <value>The system name.</value>
        public virtual string SystemName
        {
            get => _conventionDefinition.SystemName;
            // Replaces the definition first and then copies its Id, so Id and definition always
            // come from the same lookup.
            private set
            {
                _conventionDefinition = UnitManager.GetAngleConventions(value);
                Id = _conventionDefinition.Id;
            }
        }

        internal AngleConventionDefinition Definition => _conventionDefinition;

        /// <summary>
        /// The key used to define the global resources
        /// </summary>
        public const string GLOBAL_RESOURCES_KEY = "angleconv";

        /// <summary>
        /// The key used to get the localized name of the angle conventions
        /// </summary>
        public const string NAME_RESOURCE_KEY = "name";

        /// <summary>
        /// The key used to get the localized abbreviation of the angle conventions
        /// </summary>
        public const string ABBREVIATION_RESOURCE_KEY = "abbrev";

        /// <summary>
        /// Gets the localized name of the angle convention.
        /// </summary>
        /// <value>The name.</value>
        public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, Id,
	        NAME_RESOURCE_KEY));

        /// <summary>
        /// Gets the localized abbreviation of the angle convention.
        /// </summary>
        /// <value>The abbreviation.</value>
        public string Abbreviation => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, Id,
	        ABBREVIATION_RESOURCE_KEY));

        /// <summary>
        /// Gets the maximum possible value in the reference convention associated with this convention.
        /// </summary>
        /// <value>The maximum value.</value>
        public AngleValue MaximumValue => _conventionDefinition.MaximumValue;

        /// <summary>
        /// Gets the minimum possible value in the reference convention associated with this convention.
        /// </summary>
        /// <value>The minimum value.</value>
        public AngleValue MinimumValue => _conventionDefinition.MinimumValue;

        /// <summary>
        /// Gets a value indicating whether the number (plus and minus) sign is placed at the end.
        /// </summary>
        /// <value><c>true</c> if the number sign is placed at the end; otherwise, <c>false</c>.</value>
        public bool IsNumberSignAtEnd => _conventionDefinition.PutSignAtEnd;

        /// <summary>
        /// Gets a value indicating whether the rotation sense is inverted.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the rotation sense is inverted; otherwise, <c>false</c>.
        /// </value>
        public bool IsRotationSensInverted => _conventionDefinition.IsRotationSensInverted;

        /// <summary>
        /// Gets a value indicating whether this representation is a standard world representation.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this representation is a standard; otherwise, <c>false</c>.
        /// </value>
        public bool IsStandardConvention => _conventionDefinition.IsStandardConvention;

        /// <summary>
        /// Gets a value indicating whether the displayer should always show the sign of the number (plus and minus).
        /// </summary>
        /// <value><c>true</c> if the displayer should show always show sign of the number; otherwise, <c>false</c>.</value>
        public bool ShowAlwaysSign => _conventionDefinition.ShowAlwaysSign;

        /// <summary>
        /// Gets the character representing the positive sign.
        /// </summary>
        /// <value>The positive sign.</value>
        public char NumberPositiveSign => _conventionDefinition.PositiveChar;

        /// <summary>
        /// Gets the character representing the negative sign.
        /// </summary>
        /// <value>The negative sign.</value>
        public char NumberNegativeSign => _conventionDefinition.NegativeChar;

        #endregion

        #region Static Properties

        /// <summary>
        /// Gets the reference angle convention.
        /// </summary>
        /// <value>The reference convention.</value>
        public static AngleConvention ReferenceConvention => (new AngleConvention(UnitManager.ReferenceAngleConvention.Id));

        /// <summary>
        /// Property for the default <see cref="AngleConvention"/>.
        /// </summary>
        public static AngleConvention DefaultConvention
        {
            // A new instance is built on every read, so it follows whatever SetPreferences last
            // stored in AngleConventionDefinition.DefaultConvention.
            get => (new AngleConvention(AngleConventionDefinition.DefaultConvention.Id));
        }

        /// <summary>
        /// Gets the collection containing all possible angle conventions.
        /// </summary>
        /// <value>The all conventions.</value>
        public static System.Collections.Generic.IEnumerable<AngleConvention> AllConventions => UnitManager.AngleConventions.Select(c => new AngleConvention(c.Id));

        /// <summary>
        /// Gets an enumeration containing all standard angle conventions.
        /// </summary>
        /// <value>The standard conventions.</value>
        public static System.Collections.Generic.IEnumerable<AngleConvention> StandardConventions => UnitManager.AngleConventions.Where(d => d.IsStandardConvention).
									Select(c => new AngleConvention(c.Id));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AngleConvention"/> class.
        /// </summary>
        public AngleConvention()
        {
        }

        /// <summary>
        /// Resolves the definition at construction through SetId, so the instance can be used at
        /// once.
        /// </summary>
        internal AngleConvention(Guid rectifierId)
        {
	        SetId(rectifierId);
        }

        /// <summary>
        /// Counterpart of GetObjectData. It reads back the Guid stored under SERIALIZATION_NAME and
        /// resolves the definition through the same path as the internal constructor.
        /// </summary>
        AngleConvention(SerializationInfo info, StreamingContext context)
	        :this((Guid)info.GetValue(SERIALIZATION_NAME, typeof(Guid)))
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts the angle to the reference representation.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public float ConvertToReference(Unit unit, float value)
        {
	        // Checked here so that a null unit surfaces as ArgumentNullException before the
	        // definition is reached.
	        if (unit == null)
	        {
		        throw new ArgumentNullException(nameof(unit));
	        }

	        return _conventionDefinition.ConvertToReference(unit, value);
        }

        /// <summary>
        /// Converts the angle from the reference convention to this representation.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public float ConvertFromReference(Unit unit, float value)
        {
	        if (unit == null)
	        {
		        throw new ArgumentNullException(nameof(unit));
	        }

	        return _conventionDefinition.ConvertFromReference(unit, value);
        }

        /// <summary>
        /// Convert the angle from the reference to this convention using the specified unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="values">The physical values.</param>
        /// <returns></returns>
        public float[] ConvertFromReference(Unit unit, float[] values)
        {
	        if (unit == null)
	        {
		        throw new ArgumentNullException(nameof(unit));
	        }

	        return _conventionDefinition.ConvertFromReference(unit, values);
        }

        /// <summary>
        /// Converts the angle in the reference convention to a string representation for this convention.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="value">The value.</param>
        /// <param name="showUnit">if set to <c>true</c> [show unit].</param>
        /// <param name="showConvention">if set to <c>true</c> [show convention].</param>
        /// <param name="floatPattern">The pattern.</param>
        /// <remarks>Standardization is executed before.</remarks>
        /// <returns>A string.</returns>
        public string ToString(Unit unit, float value, bool showUnit, bool showConvention, string floatPattern)
        {
	        // The abbreviation is a resource lookup, so it is fetched only when the convention is
	        // to be shown; otherwise an empty string is passed.
	        return (_conventionDefinition.Format(unit, value, showUnit, showConvention, floatPattern, showConvention ? Abbreviation : String.Empty));
        }

        /// <summary>
        /// Converts the angle to a string representation for this convention.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="showUnit">if set to <c>true</c> [show unit].</param>
        /// <param name="showConvention">if set to <c>true</c> [show convention].</param>
        /// <param name="floatPattern">The pattern.</param>
        /// <returns>A string.</returns>
        /// <remarks>Standardization is executed before.</remarks>
        public string ToString(PhysicalValue value, bool showUnit, bool showConvention, string floatPattern)
        {
	        return (ToString(value.Unit, value.Value, showUnit, showConvention, floatPattern));
        }

        /// <summary>
        /// Gets the positive pattern.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="showUnit"><c>true</c> to show unit; <c>false</c> to not show.</param>
        /// <param name="showConvention"><c>true</c> to show convention; <c>false</c> to not show.</param>
        /// <returns></returns>
        public string GetPositivePattern(Unit unit, bool showUnit, bool showConvention)
        {
	        // Same rule as the formatting overloads: the abbreviation goes into the pattern only
	        // when showConvention is true.
	        return (_conventionDefinition.GetPositivePattern(unit, showUnit,showConvention ? Abbreviation : String.Empty));
        }

        /// <summary>
        /// Gets the negative pattern.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="showUnit"><c>true</c> to show unit; <c>false</c> to not show.</param>
        /// <param name="showConvention"><c>true</c> to show convention; <c>false</c> to not show.</param>
        /// <returns></returns>
        public string GetNegativePattern(Unit unit, bool showUnit, bool showConvention)
        {
	        return (_conventionDefinition.GetNegativePattern(unit, showUnit, showConvention ? Abbreviation : String.Empty));
        }

        /// <summary>
        /// Converts the angle to a string representation for this convention.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="showUnit">if set to <c>true</c> [show unit].</param>
        /// <param name="showConvention">if set to <c>true</c> [show convention].</param>
        /// <returns>A string.</returns>
        /// <remarks>Standardization is executed before.</remarks>
        public string ToString(PhysicalValue value, bool showUnit, bool showConvention)
        {
	        // Passing null as the float pattern leaves the number format to the definition.
	        return (_conventionDefinition.Format(value.Unit, value.Value, showUnit, showConvention, null, showConvention ? Abbreviation : String.Empty));
        }

        /// <summary>
        /// Parses the string to a float according to this convention.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result.</param>
        /// <returns><c>true</c> if the parsing succeeds; otherwise, <c>false</c>.</returns>
        public bool TryParse(string value, out float result)
        {
	        return _conventionDefinition.TryParse(value, out result);
        }

        /// <summary>
        /// Standardizes a value to this convention.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="value">The value.</param>
        /// <returns>A float.</returns>
        public float StandardizeValue(Unit unit, float value)
        {
	        if (unit == null)
	        {
		        throw new ArgumentNullException(nameof(unit));
	        }

	        return _conventionDefinition.StandardizeValue(unit, value);
        }

        /// <summary>
        /// Sets the preferences.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        public static void SetPreferences(PhysicalQuantityPreferencesSet preferences)
        {
	        // A null set, or a set without a default convention, leaves the current global default
	        // untouched rather than clearing it.
	        if (preferences == null ||
		    preferences.DefaultAngleConvention == null)
	        {
		        return;
	        }

	        // This is process-wide state, so every later DefaultConvention read returns this
	        // convention. It is resolved by Id so that the stored value is the UnitManager
	        // definition itself.
	        AngleConventionDefinition.DefaultConvention =
		        UnitManager.GetAngleConventions(preferences.DefaultAngleConvention.Id);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(AngleConvention other)
        {
            // Equality is by Id only. Separately created instances for the same convention are
            // equal, which matters because every factory member returns a new instance.
            return other != null && Id.Equals(other.Id);
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is AngleConvention convention && Equals(convention);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// A string that represents the angle convention.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
	        return $"{Name} ({Abbreviation})";
        }

        /// <summary>
        /// ReferenceEquals covers two nulls, and the "a is not null" guard keeps a null left
        /// operand from calling Equals.
        /// </summary>
        public static bool operator ==(AngleConvention a, AngleConvention b)
        {
            return ReferenceEquals(a, b) || a is not null && a.Equals(b);
        }

        public static bool operator !=(AngleConvention a, AngleConvention b)
        {
            return (!(a == b));
        }

        #endregion

        #region ISerializable methods

        /// <summary>
        /// Only the Id is written, because names, signs and limits are all derived from the
        /// definition after deserialization.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
	        info.AddValue(SERIALIZATION_NAME, Id, typeof(Guid));
        }

		#endregion

		#region IXmlSerializable methods

		XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the xml.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
	        // Remembers the element the reader starts on, so the loop below can stop at its
	        // matching end tag.
	        var firstChildName = reader.Name;
	        reader.ReadToDescendant("Convention");
	        // The convention is identified by its system name in the "Id" attribute, not by the
	        // Guid. The name is resolved back to an Id so that SetId keeps Id and definition
	        // consistent.
	        SetId(UnitManager.GetAngleConventions(reader.GetAttribute("Id")).Id);

	        // Get to the next element at this depth.
	        do
	        {
		        // Consumes any remaining content of the starting element up to its own end tag.
		        if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Name == firstChildName)
		        {
			        break;
		        }
	        }
	        while (reader.Read());

	        // One more Read moves past that end tag, so the caller continues with the following
	        // node.
	        reader.Read();
        }

        /// <summary>
        /// Writes the xml.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
	        writer.WriteStartElement("Convention");
	        // Writes the system name rather than the Guid, matching ReadXml, which resolves the
	        // name through UnitManager.
	        writer.WriteAttributeString("Id", _conventionDefinition.SystemName);
	        writer.WriteEndElement();
        }

		#endregion

		#region Public Methods

		/// <summary>
		/// Get the angle convention from the system name.
		/// </summary>
		/// <param name="systemName">The system name.</param>
		/// <returns>A <see cref="AngleConvention"/>.</returns>
		public static AngleConvention Get(string systemName)
		{
			// The name is resolved to an Id, and the constructor then looks the definition up
			// again by that Id.
			return (new AngleConvention(UnitManager.GetAngleConventions(systemName).Id));
		}

		/// <summary>
		/// Get the angle convention from the id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>An instance of <see cref="AngleConvention"/>.</returns>
		public static AngleConvention Get(Guid id)
		{
			return new AngleConvention(id);
		}

		#endregion

		#region Private Methods

		private void SetId(Guid id)
		{
			Id = id;
			// Id and definition are always assigned together here, so the two cannot refer to
			// different conventions.
			_conventionDefinition = UnitManager.GetAngleConventions(Id);
		}

		#endregion
	}
}
