namespace ch.AlraBex.Lantaria.Client.Series
{
    #region Imports

    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// Identifies series data belonging to a machine.
    /// </summary>
    public class MachineSeriesDataIdentifier : ISeriesDataIdentifier, IXmlSerializable, IEquatable<ISeriesDataIdentifier>
    {
        /// <summary>
        /// The XML attribute for the machine identifier.
        /// </summary>
        private const string XMLATTRIBUTE_MACHINE = @"MachineUnitId";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineSeriesDataIdentifier"/> class.
        /// </summary>
        /// <param name="id">
        /// The machine identifier.
        /// </param>
        public MachineSeriesDataIdentifier(Guid id)
        {
            this._id = id;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineSeriesDataIdentifier"/> class.
        /// </summary>
        public MachineSeriesDataIdentifier()
        {
        }

        #endregion

        #region Fields
        /// <summary>
        /// Guid.Empty until set by the constructor or by ReadXml. The parameterless constructor
        /// exists so that XML deserialization can create the instance first.
        /// </summary>
        private Guid _id;
        #endregion
        #region Properties

        #region ISeriesDataIdentifier

        /// <inheritdoc/>
        public SeriesDataIdentifierType Type
        {
            get
            {
                return SeriesDataIdentifierType.MachineSeriesDataIdentifier;
            }
        }

        /// <inheritdoc/>
        public SeriesDataFilterDescriptors FiltersDescriptors
        {
            get
            {
                // A new empty instance is made on each call, so Equals and GetHashCode depend on
                // the value equality and hashing of SeriesDataFilterDescriptors rather than on
                // reference identity.
                return new SeriesDataFilterDescriptors(new ISeriesDataFilterDescriptor[0], true);
            }
        }

        #endregion

        #region Specifics

        /// <summary>
        /// Gets the machine identifier.
        /// </summary>
        public Guid Id
        {
            get
            {
                return this._id;
            }
        }

        #endregion

        #endregion

        #region IXmlSerializable

        /// <inheritdoc/>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <inheritdoc/>
        public void ReadXml(XmlReader reader)
        {
            // The current node is checked before the first Read, so the attribute on the element
            // the reader starts on is picked up. Reading continues to the end of the input, and
            // any later element with the attribute overwrites the Id.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string machine = reader.GetAttribute(XMLATTRIBUTE_MACHINE);
                    // A missing or empty attribute leaves the Id unchanged. A malformed value
                    // makes Guid.Parse throw FormatException.
                    if (!string.IsNullOrEmpty(machine))
                    {
                        this._id = Guid.Parse(machine);
                    }
                }
            }
            while (reader.Read());
        }

        /// <inheritdoc/>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(XMLATTRIBUTE_MACHINE, this._id);
        }

        #endregion

        #region ISeriesDataIdentifier

        /// <inheritdoc />
        public bool ContainsData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks whether this <see cref="MachineSeriesDataIdentifier"/> contains exactly the same data as the specified <see cref="ISeriesDataIdentifier"/>.
        /// </summary>.
        /// <param name="identifier">
        /// The <see cref="ISeriesDataIdentifier"/>.
        /// </param>
        /// <param name="compareFilterDescriptors">
        /// Indicates if the filter descriptors have to be compared as well.
        /// </param>
        /// <returns>
        /// A value indicating if both <see cref="ISeriesDataIdentifier"/> contains the same data.
        /// </returns>
        public bool ContainsExactlySameData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
        {
            MachineSeriesDataIdentifier machineIdentifer = identifier as MachineSeriesDataIdentifier;
            if (machineIdentifer == null || !machineIdentifer.Equals(this))
            {
                return false;
            }

            return !compareFilterDescriptors || machineIdentifer.FiltersDescriptors.Equals(this.FiltersDescriptors);
        }

        /// <inheritdoc />
        public ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true)
        {
            // The flag has no effect because this type carries no filters, so only the Id is
            // copied.
            return new MachineSeriesDataIdentifier(this.Id);
        }
        #endregion

        #region IEquatable<ISeriesDataIdentifier>

        /// <inheritdoc/>
        public virtual bool Equals(ISeriesDataIdentifier other)
        {
            MachineSeriesDataIdentifier mother;
            // A null argument or another identifier type yields false.
            return (mother = other as MachineSeriesDataIdentifier) != null
                   && mother.Id.Equals(this.Id)
                   && mother.Type.Equals(this.Type)
                   && object.Equals(this.FiltersDescriptors, other.FiltersDescriptors);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ISeriesDataIdentifier);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // This combines the same parts that Equals compares, so equal instances hash alike.
            // Type and filters are constant, so only the Id changes the result.
            return this.Id.GetHashCode() ^ this.Type.GetHashCode() ^ this.FiltersDescriptors.GetHashCode();
        }

        #endregion
    }
}
