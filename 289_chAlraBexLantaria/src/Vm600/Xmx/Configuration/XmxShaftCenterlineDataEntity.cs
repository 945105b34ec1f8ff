/*
 * Shaft-centreline data entity that pairs two gap measurements from the X and Y single channels of
 * a dual channel. Each gap is found by walking from the owning processing block to that channel's
 * standard dynamic processing and picking the first scalar domain entity that has DC domain
 * parameters. The gaps supply the physical quantity, the rectifier, the per-axis display limits
 * and the source entities. Calculated points are shifted by per-axis offsets and rotated from
 * probe coordinates into horizontal and vertical coordinates using each channel's sensor
 * orientation. The persisted bearing clearance defaults to 150 micrometres, expressed in the
 * default gap unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public class XmxShaftCenterlineDataEntity : XmxCartesianPairDataEntity, IShaftCenterlineDataEntity
    {
        #region Functions
        
        /// <summary>
        /// Every step is null-conditional, so a missing owner, a non-dual channel or an empty slot
        /// yields null rather than an exception.
        /// </summary>
        private XmxSingleChannel XSingleChannel => (((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object as XmxSingleChannel;
        private XmxSingleChannel YSingleChannel => (((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object as XmxSingleChannel;
        /// <summary>
        /// Uses a direct cast on the single channel's processing block, unlike the 'as' casts used
        /// for the channels.
        /// </summary>
        private XmxStandardDynamicProcessing XStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock)XSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;
        private XmxStandardDynamicProcessing YStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock)YSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;
        #endregion
        #region Properties

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxShaftCenterlineDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public static readonly PersistedElementDefinition<XmxShaftCenterlineDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmxShaftCenterlineDataEntity>(nameof(XmxShaftCenterlineDataEntity),
                new ObjectDefinition<XmxShaftCenterlineDataEntity, PhysicalValue>(nameof(BearingClearance),
                    n => n.BearingClearance, (n, v) => n.BearingClearance = v, true),
                id => new XmxShaftCenterlineDataEntity(id), XmxCartesianPairDataEntity.PersistanceDefinition);

        /// <summary>
        /// Re-evaluated on each access. It returns null when no standard processing exists or when
        /// no scalar domain entity with DC domain parameters is found.
        /// </summary>
        public XmxScalarDomainDataEntity XGap => XStandardProcessing?.DomainStaticDataEntities.OfType<XmxScalarDomainDataEntity>().FirstOrDefault(de => de.DomainParameters is DcDomainParameters);
        public XmxScalarDomainDataEntity YGap => YStandardProcessing?.DomainStaticDataEntities.OfType<XmxScalarDomainDataEntity>().FirstOrDefault(de => de.DomainParameters is DcDomainParameters);

        /// <summary>
        /// The explicit interface members expose the same X and Y gap entities under the interface
        /// types.
        /// </summary>
        IStaticDataEntity IShaftCenterlineDataEntity.XGap => XGap;

        IStaticDataEntity IShaftCenterlineDataEntity.YGap => YGap;

        IDataEntity IDualChannelDataEntity.XDataEntity => XGap;

        IDataEntity IDualChannelDataEntity.YDataEntity => YGap;

        [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), nameof(BearingClearance))]
        public PhysicalValue BearingClearance
        {
            get => GetValue<PhysicalValue>(nameof(BearingClearance));
            set => SetValue(value, nameof(BearingClearance));
        }

        /// <summary>
        /// Falls back to the Y gap when the X gap or its quantity is missing, so one gap is enough
        /// to report a quantity.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XGap?.PhysicalQuantity ?? YGap?.PhysicalQuantity;

        public override Rectifier MeasuredDataRectifier => XGap != null ? XGap.MeasuredDataRectifier : YGap?.MeasuredDataRectifier;
        public override PhysicalValue XMaxFullDisplayValue => XGap?.MaxFullDisplayValue;
        public override PhysicalValue XMinFullDisplayValue => XGap?.MinFullDisplayValue;
        public override PhysicalValue YMaxFullDisplayValue => YGap?.MaxFullDisplayValue;
        public override PhysicalValue YMinFullDisplayValue => YGap?.MinFullDisplayValue;

        /// <summary>
        /// The default limits are computed from both gaps and are null unless both gaps exist with
        /// matching units groups.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue => GetMinFullDisplayValue();

        public override PhysicalValue DefaultMaxFullDisplayValue => GetMaxFullDisplayValue();

        /// <summary>
        /// Reads the orientation of the X input sensor. Any break in the chain yields null, which
        /// is then passed on to the coordinate conversion.
        /// </summary>
        public AngleValue XSensorOrientation => (((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock?.Channel as XmxDualChannel)?.XSingleChannelSlot?.Object is
            XmxSingleChannel xmxSingleChannel
                ? xmxSingleChannel.InputChannel.SensorOrientation
                : null;

        public AngleValue YSensorOrientation => (((IXmxDataEntityOwner)EntityOwner)?.ProcessingBlock?.Channel as XmxDualChannel)?.YSingleChannelSlot?.Object is
            XmxSingleChannel xmxSingleChannel
                ? xmxSingleChannel.InputChannel.SensorOrientation
                : null;

        /// <summary>
        /// Always holds two elements, and either one may be null when its gap is not found.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] {XGap, YGap};

        public override int DeviceOutputCount => 2;

        #endregion
        #region Constructors
        public XmxShaftCenterlineDataEntity()
        {
            // 150 µm is converted into the gap quantity's default unit before it is stored.
            BearingClearance = new PhysicalValue(150, SystemUnitsProvider.Units.Micrometer).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit);
        }

        private XmxShaftCenterlineDataEntity(Guid id) : base(id)
        {
        }
        #endregion
        
        #region Methods

        public override string GetDefaultName()
        {
            return Localization.Packages.Vm600.DataEntities.DataEntityType_ShaftCenterline;
        }

        /// <summary>
        /// Offsets are subtracted first, in probe coordinates, and only then rotated. For example,
        /// x 5 with offset 2 gives 3 before the conversion.
        /// </summary>
        public override LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset)
        {
            float x2 = x - xOffset;
            float y2 = y - yOffset;

            LantariaMath.ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(XSensorOrientation, YSensorOrientation, x2, y2, out var x3, out var y3);

            return new LantariaCartesianValue(x3, y3);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // A missing X or Y gap each blocks activation with its own message. The base class
            // rules are appended.
            return new ValidationRuleSet(GetType(), new List<IValidationRule>
            {
                new IsNotNullValidationRule<XmxShaftCenterlineDataEntity, XmxScalarDomainDataEntity> (
                    ValidationResultLevel.ActivationError, n => n.XGap, _ => Localization.Packages.Vm600.Xmx.NoCompatibleXGap),
                new IsNotNullValidationRule<XmxShaftCenterlineDataEntity, XmxScalarDomainDataEntity> (
                    ValidationResultLevel.ActivationError, n => n.YGap, _ => Localization.Packages.Vm600.Xmx.NoCompatibleYGap),
                
            }, base.GetValidationRules());
        }
        
        /// <summary>
        /// Builds a radial limit from the larger absolute bound of each axis, so the full display
        /// range covers the farthest corner.
        /// </summary>
        private PhysicalValue GetMaxFullDisplayValue()
        {
            if (XGap?.PhysicalQuantity == null || YGap?.PhysicalQuantity == null)
            {
                return null;
            }

            
            // Values of different units groups cannot be combined, so no default is given.
            if (!XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup))
            {
                return null;
            }

            // All four bounds are converted to the reference unit, so the two axes are compared on
            // the same scale.
            float xGapMaxFullDisplayValue = XGap.MaxFullDisplayValue.ConvertToReference().Value;
            float xGapMinFullDisplayValue = XGap.MinFullDisplayValue.ConvertToReference().Value;
            float yGapMaxFullDisplayValue = YGap.MaxFullDisplayValue.ConvertToReference().Value;
            float yGapMinFullDisplayValue = YGap.MinFullDisplayValue.ConvertToReference().Value;
            float axisMax = Math.Max(Math.Abs(xGapMaxFullDisplayValue), Math.Abs(xGapMinFullDisplayValue));
            float radial = Math.Max(Math.Abs(yGapMaxFullDisplayValue), Math.Abs(yGapMinFullDisplayValue));

            // Example: X bounds 200 and -50 give 200, and Y bounds 120 and -160 give 160. The
            // result is sqrt(40000 + 25600), about 256.1 in the reference unit, before
            // significant-digit rounding.
            return new PhysicalValue((float)Math.Sqrt(Math.Pow(axisMax, 2) + Math.Pow(radial, 2)), XGap.PhysicalQuantity.ReferenceUnit).RoundSignificantDigits();
        }
        
        private PhysicalValue GetMinFullDisplayValue()
        {
            if (XGap?.PhysicalQuantity == null || YGap?.PhysicalQuantity == null)
            {
                return null;
            }


            if (!XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup))
            {
                return null;
            }

            // The minimum is always zero in the X gap's reference unit once both gaps are present
            // and compatible.
            return new PhysicalValue(0, XGap.PhysicalQuantity.ReferenceUnit);
        }
        #endregion

    }
}
