/*
 * Loads an XML packet description into an XmlDocument once and answers XPath lookups against it.
 * Matching nodes become small descriptors: ValueElement for an offset in a word-sized section,
 * ArrayElement for offset and size references, and ImmediateValueElement for a literal value. The
 * public Get methods build XPaths under GenericData and delegate to four helpers that share the
 * document and namespace manager. The constructor only requires well-formed XML; schema validation
 * runs only when ValidateConfiguration is called, and it re-reads the stored UTF-8 bytes.
 * ValueElement turns its word offset into a byte offset that GetValue passes to an extractor the
 * caller supplies.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Xnp
{
    public abstract partial class GenericDataParser : IGenericDataParser
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericDataParser));
        /// <summary>
        /// The UTF-8 bytes of the description are kept so that ValidateConfiguration can parse them
        /// again independently of the loaded document.
        /// </summary>
        private readonly byte[] _packetDescription;
        public LantariaXmlSchemaValidator PacketDescriptionValidator { get; }
        public XmlNamespaceManager NamespaceManager { get; }
        public XmlDocument XmlDocument { get; }

        protected GenericDataParser(string packetDescription, LantariaXmlSchemaValidator packetDescriptionValidator)
        {
            if (packetDescription == null) throw new ArgumentNullException(nameof(packetDescription));
            // Both arguments are checked before any parsing, so a null throws
            // ArgumentNullException rather than a later XML error.
            PacketDescriptionValidator = packetDescriptionValidator ?? throw new ArgumentNullException(nameof(packetDescriptionValidator));
            _packetDescription = Encoding.UTF8.GetBytes(packetDescription);

            using (MemoryStream memoryStream = new MemoryStream(_packetDescription))
            {
                XmlDocument = new XmlDocument();
                // Throws an XmlException if the text is not well-formed, which aborts
                // construction.
                XmlDocument.Load(memoryStream);
                NamespaceManager = new XmlNamespaceManager(XmlDocument.NameTable);
                // Registers the dbe prefix so XPath queries passed with NamespaceManager can refer
                // to that namespace.
                NamespaceManager.AddNamespace("dbe", "http://alrabex.ch/LANTARIA/DataBlockEvents");
            }
        }

        public void ValidateConfiguration()
        {
            using (MemoryStream memoryStream = new MemoryStream(_packetDescription))
            {
                // Validation reads a fresh stream over the stored bytes, so it does not depend on
                // the XmlDocument or on changes made to it.
                if (!PacketDescriptionValidator.Validate(XmlReader.Create(memoryStream)))
                {
                    foreach (ValidationEventArgs validationEventArgse in PacketDescriptionValidator.ValidationResults)
                    {
                        _logger.Error("Error during datapacket schema validation : " + validationEventArgse.Message);
                    }

                    // Each schema error has already been logged, so the exception only points to
                    // the logs rather than carrying the messages.
                    throw new XmlException("Datapacket definition is not valid see GenericDataParser error logs for more details");
                }
            }
        }

        public ValueElement GetDataBlockValueElement(string elementName)
        {
            // Selects the DataBlock Section whose Ref attribute equals the name; a missing node
            // throws InvalidOperationException in GetValueElement.
            var xPath = $@"/dataDescription:GenericData/dataDescription:DataBlock/dataDescription:Section[@Ref=""{elementName}""]";
            return GetValueElement(xPath);
        }

        public bool TryGetDataBlockValueElement(string elementName, out ValueElement parsedValueElement)
        {
            var xPath = $@"/dataDescription:GenericData/dataDescription:DataBlock/dataDescription:Section[@Ref='{elementName}']";
            // Only the existence of the node is checked here, so attributes that fail to parse
            // still throw from GetValueElement instead of returning false.
            if (ExistArrayElement(xPath))
            {
                parsedValueElement = GetValueElement(xPath);
                return true;
            }

            parsedValueElement = null;
            return false;
        }

        public ArrayElement GetDataBlockArrayElement(string elementName)
        {
            var xPath = $@"/dataDescription:GenericData/dataDescription:DataBlock/dataDescription:Array[@Ref=""{elementName}""]";
            // TryGetArrayElement has already logged an error when the node is missing; this
            // overload adds an exception carrying the XPath.
            if (!TryGetArrayElement(xPath, out var arrayElement))
            {
                throw new InvalidOperationException($"Unable to get data block array element using the xPath : {xPath}");
            }

            return arrayElement;
        }

        public bool TryGetDataBlockArrayElement(string elementName, out ArrayElement arrayElement)
        {
            var xPath = $@"/dataDescription:GenericData/dataDescription:DataBlock/dataDescription:Array[@Ref=""{elementName}""]";
            return TryGetArrayElement(xPath, out arrayElement);
        }

        /// <summary>
        /// Returns true for any matching Array node, without checking its attributes.
        /// </summary>
        public bool ExistDataBlockArrayElement(string elementName)
        {
            var xPath = $@"/dataDescription:GenericData/dataDescription:DataBlock/dataDescription:Array[@Ref=""{elementName}""]";
            return ExistArrayElement(xPath);
        }

        public ImmediateValueElement GetSingleImmediateValueElement(string elementName)
        {
            var xPath = $@"/dataDescription:GenericData/dataDescription:SingleImmediateValue[@Name=""{elementName}""]";
            return GetImmediateValueElement(xPath);
        }

        public ValueElement GetSingleValueElement(string elementName)
        {
            var xPath = $@"/dataDescription:GenericData/dataDescription:SingleValue[@Ref=""{elementName}""]";
            return GetValueElement(xPath);
        }

        /// <summary>
        /// Requires Offset and Section attributes that parse as integers, and the Section value
        /// must be defined in XnpWordSize or the ValueElement constructor throws ArgumentException.
        /// DataType is passed through as raw text.
        /// </summary>
        public ValueElement GetValueElement(string xPath)
        {
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException("XmlDocument.DocumentElement cannot be null");
            }

            // Only the first matching node is used when several match.
            var section = XmlDocument.DocumentElement.SelectSingleNode(xPath, NamespaceManager);
            if (section == null)
            {
                throw new InvalidOperationException($"Element <SingleValue> not found. The XPath is {xPath}");
            }

            if (!int.TryParse(section.Attributes?["Offset"].Value, out var offset))
            {
                throw new FileFormatException("Unable to read Section offset");
            }

            if (!int.TryParse(section.Attributes?["Section"].Value, out var sectionIndex))
            {
                throw new FileFormatException("Unable to read Section index");
            }

            var dataType = section.Attributes?["DataType"].Value;
            return new ValueElement(offset, sectionIndex, dataType);
        }

        public ImmediateValueElement GetImmediateValueElement(string xPath)
        {
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException("XmlDocument.DocumentElement cannot be null");
            }

            var section = XmlDocument.DocumentElement.SelectSingleNode(xPath, NamespaceManager);
            if (section == null)
            {
                throw new InvalidOperationException($"Element <SingleImmediateValue> not found. The XPath is {xPath}");
            }

            // The Value attribute text is kept as is and not converted.
            return new ImmediateValueElement(section.Attributes?["Value"].Value);
        }

        /// <summary>
        /// A missing node is logged as an error and reported as false. OffsetRef and SizeRef are
        /// optional and become null when absent, while Section is required and must parse as an
        /// integer.
        /// </summary>
        public bool TryGetArrayElement(string xPath, out ArrayElement arrayElement)
        {
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException("XmlDocument.DocumentElement cannot be null");
            }

            var section = XmlDocument.DocumentElement.SelectSingleNode(xPath, NamespaceManager);
            if (section == null)
            {
                arrayElement = null;
                _logger.Error($"Element <Array> not found. The XPath is {xPath}");
                return false;
            }

            var sizeRef = section.Attributes?["SizeRef"]?.Value;
            var offsetRef = section.Attributes?["OffsetRef"]?.Value;
            if (!int.TryParse(section.Attributes?["Section"].Value, out var sectionIndex))
            {
                throw new FileFormatException("Unable to read Section index");
            }

            // ReSharper disable once PossibleNullReferenceException
            arrayElement = new ArrayElement(offsetRef, sizeRef, sectionIndex);
            return true;
        }

        /// <summary>
        /// Works for any XPath, not only Array nodes; TryGetDataBlockValueElement uses it with a
        /// Section path.
        /// </summary>
        public bool ExistArrayElement(string xPath)
        {
            if (XmlDocument.DocumentElement == null)
            {
                throw new FileFormatException("XmlDocument.DocumentElement cannot be null");
            }

            return XmlDocument.DocumentElement.SelectSingleNode(xPath, NamespaceManager) != null;
        }
    }

    /// <summary>
    /// Holds the raw text of a SingleImmediateValue element's Value attribute.
    /// </summary>
    public class ImmediateValueElement
    {
        public ImmediateValueElement(string value)
        {
            Value = value;
        }
        
        public string Value { get; }
    }
    
    public class OutputBlockElement : BlockElement
    {
        public ValueElement Value { get; set; }
        public ValueElement Flags { get; set; }
        public ValueElement Severity { get; set; }
        /// <summary>
        /// Alias of Severity: both read and write the same value, so setting either changes the
        /// other.
        /// </summary>
        public ValueElement SeverityMonitoring { get => Severity; set => Severity = value; }
        public ValueElement SeverityProtection { get; set; }
        public ValueElement SpeedValue { get; set; }
        
        public OutputBlockElement(uint reference) : base(reference)
        {
        }
    }

    public class ProcessingBlockElement : BlockElement
    {
        /// <summary>
        /// Created empty by the constructor; the list cannot be replaced, but callers add output
        /// blocks to it.
        /// </summary>
        public System.Collections.Generic.List<OutputBlockElement> OutputBlocks { get; }
        
        public ProcessingBlockElement(uint reference) : base(reference)
        {
            OutputBlocks = new System.Collections.Generic.List<OutputBlockElement>();
        }
    }

    public class BlockElement
    {
        public uint Reference { get; }
        
        public BlockElement(uint reference)
        {
            Reference = reference;
        }
    }

    public class ArrayElement
    {
        public string? OffsetRef { get; }
        public string? SizeRef { get; }
        /// <summary>
        /// Validated against XnpWordSize in the constructor, so an undefined section number is
        /// rejected when the element is built.
        /// </summary>
        public XnpWordSize Section { get; }

        internal ArrayElement(string? offsetRef, string? sizeRef, int section)
        {
            if (!Enum.IsDefined(typeof(XnpWordSize), section))
            {
                throw new ArgumentException("Invalid value for the parameter 'section'", nameof(section));
            }

            this.OffsetRef = offsetRef;
            this.SizeRef = sizeRef;
            Section = (XnpWordSize) Enum.ToObject(typeof(XnpWordSize), section);
        }
    }

    public class ValueElement
    {
        /// <summary>
        /// Byte position of the value within its section's data, computed once from Offset and the
        /// word size. For example, Offset 3 in a Word32 section gives 3 * 4 = 12.
        /// </summary>
        public int DataSizeOffset { get; }
        /// <summary>
        /// Position counted in words of the section's size, as read from the description.
        /// </summary>
        public int Offset { get; }
        public XnpWordSize Section { get; }
        public string? DataType { get; }

        internal ValueElement(int offset, int section, string? dataType)
        {
            if (!Enum.IsDefined(typeof(XnpWordSize), section))
            {
                throw new ArgumentException("Invalid value for the parameter 'section'", nameof(section));
            }

            Offset = offset;
            Section = (XnpWordSize) Enum.ToObject(typeof(XnpWordSize), section);
            DataType = dataType;

            int sizeFactor;
            switch (Section)
            {
                case XnpWordSize.Word64:
                    sizeFactor = 8;
                    break;
                case XnpWordSize.Word32:
                    sizeFactor = 4;
                    break;
                case XnpWordSize.Word16:
                    sizeFactor = 2;
                    break;
                case XnpWordSize.Word8:
                    sizeFactor = 1;
                    break;
                default:
                    throw new NotSupportedException();
            }

            // No overflow check is made; the product is assumed to fit in an int.
            DataSizeOffset = Offset * sizeFactor;
        }

        /// <summary>
        /// Picks the section's byte array by word size and passes it with the byte offset to the
        /// extractor, so a delegate such as BitConverter.ToInt32 reads the value directly.
        /// </summary>
        public TResult GetValue<TResult>(XnpSectionCollection sections, Func<byte[], int, TResult> extractor)
        {
            return extractor(sections[Section].Data, DataSizeOffset);
        }
    }
}
