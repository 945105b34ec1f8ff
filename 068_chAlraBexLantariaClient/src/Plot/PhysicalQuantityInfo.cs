/*
 * Stores display settings for one physical quantity: whether it uses the full display range, how
 * many decimals to show, manual number formatting and two conversion flags, plus the series
 * dimensions that share that quantity. Three of these settings raise their own change event, but
 * only when the value actually changes. The object is built either from a PhysicalQuantity or from
 * XML, and WriteXml emits a single element whose attributes ReadXml reads back. The collection
 * handler throws when a series dimension with a different PhysicalQuantity is added.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PhysicalQuantityInfo : IXmlSerializable
    {
        private const string XML_ELEMENT_PHYSICAL_QUANTITY_INFO = "PhysicalQuantityInfo";
        private const string XML_ELEMENT_PHYSICAL_QUANTITY = "PhysicalQuantity";
        private const string XML_ATTRIBUTE_IS_IN_FULL_DISPLAY_RANGE = "IsInFullDisplayRange";
        private const string XML_ATTRIBUTE_NUMBER_OF_DISPLAYED_DECIMALS = "NumberOfDisplayedDecimals";
        private const string XML_ATTRIBUTE_NUMBER_MANUAL_FORMATTING_ENABLED = "NumberManualFormattingEnabled";
        private const string XML_ATTRIBUTE_IS_NO_CONVERSION = "IsNoConversion";
        private const string XML_ATTRIBUTE_IS_DEFAULT_UNIT = "IsDefaultUnit";

        /// <summary>
        /// Backing fields let ReadXml set these values without raising the change events that the
        /// property setters fire.
        /// </summary>
        private bool _isInFullDisplayRange;
        private int _numberOfDisplayedDecimals;
        private bool _numberManualFormattingEnabled;
        public PhysicalQuantity PhysicalQuantity { get; private set; }
        public bool IsNoConversion { get; set; }
        public bool IsDefaultUnit { get; set; }

        public bool IsInFullDisplayRange
        {
            get
            {
                return _isInFullDisplayRange;
            }
            set
            {
                // Assigning the current value returns early, so no IsInFullDisplayRangeChanged is
                // raised; the two properties below use the same guard.
                if (_isInFullDisplayRange == value)
                {
                    return;
                }
                _isInFullDisplayRange = value;
                NotifyIsInFullDisplayRangeChanged();
            }
        }

        public int NumberOfDisplayedDecimals
        {
            get
            {
                return _numberOfDisplayedDecimals;
            }
            set
            {
                if (_numberOfDisplayedDecimals == value)
                {
                    return;
                }
                _numberOfDisplayedDecimals = value;
                NotifyNumberOfDisplayedDecimalsChanged();
            }
        }

        public bool NumberManualFormattingEnabled
        {
            get
            {
                return _numberManualFormattingEnabled;
            }
            set
            {
                if (_numberManualFormattingEnabled == value)
                {
                    return;
                }
                _numberManualFormattingEnabled = value;
                NotifyNumberManualFormattingEnabledChanged();
            }
        }

        public ObservableCollection<ISeriesDimensionFloat> SeriesDimensions { get; }

        public event EventHandler NumberManualFormattingEnabledChanged;
        public event EventHandler NumberOfDisplayedDecimalsChanged;
        public event EventHandler IsInFullDisplayRangeChanged;

        /// <summary>
        /// Both public constructors chain here, so the quantity check on SeriesDimensions is hooked
        /// up before any dimension can be added.
        /// </summary>
        private PhysicalQuantityInfo()
        {
            SeriesDimensions = new ObservableCollection<ISeriesDimensionFloat>();
            SeriesDimensions.CollectionChanged += OnSeriesDimensionsCollectionChanged;
        }
        
        public PhysicalQuantityInfo(PhysicalQuantity physicalQuantity) :
            this()
        {
            if (physicalQuantity == null)
            {
                throw new ArgumentNullException(nameof(physicalQuantity));
            }

            // A quantity given directly starts with both flags true. The XML constructor leaves
            // them false unless the attributes set them.
            IsNoConversion = true;
            IsDefaultUnit = true;
            PhysicalQuantity = physicalQuantity;
        }


        /// <summary>
        /// PhysicalQuantity stays null if the XML lacks the PhysicalQuantity attribute, and
        /// WriteXml would then fail when it reads SystemName.
        /// </summary>
        public PhysicalQuantityInfo(XmlReader xmlReader) :
            this()
        {
            ReadXml(xmlReader);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Starts at the reader's current node and reads to the end of the input, skipping
            // every other node. Each PhysicalQuantityInfo element found is applied, so a later one
            // overwrites an earlier one.
            do
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == XML_ELEMENT_PHYSICAL_QUANTITY_INFO)
                {
                    var physicalQuantitySystemName = reader.GetAttribute(XML_ELEMENT_PHYSICAL_QUANTITY);
                    if (!string.IsNullOrEmpty(physicalQuantitySystemName))
                    {
                        // Looks up the system name that WriteXml wrote, restoring the same
                        // quantity.
                        PhysicalQuantity = PhysicalQuantity.Get(physicalQuantitySystemName);
                    }

                    // An absent or empty attribute keeps the current value. Non-boolean text makes
                    // bool.Parse throw FormatException, and a non-integer decimals value makes
                    // int.Parse throw.
                    var isInFullDisplayRange = reader.GetAttribute(XML_ATTRIBUTE_IS_IN_FULL_DISPLAY_RANGE);
                    if (!string.IsNullOrEmpty(isInFullDisplayRange))
                    {
                        // Written to the field rather than the property, so reading XML raises no
                        // change events; the decimals and manual-formatting values below are
                        // handled the same way.
                        _isInFullDisplayRange = bool.Parse(isInFullDisplayRange);
                    }

                    var numberOfDisplayedDecimals = reader.GetAttribute(XML_ATTRIBUTE_NUMBER_OF_DISPLAYED_DECIMALS);
                    if (!string.IsNullOrEmpty(numberOfDisplayedDecimals))
                    {
                        _numberOfDisplayedDecimals = int.Parse(numberOfDisplayedDecimals);
                    }

                    var isNoConversion = reader.GetAttribute(XML_ATTRIBUTE_IS_NO_CONVERSION);
                    if (!string.IsNullOrEmpty(isNoConversion))
                    {
                        IsNoConversion = bool.Parse(isNoConversion);
                    }

                    var isDefaultUnit = reader.GetAttribute(XML_ATTRIBUTE_IS_DEFAULT_UNIT);
                    if (!string.IsNullOrEmpty(isDefaultUnit))
                    {
                        IsDefaultUnit = bool.Parse(isDefaultUnit);
                    }

                    var numberManualFormattingEnabled = reader.GetAttribute(XML_ATTRIBUTE_NUMBER_MANUAL_FORMATTING_ENABLED);
                    if (!string.IsNullOrEmpty(numberManualFormattingEnabled))
                    {
                        _numberManualFormattingEnabled = bool.Parse(numberManualFormattingEnabled);
                    }
                }
            } while (reader.Read());
        }

        /// <summary>
        /// Writes one element with all six attributes. PhysicalQuantity must be set, because its
        /// SystemName is read unconditionally.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_PHYSICAL_QUANTITY_INFO);

            writer.WriteAttributeString(XML_ELEMENT_PHYSICAL_QUANTITY, PhysicalQuantity.SystemName);
            writer.WriteAttributeString(XML_ATTRIBUTE_IS_IN_FULL_DISPLAY_RANGE, IsInFullDisplayRange);
            writer.WriteAttributeString(XML_ATTRIBUTE_NUMBER_OF_DISPLAYED_DECIMALS, NumberOfDisplayedDecimals);
            writer.WriteAttributeString(XML_ATTRIBUTE_NUMBER_MANUAL_FORMATTING_ENABLED, NumberManualFormattingEnabled);
            writer.WriteAttributeString(XML_ATTRIBUTE_IS_NO_CONVERSION, IsNoConversion);
            writer.WriteAttributeString(XML_ATTRIBUTE_IS_DEFAULT_UNIT, IsDefaultUnit);

            writer.WriteEndElement();
        }

        private void NotifyNumberManualFormattingEnabledChanged()
        {
            NumberManualFormattingEnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyNumberOfDisplayedDecimalsChanged()
        {
            NumberOfDisplayedDecimalsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyIsInFullDisplayRangeChanged()
        {
            IsInFullDisplayRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only additions and replacements carry NewItems, so removals pass unchecked. Items are
        /// cast to SeriesDimensionFloat, so an item of another ISeriesDimensionFloat type throws
        /// InvalidCastException, while a SeriesDimensionFloat with a different PhysicalQuantity
        /// causes ArgumentException.
        /// </summary>
        private void OnSeriesDimensionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0 &&
                e.NewItems.Cast<SeriesDimensionFloat>().Any(i => i.PhysicalQuantity != PhysicalQuantity))
            {
                throw new ArgumentException(
                    $"Series dimension must have a '{nameof(SeriesDimensionFloat.PhysicalQuantity)}' equal to '{nameof(PhysicalQuantity)}'.");
            }
        }
    }
}
