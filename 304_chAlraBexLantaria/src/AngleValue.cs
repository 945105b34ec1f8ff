using System;
using System.Globalization;
using System.Text.RegularExpressions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
	/// <summary>
	/// The value of an angle with a specific representation.
	/// </summary>
	[ProtoContract(AsReferenceDefault = true)]
	public class AngleValue : PhysicalValue, IEquatable<AngleValue>, IComparable<AngleValue>, ICloneable
	{
		#region Fields

		private const string XMLELEMENT_BASE = "Base";
		private const string XMLELEMENT_ANGLEVALUE = "AngleValue";
		private const string XMLELEMENT_ANGLECONVENTION = "AngleConvention";

        /// <summary>
        /// Matches the shape produced by ToSerializedString: an optional minus, digits with an
        /// optional fraction, an optional space, a unit name in brackets, then an optional space
        /// and convention name. Only letters are allowed in names, there is no leading plus, an
        /// optional exponent is allowed, and the whole string must match.
        /// </summary>
        private const string PARSE_REGEX =
            "^(?<number>(-)?[0-9]+(\\.[0-9]+)?([eE][-+]?[0-9]+)?)[ ]?\\[(?<unit>[A-Za-z]+)\\][ ]?(?<convention>[A-Za-z]+)?$";

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the value, standardized to the convention.
		/// </summary>
		public override float Value
		{
			get => base.Value;
			// Every assignment is brought into the convention's range. Until both Convention and
			// Unit are set, the value is stored as given.
			set => base.Value = Standardize(value);
		}

		/// <summary>
		/// Gets or sets the unit.
		/// </summary>
		/// <value>The unit.</value>
		public override Unit Unit
		{
			get => base.Unit;
			set
			{
				// Null and units outside the angle group both raise ArgumentException, not
				// ArgumentNullException.
				if (value != null && value.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Angle))
				{
					// The unit is stored before re-standardizing, because Standardize reads Unit.
					base.Unit = value;
					// Re-standardize the value with the new unit
					Value = Value;
				}
				else
				{
					throw new ArgumentException(@"Unit cannot be null and must be an UnitsGroups.Angle unit");
				}
			}
		}

		/// <summary>
		/// Gets or sets the convention.
		/// </summary>
		/// <value>The convention.</value>
		[ProtoMember(1)]
		public AngleConvention Convention
		{
			get => GetValue<AngleConvention>("Convention");
			set
			{
				// Stored in the base class's named-value store under "Convention", which the
				// getter reads back.
				SetValue(value, "Convention");

				// Re-standardize the value
				Value = Value;
			}
		}

		/// <summary>
		/// Get-only, so it can be assigned only in constructors.
		/// </summary>
		public override bool MustBeTracked { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleValue"/> class.
		/// </summary>
		public AngleValue()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AngleValue"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="unit">The unit.</param>
		/// <param name="convention">The convention.</param>
		/// <param name="mustBeTracked">Whether the value must be tracked.</param>
		public AngleValue(float value, Unit unit, AngleConvention convention, bool mustBeTracked = true)
		{
			// Tracking is off while Convention, Unit and Value are assigned, and the requested
			// setting is applied only after they are all in place.
			MustBeTracked = false;
			// Convention and Unit are set before Value so that the final Value assignment is
			// standardized against both.
			Convention = convention;

			this.Unit = unit;
			Value = value;

			MustBeTracked = mustBeTracked;
		}

		#endregion

		#region Methods

		public override float ConvertValueTo(Unit unit, bool isAbsolute)
		{
			// The base conversion changes only the unit, and the result is then brought back into
			// this convention's range for the new unit.
			return Convention.StandardizeValue(unit, base.ConvertValueTo(unit, isAbsolute));
		}

		/// <summary>
		/// Converts the angle to another unit.
		/// </summary>
		/// <param name="unit">The unit the angle is expressed to.</param>
		/// <returns>An angle in the specified unit.</returns>
		public AngleValue ConvertTo(Unit unit)
		{
			if (unit == null)
			{
				throw new ArgumentNullException(nameof(unit));
			}

			return new AngleValue(ConvertValueTo(unit, true), unit, Convention, true);
		}

		/// <summary>
		/// Converts the angle another convention.
		/// </summary>
		/// <param name="convention">The convention the angle is expressed to.</param>
		/// <returns>A angle in the specified convention.</returns>
		public AngleValue ConvertTo(AngleConvention convention)
		{
			if (convention == null)
			{
				throw new ArgumentNullException(nameof(convention));
			}

			// Goes through the reference convention in the same unit: out of this convention
			// first, then into the target one.
			return new AngleValue(
				convention.ConvertFromReference(Unit, Convention.ConvertToReference(Unit, Value)), Unit,
				convention);
		}

		/// <summary>
		/// Creates a serialized string representing this angle value.
		/// This string can be parsed to a angle later.
		/// </summary>
		public override string ToSerializedString()
		{
			// Invariant culture keeps the decimal separator a '.', which is what PARSE_REGEX and
			// Parse expect.
			return $"{Value.ToString(CultureInfo.InvariantCulture)} [{Unit.SystemName}] {Convention.SystemName}";
		}

		/// <summary>
		/// Converts the angle to a string representation showing unit and convention.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return ToString(true, true);
		}

		/// <summary>
		/// Converts the angle to a string representation using the global angle, unit and formatting convention.
		/// </summary>
		/// <param name="showUnit">if set to <c>true</c> [show unit].</param>
		/// <returns>A String.</returns>
		public string ToString(bool showUnit)
		{
			return (Convention.ToString(this, showUnit, false));
		}

		/// <summary>
		/// Converts the angle to a string representation using its convention.
		/// </summary>
		/// <param name="showUnit">if set to <c>true</c> [show unit].</param>
		/// <param name="showConvention">if set to <c>true</c> [show convention].</param>
		/// <returns></returns>
		public string ToString(bool showUnit, bool showConvention)
		{
			return (Convention.ToString(this, showUnit, showConvention));
		}

		/// <summary>
		/// Converts the angle to a string representation using the global angle representation convention.
		/// </summary>
		/// <param name="showUnit">if set to <c>true</c> [show unit].</param>
		/// <param name="floatPattern">The pattern.</param>
		/// <returns></returns>
		public string ToString(bool showUnit, string floatPattern)
		{
			return (ToString(showUnit, false, floatPattern));
		}

		/// <summary>
		/// Converts the angle to a string representation using the global angle representation convention.
		/// </summary>
		/// <param name="showUnit">if set to <c>true</c> [show unit].</param>
		/// <param name="showConvention">if set to <c>true</c> [show convention].</param>
		/// <param name="floatPattern">The pattern.</param>
		/// <returns></returns>
		public string ToString(bool showUnit, bool showConvention, string floatPattern)
		{
			return (Convention.ToString(this, showUnit, showConvention, floatPattern));
		}

		/// <summary>
		/// Returns a new, deep cloned instance of this object.
		/// </summary>
		/// <returns>A new, deep cloned instance.</returns>
		public virtual AngleValue Clone()
		{
			// Unit and Convention are shared with the clone, not copied. The clone is
			// re-standardized and tracked by default.
			return new AngleValue((float) Value, Unit, Convention);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Determines whether the specified <see cref="AngleValue"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="AngleValue"/> to compare to this instance.</param>
		/// <returns>True if the specified <see cref="AngleValue"/> is equal to this instance, otherwise false.</returns>
		public virtual bool Equals(AngleValue other)
		{
			// The static Equals tolerates a null Convention on either side.
			return base.Equals(other) && Equals(Convention, other.Convention);
		}

		/// <summary>
		/// Equalses the specified value.
		/// </summary>
		/// <param name="other">The value.</param>
		/// <returns>A <see cref="bool"/></returns>
		public override bool Equals(PhysicalValue other)
		{
			return Equals(other as AngleValue);
		}

		/// <summary>
		/// Determines whether two Object instances are equal.
		/// </summary>
		/// <param name="obj">The Object to compare to the current Object.</param>
		/// <returns>
		/// true, if the specified Object is equal to the current Object; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as AngleValue);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current Object.
		/// </returns>
		public override int GetHashCode()
		{
			// Requires Convention to be set; a null convention throws here.
			return base.GetHashCode() ^ Convention.GetHashCode();
		}

		/// <summary>
		/// Compares the current object with another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This object is less than the <paramref name="other"/> parameter.Zero This object is equal to <paramref name="other"/>. Greater than zero This object is greater than <paramref name="other"/>.
		/// </returns>
		public virtual int CompareTo(AngleValue other)
		{
			// A null argument sorts before this instance, and so does a non-angle passed through
			// the other CompareTo overloads.
			if (other == null)
			{
				return 1;
			}

			// Both sides are brought to the reference unit and reference convention, so angles in
			// different units or conventions compare on the same scale.
			return (ConvertPhysicalValueToReference(true).Value).CompareTo(other.ConvertPhysicalValueToReference(true)
																				  .Value);
		}

		/// <summary>
		/// Compares the current object with another object of the same type.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>
		/// A 32-bit signed integer that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This object is less than the <paramref name="value"/> parameter.Zero This object is equal to <paramref name="value"/>. Greater than zero This object is greater than <paramref name="value"/>.
		/// </returns>
		public override int CompareTo(PhysicalValue value)
		{
			return (CompareTo(value as AngleValue));
		}

		/// <summary>
		/// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
		/// </summary>
		/// <param name="obj">An object to compare with this instance.</param>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance precedes <paramref name="obj"/> in the sort order. Zero This instance occurs in the same position in the sort order as <paramref name="obj"/>. Greater than zero This instance follows <paramref name="obj"/> in the sort order. 
		/// </returns>
		public override int CompareTo(object obj)
		{
			return CompareTo(obj as AngleValue);
		}

		/// <summary>
		/// When overridden, writes the contents of the object in the form of XML.
		/// </summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement(XMLELEMENT_ANGLEVALUE);
			// The convention element is written before the Base element.
			writer.WriteStartElement(XMLELEMENT_ANGLECONVENTION);
			Convention.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteStartElement(XMLELEMENT_BASE);

			base.WriteXml(writer);

			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the XML.
		/// </summary>
		/// <param name="reader">The reader.</param>
		public override void ReadXml(System.Xml.XmlReader reader)
        {
	        var depth = reader.NodeType == System.Xml.XmlNodeType.Element ? reader.Depth : -1;
	        do
	        {
		        if (reader.NodeType == System.Xml.XmlNodeType.Element)
		        {
			        switch (reader.LocalName)
			        {
				        case XMLELEMENT_ANGLECONVENTION:
				        {
					        // The subtree reader keeps the convention reader inside this element.
					        // Disposing it leaves the outer reader at that element's end, and the
					        // loop condition then reads past it.
					        using (var convSubnReader = reader.ReadSubtree())
					        {
						        var conv = new AngleConvention();
						        conv.ReadXml(convSubnReader);
						        Convention = conv;
					        }

					        // Continue to just stop to the next subtree
					        continue;
				        }

				        case XMLELEMENT_BASE:
				        {
					        using (var baseSubnReader = reader.ReadSubtree())
					        {
						        // go past the Base xml node so that the base value reader starts at PhysicalValue
						        baseSubnReader.Read();
						        // go past any whitespace before starting to read value attributes
						        baseSubnReader.Read();

						        base.ReadXml(baseSubnReader);
					        }
					        // Only leaves the switch; the loop stops at the end of the enclosing
					        // element.
					        break;
				        }
			        }
		        }
	        } while (reader.Read() && reader.Depth > depth);

	        if (reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Depth == depth)
	        {
		        reader.Read();
	        }
        }

        /// <summary>
        /// Parses a string and returns a new angle value.
        /// </summary>
        /// <param name="value">The angle value.</param>
        /// <returns>A new angle value.</returns>
        public static AngleValue Parse(string value)
        {
	        // Input that does not match throws FormatException, and a null string throws
	        // ArgumentNullException from Regex.Match.
	        var match = Regex.Match(value, PARSE_REGEX);

	        if (!match.Success)
	        {
		        throw new FormatException();
	        }

	        // Invariant number format matches the '.' the pattern allows.
	        var isigned = float.Parse(match.Groups["number"].Value, CultureInfo.InvariantCulture.NumberFormat);
	        var unit = Unit.Get(match.Groups["unit"].Value);

	        // Get the requested convention if it was deserialized.
	        var convention = AngleConvention.ReferenceConvention;
	        // Without a convention name, the value is taken in the reference convention.
	        if (match.Groups["convention"].Success)
	        {
		        convention = AngleConvention.Get(match.Groups["convention"].Value);
	        }

	        // The constructor standardizes again, so a parsed value outside the convention's range
	        // is brought into it.
	        return new AngleValue(isigned, unit, convention);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Converts the physical value to the reference unit and reference angle convention.
        /// </summary>
        /// <param name="isAbsolute"><c>true</c> if the value is an absolute value; otherwise, use <c>false</c>.</param>
        /// <returns>A physical value representing the value in the optimal reference.</returns>
        protected override PhysicalValue ConvertPhysicalValueToReference(bool isAbsolute)
        {
            var temp = base.ConvertPhysicalValueToReference(isAbsolute);

            // The base converts only the unit, and the convention is converted here in that
            // reference unit. The new instance is standardized again under the reference
            // convention.
            return new AngleValue(Convention.ConvertToReference(temp.Unit, temp.Value), temp.Unit, AngleConvention.ReferenceConvention, true);
        }

        #endregion

        #region Private methods
        private float Standardize(float value)
        {
            // Both must be present, because standardization depends on the unit as well as the
            // convention; during construction or deserialization one may still be missing.
            return Convention != null && Unit != null ? Convention.StandardizeValue(Unit, value) : value;
        }
		#endregion
    }
}
