/*
 * A value axis that can switch its value mode to a decibel variant and holds decibel
 * reference-level settings. It keeps those settings in step with its value dimensions in both
 * directions: setting a property pushes the value to every dimension, and a change on a dimension
 * is copied back to the axis. Because each setter returns early when the value is unchanged, this
 * two-way flow does not loop. XML reading and writing wrap the base axis's XML in an outer element
 * that carries the decibel attributes.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class DecibelValueAxis : ValueAxis
	{
		private const string XML_ELEMENT_DECIBELVALUEAXIS = "DecibelValueAxis";

		private const string XML_ELEMENT_BASE = "Base";

		private const string XML_ATTRIBUTE_USEDECIBELS = "UseDecibels";

		private const string XML_ATTRIBUTE_USEAUTOREFERENCELEVEL = "UseAutoReferenceLevel";

		private const string XML_ATTRIBUTE_MANUALREFERENCELEVEL = "ManualReferenceLevel";

		private const string XML_ATTRIBUTE_DEFAULT_MANUALREFERENCELEVEL = "DefaultManualReferenceLevel";

		private static readonly Lantaria.Logger _logger = LoggerProvider.GetLogger(StringTable.Get(35524));

		/// <summary>
		/// Set only while ReadXml runs. It stops SetPhysicalQuantity from replacing a reference
		/// level that was just read from XML with the default.
		/// </summary>
		private bool _isDeserializing;

		private bool _useDecibels;

		private bool _useDecibelsAutoReferenceLevel;

		private float? _decibelsManualReferenceLevel;

		/// <summary>
		/// Turning decibels on maps EngineeringUnits to Decibels and Fsd to DecibelsFsd, and
		/// turning them off maps them back. Modes already on the target side are kept, and any
		/// other mode throws NotSupportedException. UseDecibelsChanged is raised only after the
		/// mode has been mapped.
		/// </summary>
		public bool UseDecibels
		{
			get
			{
				return _useDecibels;
			}
			set
			{
				if (value == _useDecibels)
				{
					return;
				}
				_useDecibels = value;
				ValueMode valueMode = base.ValueMode;
				if (_useDecibels)
				{
					switch (valueMode)
					{
					case ValueMode.Decibels:
					case ValueMode.DecibelsFsd:
						break;
					case ValueMode.EngineeringUnits:
						base.ValueMode = ValueMode.Decibels;
						break;
					case ValueMode.Fsd:
						base.ValueMode = ValueMode.DecibelsFsd;
						break;
					default:
						throw new NotSupportedException(StringTable.Get(34121) + valueMode);
					}
				}
				else
				{
					switch (valueMode)
					{
					case ValueMode.Decibels:
						base.ValueMode = ValueMode.EngineeringUnits;
						break;
					case ValueMode.DecibelsFsd:
						base.ValueMode = ValueMode.Fsd;
						break;
					default:
						throw new NotSupportedException(StringTable.Get(34121) + valueMode);
					case ValueMode.EngineeringUnits:
					case ValueMode.Fsd:
						break;
					}
				}
				NotifyUseDecibelsChanged();
			}
		}

		public bool UseDecibelsAutoReferenceLevel
		{
			get
			{
				return _useDecibelsAutoReferenceLevel;
			}
			set
			{
				if (value == _useDecibelsAutoReferenceLevel)
				{
					return;
				}
				_useDecibelsAutoReferenceLevel = value;
				foreach (IValueDimension valueDimension in base.ValueDimensions)
				{
					valueDimension.UseDecibelsAutoReferenceLevel = value;
				}
				NotifyUseDecibelsAutoReferenceLevelChanged();
			}
		}

		public bool UseDefaultDecibelsManualReferenceLevel { get; set; }

		/// <summary>
		/// While no level has been stored, the getter returns the default for the current physical
		/// quantity and unit. The setter ignores an exact repeat of the stored value and ignores
		/// zero, so zero can never become the manual level. A new value is pushed to every
		/// dimension before the change event is raised.
		/// </summary>
		public float DecibelsManualReferenceLevel
		{
			get
			{
				return _decibelsManualReferenceLevel ?? DecibelHelper.GetDefaultDecibelManualReferenceLevel(PhysicalQuantity, base.Unit);
			}
			set
			{
				if (_decibelsManualReferenceLevel.HasValue && object.Equals(value, _decibelsManualReferenceLevel.Value) || object.Equals(value, 0f))
				{
					return;
				}
				_decibelsManualReferenceLevel = value;
				foreach (IValueDimension valueDimension in base.ValueDimensions)
				{
					valueDimension.DecibelsManualReferenceLevel = value;
				}
				NotifyDecibelsManualReferenceLevelChanged();
			}
		}

		public override AxisType Type => AxisType.DecibelValueAxis;

		public event EventHandler UseDecibelsChanged;

		public event EventHandler UseDecibelsAutoReferenceLevelChanged;

		public event EventHandler DecibelsManualReferenceLevelChanged;

		public DecibelValueAxis(PlotModel plotModel)
			: base(plotModel)
		{
			_useDecibelsAutoReferenceLevel = false;
			UseDefaultDecibelsManualReferenceLevel = true;
		}

		/// <summary>
		/// Walks every remaining node of the reader. An attribute that is missing or cannot be
		/// parsed is logged and leaves the current value unchanged, except the default-level flag,
		/// which falls back to true. For the nested element, the two Read calls move the subtree
		/// reader past its root to the first inner node before it is handed to the base class.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			_isDeserializing = true;
			try
			{
				do
				{
					if (reader.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					string localName = reader.LocalName;
					if (localName == StringTable.Get(34470))
					{
						if (bool.TryParse(reader.GetAttribute(StringTable.Get(34745)), out var result6))
						{
							UseDecibels = result6;
						}
						else
						{
							_logger.Warning(StringTable.Get(34701), StringTable.Get(34745));
						}
						if (bool.TryParse(reader.GetAttribute(StringTable.Get(34794)), out var result7))
						{
							UseDecibelsAutoReferenceLevel = result7;
						}
						else
						{
							_logger.Warning(StringTable.Get(34701), StringTable.Get(34794));
						}
						if (float.TryParse(reader.GetAttribute(StringTable.Get(34800)), out var result8))
						{
							DecibelsManualReferenceLevel = result8;
						}
						else
						{
							_logger.Warning(StringTable.Get(34701), StringTable.Get(34800));
						}
						string attribute2 = reader.GetAttribute(StringTable.Get(34783));
						UseDefaultDecibelsManualReferenceLevel = !bool.TryParse(attribute2, out var result9) || result9;
					}
					else if (localName == StringTable.Get(34347))
					{
						using XmlReader xmlReader = reader.ReadSubtree();
						xmlReader.Read();
						xmlReader.Read();
						base.ReadXml(xmlReader);
					}
				}
				while (reader.Read());
			}
			finally
			{
				_isDeserializing = false;
			}
		}

		/// <summary>
		/// Writes the getter's value for the manual level, so a level that was never set is saved
		/// as the current default.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(StringTable.Get(35152));
			writer.WriteAttributeString(StringTable.Get(35516), UseDecibels);
			writer.WriteAttributeString(StringTable.Get(35504), UseDecibelsAutoReferenceLevel);
			writer.WriteAttributeString(StringTable.Get(35486), DecibelsManualReferenceLevel);
			writer.WriteAttributeString(StringTable.Get(35557), UseDefaultDecibelsManualReferenceLevel);
			writer.WriteStartElement(StringTable.Get(35529));
			base.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// After the quantity changes, the default manual level is recomputed only outside
		/// deserialization, only when the auto reference level is off, and only when default levels
		/// are wanted. If the axis has no unit, the quantity's default unit is used.
		/// </summary>
		protected override void SetPhysicalQuantity(PhysicalQuantity physicalQuantity)
		{
			if (physicalQuantity == PhysicalQuantity)
			{
				return;
			}
			base.SetPhysicalQuantity(physicalQuantity);
			if (!_isDeserializing && !UseDecibelsAutoReferenceLevel && UseDefaultDecibelsManualReferenceLevel)
			{
				DecibelsManualReferenceLevel = DecibelHelper.GetDefaultDecibelManualReferenceLevel(PhysicalQuantity, (base.Unit == null) ? PhysicalQuantity.DefaultUnit : base.Unit);
			}
		}

		protected override void RegisterValueDimensionEvents(IValueDimension valueDimension)
		{
			base.RegisterValueDimensionEvents(valueDimension);
			valueDimension.DecibelsManualReferenceLevelChanged += OnValueDimensionDecibelsManualReferenceLevelChanged;
			valueDimension.UseDecibelsAutoReferenceLevelChanged += OnValueDimensionUseDecibelsAutoReferenceLevelChanged;
		}

		protected override void UnregisterValueDimensionEvents(IValueDimension valueDimension)
		{
			base.UnregisterValueDimensionEvents(valueDimension);
			valueDimension.DecibelsManualReferenceLevelChanged -= OnValueDimensionDecibelsManualReferenceLevelChanged;
			valueDimension.UseDecibelsAutoReferenceLevelChanged -= OnValueDimensionUseDecibelsAutoReferenceLevelChanged;
		}

		/// <summary>
		/// Pushes the axis's manual level to all dimensions, not just the new one, so that a newly
		/// added dimension matches the axis.
		/// </summary>
		protected override void HandleValueDimensionAdded()
		{
			base.HandleValueDimensionAdded();
			foreach (IValueDimension valueDimension in base.ValueDimensions)
			{
				valueDimension.DecibelsManualReferenceLevel = DecibelsManualReferenceLevel;
			}
		}

		private void NotifyUseDecibelsAutoReferenceLevelChanged()
		{
			this.UseDecibelsAutoReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyDecibelsManualReferenceLevelChanged()
		{
			this.DecibelsManualReferenceLevelChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyUseDecibelsChanged()
		{
			this.UseDecibelsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adopts a dimension's level only if it differs from the axis's level by at least
		/// float.Epsilon. The setter then sends the adopted level on to the other dimensions. A
		/// level of zero from a dimension is dropped by the setter.
		/// </summary>
		private void OnValueDimensionDecibelsManualReferenceLevelChanged(object sender, EventArgs args)
		{
			IValueDimension valueDimension = (IValueDimension)sender;
			float decibelsManualReferenceLevel = DecibelsManualReferenceLevel;
			if (!(Math.Abs(valueDimension.DecibelsManualReferenceLevel - decibelsManualReferenceLevel) < float.Epsilon))
			{
				DecibelsManualReferenceLevel = valueDimension.DecibelsManualReferenceLevel;
			}
		}

		private void OnValueDimensionUseDecibelsAutoReferenceLevelChanged(object sender, EventArgs args)
		{
			IValueDimension valueDimension = (IValueDimension)sender;
			bool useDecibelsAutoReferenceLevel = UseDecibelsAutoReferenceLevel;
			if (valueDimension.UseDecibelsAutoReferenceLevel != useDecibelsAutoReferenceLevel)
			{
				UseDecibelsAutoReferenceLevel = valueDimension.UseDecibelsAutoReferenceLevel;
			}
		}
	}
}
