/*
 * Models one configuration entity that yields a single scalar amplitude value and sits under a
 * dual-shaft relative processing block, which is its parent in the hardware view. Its physical
 * quantity comes from that block's X processing block, falling back to Y. Its full display range
 * is either a custom min/max pair, used only when enabled and in a matching units group, or a
 * default built from the X and Y waveforms: zero up to the diagonal of their two ranges. Persisted
 * properties are listed by guid, and the persistence factory rebuilds instances through the
 * private constructor. CopyFrom transfers the same settings between nodes, and AutoUserId numbers
 * the entity among its siblings by SortIndex.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Xmc.Properties;
using ILantariaDataItem = ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaStaticDataItem;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Scalar entity whose value, rectifier and display range all depend on the parent dual-shaft
    /// relative processing block.
    /// </summary>
    public class XmcSElteToEntity : XmcStaticDataEntity, IXmcScalarDataEntity, IXmcDualShaftRelativeDataEntity, IXmcRelativeShaftSortedDataEntity, ICustomFullDisplayRangeDataEntity
    {
        #region Private Members

        /// <summary>
        /// Stored exactly as set or copied; the Custom*FullDisplayValue getters hide a stored value
        /// whose units group no longer matches the current physical quantity.
        /// </summary>
        private PhysicalValue _customMaxFullDisplayValue;
        private PhysicalValue _customMinFullDisplayValue;

        /// <summary>
        /// Created by Initialize, which both constructors call, so every instance has exactly one
        /// component bound to itself.
        /// </summary>
        private XmcSmaxScalarComponent _scalarComponent;

        #endregion

        #region Public Indexers

        /// <summary>
        /// Persisted, and the position used by AutoUserId is taken after ordering the sibling
        /// entities by this value.
        /// </summary>
        public int SortIndex { get; set; }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Each property is keyed by a fixed guid string. The factory uses the private constructor,
        /// so AveragingParameter and SMaxPreferredRectifier get their values only from the
        /// persisted data, not from the public constructor's defaults. The base class's definition
        /// is passed alongside.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcSElteToEntity> PersistanceDefinition = new PersistedElementDefinition<XmcSElteToEntity>
            ("C8691F5B-D11B-4B32-B13B-A0351843B90E",
            new IPropertyDefinition<XmcSElteToEntity>[]
            {
                new ObjectDefinition<XmcSElteToEntity, int>
                    ("AFCF9605-5509-4ff5-878F-6EE7AB26E0F1", pb => pb.SortIndex, (pb, value) => pb.SortIndex = value, true),
                new ObjectDefinition<XmcSElteToEntity, Rectifier>
                    ("0DABDF02-FE66-46DA-B418-CEBF8F6A9629", pb => pb.SMaxPreferredRectifier, (pb, value) => pb.SMaxPreferredRectifier = value, true),
                new ObjectDefinition<XmcSElteToEntity, bool>
                    ("25E3F8C5-B5EC-461B-BA3B-42E6F2E44E1E", pb => pb.UseCustomFullDisplayValues, (pb, value) => pb.UseCustomFullDisplayValues = value, true),
                new ObjectDefinition<XmcSElteToEntity, PhysicalValue>("358DDC93-6A38-4DB4-8609-02B3E7C9EBC9",
                    pb => pb.CustomMinFullDisplayValue, (pb, value) => pb.CustomMinFullDisplayValue = value, true),
                new ObjectDefinition<XmcSElteToEntity, PhysicalValue>("04C2A0B4-68B0-421F-98E6-B463CE0443BF",
                    pb => pb.CustomMaxFullDisplayValue, (pb, value) => pb.CustomMaxFullDisplayValue = value, true),
                new ObjectDefinition<XmcSElteToEntity, bool>
                    ("A571C17C-BBCE-4784-ACE0-D58865EAC031", e => e.AveragingEnabled, (e, s) => e.AveragingEnabled = s, true),
                new ObjectDefinition<XmcSElteToEntity, float>
                    ("799803CF-FF42-4d99-BA20-ADD43A2E29D8", e => e.AveragingParameter, (e, s) => e.AveragingParameter = s, true)
            },
            id => new XmcSElteToEntity(id),
            XmcStaticDataEntity.PersistanceDefinition,
            null);

        #endregion

        #region Scalar Component

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            // A new one-element array is built on each call, but it always wraps the same
            // component instance.
            get { return new IScalarComponent[] {_scalarComponent}; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// May be null; most members below return null or skip their work when it is.
        /// </summary>
        [DependsOnProperty("Parent")]
        public XmcDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock
        {
            get { return GetValue<XmcDualShaftRelativeProcessingBlock>(); }
        }


        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcSElteToEntity; }
        }

        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                // X is preferred; Y is consulted only when X is null, and the result stays null
                // when there is no parent block or neither side is set.
                PhysicalQuantity physicalQuantity = null;

                if (DualShaftRelativeProcessingBlock != null)
                {
                    if (DualShaftRelativeProcessingBlock.XProcessingBlock != null)
                    {
                        physicalQuantity = DualShaftRelativeProcessingBlock.XProcessingBlock.GetTimeDomainPhysicalQuantity();
                    }
                    else if (DualShaftRelativeProcessingBlock.YProcessingBlock != null)
                    {
                        physicalQuantity = DualShaftRelativeProcessingBlock.YProcessingBlock.GetTimeDomainPhysicalQuantity();
                    }
                }

                return physicalQuantity;
            }
        }

        /// <summary>
        /// Fixed at true peak Peak, independent of the user-selectable PreferredRectifier.
        /// </summary>
        public override Rectifier MeasuredDataRectifier
        {
            get { return SystemRectifierProvider.TimeDomain.TruePeak.Peak; }
        }

        public override Rectifier PreferredRectifier
        {
            get { return SMaxPreferredRectifier; }
        }

        public Rectifier SMaxPreferredRectifier { get; set; }
        #endregion

        protected override T GetProcessingBlock<T>()
        {
            // The as-cast gives null when the parent block is not of type T.
            return DualShaftRelativeProcessingBlock as T;
        }

        public bool UseCustomFullDisplayValues { get; set; }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                // A default needs both X and Y; with only one side configured there is no default
                // range.
                if (DualShaftRelativeProcessingBlock?.XProcessingBlock == null ||
                    DualShaftRelativeProcessingBlock.YProcessingBlock == null)
                {
                    return null;
                }

                XmcWaveformDataEntity xFullDisplayRangeProvider = DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing.Waveform;
                XmcWaveformDataEntity yFullDisplayRangeProvider = DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing.Waveform;

                // Both waveforms must share a units group, so that their reference-unit values can
                // be combined.
                if (xFullDisplayRangeProvider == null ||
                    xFullDisplayRangeProvider.PhysicalQuantity == null ||
                    yFullDisplayRangeProvider == null ||
                    yFullDisplayRangeProvider.PhysicalQuantity == null ||
                    !xFullDisplayRangeProvider.PhysicalQuantity.UnitsGroup.Equals(yFullDisplayRangeProvider.PhysicalQuantity.UnitsGroup))
                {
                    return null;
                }

                // The default minimum is always zero in the X waveform's reference unit.
                return new PhysicalValue(0.0f, xFullDisplayRangeProvider.PhysicalQuantity.ReferenceUnit, true).RoundSignificantDigits();
            }
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                // Same preconditions as DefaultMinFullDisplayValue, so the two defaults are either
                // both null or both set.
                if (DualShaftRelativeProcessingBlock?.XProcessingBlock == null ||
                    DualShaftRelativeProcessingBlock.YProcessingBlock == null)
                {
                    return null;
                }

                XmcWaveformDataEntity xFullDisplayRangeProvider = DualShaftRelativeProcessingBlock.XProcessingBlock.PrincipalProcessing.Waveform;
                XmcWaveformDataEntity yFullDisplayRangeProvider = DualShaftRelativeProcessingBlock.YProcessingBlock.PrincipalProcessing.Waveform;

                if (xFullDisplayRangeProvider == null ||
                    xFullDisplayRangeProvider.PhysicalQuantity == null ||
                    yFullDisplayRangeProvider == null ||
                    yFullDisplayRangeProvider.PhysicalQuantity == null ||
                    !xFullDisplayRangeProvider.PhysicalQuantity.UnitsGroup.Equals(yFullDisplayRangeProvider.PhysicalQuantity.UnitsGroup))
                {
                    return null;
                }

                // Both ranges are taken in reference units. Example: an X span of 60 and a Y span
                // of 80 give sqrt(3600 + 6400) = 100, which is then rounded to significant digits.
                var xRange = xFullDisplayRangeProvider.MaxFullDisplayValue.ConvertToReference().Value - xFullDisplayRangeProvider.MinFullDisplayValue.ConvertToReference().Value;
                var yRange = yFullDisplayRangeProvider.MaxFullDisplayValue.ConvertToReference().Value - yFullDisplayRangeProvider.MinFullDisplayValue.ConvertToReference().Value;
                return new PhysicalValue((float)Math.Sqrt(Math.Pow(xRange, 2) + Math.Pow(yRange, 2)), xFullDisplayRangeProvider.PhysicalQuantity.ReferenceUnit, true).RoundSignificantDigits();
            }
        }

        public virtual PhysicalValue CustomMinFullDisplayValue
        {
            get
            {
                // Read once into a local so that the null check and the units comparison use the
                // same value.
                PhysicalQuantity physicalQuantity = PhysicalQuantity;
                // Returns null when nothing is stored, when there is no quantity, or when the
                // stored unit no longer fits, for example after the parent block changed;
                // GetMinFullDisplayValue then falls back to the default.
                if (_customMinFullDisplayValue != null &&
                    physicalQuantity != null &&
                    _customMinFullDisplayValue.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                {
                    return _customMinFullDisplayValue;
                }

                return null;
            }
            set
            {
                // Null is always accepted, and any value is accepted while PhysicalQuantity is
                // null; otherwise a value in a different units group throws ArgumentException and
                // the stored value is left unchanged.
                if (PhysicalQuantity != null &&
                    value != null &&
                    !PhysicalQuantity.UnitsGroup.Equals(value.Unit.UnitsGroup))
                {
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.PhysicalValueUnitGroupDoesNotMatchDataEntity);
                }

                _customMinFullDisplayValue = value;
            }
        }

        public virtual PhysicalValue CustomMaxFullDisplayValue
        {
            get
            {
                PhysicalQuantity physicalQuantity = PhysicalQuantity;
                // Mirrors CustomMinFullDisplayValue: a stored maximum is hidden, not cleared, when
                // its units group differs from the current quantity.
                if (_customMaxFullDisplayValue != null &&
                    physicalQuantity != null &&
                    _customMaxFullDisplayValue.Unit.UnitsGroup.Equals(physicalQuantity.UnitsGroup))
                {
                    return _customMaxFullDisplayValue;
                }

                return null;
            }
            set
            {
                // Same rule as the minimum setter: null passes, and a mismatched units group
                // throws before anything is stored.
                if (PhysicalQuantity != null &&
                    value != null &&
                    !PhysicalQuantity.UnitsGroup.Equals(value.Unit.UnitsGroup))
                {
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.PhysicalValueUnitGroupDoesNotMatchDataEntity);
                }

                _customMaxFullDisplayValue = value;
            }
        }

        /// <summary>
        /// When true, ValidateNode also checks AveragingParameter.
        /// </summary>
        public bool AveragingEnabled { get; set; }

        public float AveragingParameter { get; set; }

        public override string AutoUserId
        {
            get
            {
                // The result is the prefix plus a two-digit, one-based position, for example
                // "sMaxOrbit#02" for the second entity. If there is no processing block, only the
                // prefix is returned.
                System.Text.StringBuilder userId = new System.Text.StringBuilder("sMaxOrbit#");

                if (ProcessingBlock != null)
                {
                    // Collects the parent block's entities before filtering out the other
                    // orbit-related kinds.
                    Dictionary<Guid, IXmcRelativeShaftSortedDataEntity> contentsDictionary = new Dictionary<Guid, IXmcRelativeShaftSortedDataEntity>();
                    DualShaftRelativeProcessingBlock.GetEntities(contentsDictionary);
                    IEnumerable<IXmcRelativeShaftSortedDataEntity> globalContents = contentsDictionary.Values.ToList();
                    var globalContentsList = globalContents.ToList();
                    // After these removals only the entities that remain share this numbering
                    // sequence.
                    globalContentsList.RemoveAll(e => e is XmcFilteredOrbitDataEntity);
                    globalContentsList.RemoveAll(e => e is XmcFullSpectrumDataEntity);
                    globalContentsList.RemoveAll(e => e is XmcOrbitDataEntity);
                    // OrderBy is stable, so equal SortIndex values keep the dictionary's
                    // enumeration order. If this entity is not in the list, IndexOf gives -1 and
                    // the suffix becomes "00".
                    var sMaxOrbitIndex = globalContentsList.OrderBy(e => e.SortIndex).ToList().IndexOf(this) + 1;
                    userId.Append(sMaxOrbitIndex.ToString("00"));
                }

                return userId.ToString();
            }
        }
        #region Supported Rectifiers

        /// <summary>
        /// A new two-element array is returned on each call: true peak Peak and ScaledPeakPeak.
        /// </summary>
        public static Rectifier[] SupportedRectifiers
        {
            get
            {
                return new[]
                {
                    SystemRectifierProvider.TimeDomain.TruePeak.Peak,
                    SystemRectifierProvider.TimeDomain.TruePeak.ScaledPeakPeak
                };
            }

        }
        #endregion

        /// <summary>
        /// Defaults for new entities: averaging parameter 3 and the Peak rectifier, which also
        /// passes the not-null rectifier validation.
        /// </summary>
        public XmcSElteToEntity()
        {
            AveragingParameter = 3.0f;
            SMaxPreferredRectifier = SystemRectifierProvider.TimeDomain.TruePeak.Peak;
            Initialize();
        }

        /// <summary>
        /// Used only by the persistence factory; the fields it leaves at their defaults are filled
        /// from the loaded data.
        /// </summary>
        private XmcSElteToEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        #region GetParents/GetParent

        /// <summary>
        /// The parent block is added after the base class's parents.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);

            parents.Add(DualShaftRelativeProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Only the hardware view places this entity under the dual-shaft block; all other
            // views use the base class's parent.
            if (view.Equals(ConfigurationView.Hardware))
            {
                IConfigurationNode parent = DualShaftRelativeProcessingBlock;
                return parent;
            }
            else
            {
                return base.GetParent(view);
            }
        }

        #endregion

        #region GetMax/MinFullDisplayValue

        /// <summary>
        /// The custom maximum wins only when the flag is set and the value survives the units-group
        /// check; otherwise the computed default is used, and that default may itself be null.
        /// </summary>
        protected override PhysicalValue GetMaxFullDisplayValue()
        {
            if (UseCustomFullDisplayValues)
            {
                var value = CustomMaxFullDisplayValue;
                if (value != null)
                {
                    return value;
                }
            }
            return DefaultMaxFullDisplayValue;
        }

        protected override PhysicalValue GetMinFullDisplayValue()
        {
            // Resolved independently of the maximum, so a valid custom minimum can be combined
            // with the default maximum.
            if (UseCustomFullDisplayValues)
            {
                var value = CustomMinFullDisplayValue;
                if (value != null)
                {
                    return value;
                }
            }
            return DefaultMinFullDisplayValue;
        }
        #endregion

        #region CopyFrom

        /// <summary>
        /// The base class is copied first, then the settings specific to this type, but only when
        /// the source is also of this type.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var smaxPair = sourceNode as XmcSElteToEntity;
            if (smaxPair != null)
            {
                AveragingParameter = smaxPair.AveragingParameter;
                AveragingEnabled = smaxPair.AveragingEnabled;

                // The backing fields are copied directly, which bypasses the setters' units-group
                // check; the getters still filter mismatched values afterwards. The scalar
                // component is not copied, since each instance keeps its own.
                _customMinFullDisplayValue = smaxPair._customMinFullDisplayValue;
                _customMaxFullDisplayValue = smaxPair._customMaxFullDisplayValue;

                UseCustomFullDisplayValues = smaxPair.UseCustomFullDisplayValues;
                SortIndex = smaxPair.SortIndex;
                SMaxPreferredRectifier = smaxPair.SMaxPreferredRectifier;
            }
        }

        #endregion

        #region GetLinkedDataEntities

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
        {
            // For the extraction source link, the result is the parent block's orbit entities in
            // principal measurement mode, restricted to type T and the filter. Every other link
            // kind is delegated to the base class.
            if (link == DataEntityLink.ExtractionSource)
            {
                if (DualShaftRelativeProcessingBlock != null)
                {
                    entities.AddRange(DualShaftRelativeProcessingBlock.Entities.OfType<XmcOrbitDataEntity>().
                        Where(e => e.MeasurementMode == XmcMeasurementMode.Principal).OfType<T>().Where(e => filter(e)));
                }
            }
            else
            {
                base.GetLinkedDataEntities(link, filter, entities);
            }
        }
        #endregion

        #region Validation

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // The base rules run first, and their results stay in the same collection.
            base.ValidateNode(results);

            // A missing preferred rectifier is reported as an activation error.
            ConfigurationValidable.ValidateProperty(this, pb => pb.SMaxPreferredRectifier, ValidationResultLevel.ActivationError, global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.SMaxRectifierNotNull, NotNullValidator<XmcSElteToEntity, Rectifier>.Instance, results);

            // The averaging parameter is checked only while averaging is on. For example, 0.5 with
            // averaging enabled gives a warning, and the same value with averaging disabled gives
            // nothing.
            if (AveragingEnabled)
            {
                ConfigurationValidable.ValidateProperty(this, e => e.AveragingParameter
                    , ValidationResultLevel.Warning
                    , XmcValidationResultMessageProvider.DataEntityAverageParameterLessThanOne
                    , global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.AveragingParameterMustBeAtLeastOne
                    , new ComparisonValidator<XmcSElteToEntity, float>(ComparisonOperator.GreaterOrEquals, 1), results);
            }
        }

        #endregion

        #region Initialize

        private void Initialize()
        {
            // Passing this entity ties the component's values to it.
            _scalarComponent = new XmcSmaxScalarComponent(this);
        }

        #endregion
    }

    /// <summary>
    /// Amplitude scalar component used by XmcSElteToEntity; all instances share one fixed guid.
    /// </summary>
    internal class XmcSmaxScalarComponent : ScalarComponent
    {
        #region Private Fields

        private static readonly Guid m_scalarGuid = new Guid("dd041fde-ec89-4e34-866a-e032c9d5db7b");

        #endregion

        /// <summary>
        /// Gets the name of this scalar component.
        /// </summary>
        /// <value>The name of this scalar component.</value>
        public override String Name
        {
            get { return global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Amplitude; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmcSmaxScalarComponent"/> class.
        /// </summary>
        public XmcSmaxScalarComponent(IStaticDataEntity entity)
            : base(entity, m_scalarGuid, ScalarComponentDimension.Scalar)
        {
            // Runs after the base constructor has already received the entity.
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
        }

        /// <summary>
        /// Gets the value of this scalar component for an given data object.
        /// </summary>
        /// <param name="item">The data object to be examined.</param>
        /// <returns>
        /// The value of the scalar component for the concerned data object.
        /// </returns>
        /// <exception cref="ArgumentException">The data item is not of type <see cref="XmcScalarDataItem"/>.</exception>
        public override Single GetValue(ILantariaDataItem item)
        {
            // A null item is not an XmcScalarDataItem either, so it also ends in ArgumentException
            // rather than ArgumentNullException.
            XmcScalarDataItem scalarDataItem = item as XmcScalarDataItem;

            if (!(item is XmcScalarDataItem))
            {
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.DataItemNotOfCorrectType, "item");
            }

            return scalarDataItem.Value;
        }
    }
}
