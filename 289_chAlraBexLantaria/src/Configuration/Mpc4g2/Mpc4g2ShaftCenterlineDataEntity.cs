/*
 * Represents shaft centerline data built from two gap measurements. The X and Y single channels
 * are found through the owning dual channel, and the first DC-domain scalar entity of each
 * channel's monitoring block serves as that axis's gap. Physical quantity, rectifier and display
 * limits are taken from these gaps. Measured points are shifted by their offsets and rotated from
 * the probe frame into horizontal/vertical axes using each sensor's orientation. Validation warns
 * when either gap cannot be found, and a bearing clearance value is persisted with the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2ShaftCenterlineDataEntity : Mpc4g2CartesianPairDataEntity, IShaftCenterlineDataEntity, IDualChannelDataEntity
    {
        #region PersistanceDefinition

        /// <summary>
        /// Persists only BearingClearance on top of the cartesian pair definition; the factory uses
        /// the private Guid constructor, so loading does not apply the 150 µm default.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2ShaftCenterlineDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2ShaftCenterlineDataEntity>(EmbeddedStrings.GetString(29602), new IPropertyDefinition<Mpc4g2ShaftCenterlineDataEntity>[]
                {
                    new ObjectDefinition<Mpc4g2ShaftCenterlineDataEntity, PhysicalValue>(EmbeddedStrings.GetString(29534), n => n.BearingClearance, (n, v) => n.BearingClearance = v, true)
                }, 
                id => new Mpc4g2ShaftCenterlineDataEntity(id), Mpc4g2CartesianPairDataEntity.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Private properties

        /// <summary>
        /// Resolved on every read by walking owner, processing block, dual channel and X slot; any
        /// missing link or mismatched type yields null instead of throwing.
        /// </summary>
        private Mpc4g2SingleChannel XSingleChannel 
        { 
            get 
            { 
                var dualChannel = (EntityOwner as IMpc4g2DataEntityOwner)?.ProcessingBlock?.Channel as Mpc4g2DualChannel;
                return dualChannel?.XSingleChannelSlot?.Object as Mpc4g2SingleChannel;
            }
        }

        /// <summary>
        /// Same resolution as XSingleChannel, through the Y slot.
        /// </summary>
        private Mpc4g2SingleChannel YSingleChannel
        {
            get
            {
                var dualChannel = (EntityOwner as IMpc4g2DataEntityOwner)?.ProcessingBlock?.Channel as Mpc4g2DualChannel;
                return dualChannel?.YSingleChannelSlot?.Object as Mpc4g2SingleChannel;
            }
        }


        #endregion

        #region Overriden properties

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftCenterlineDataEntity;

        /// <summary>
        /// Takes the first scalar domain entity with DC domain parameters from the X channel's
        /// monitoring block; null when the channel is missing, the monitoring block owns no
        /// DC-domain entities, or none match.
        /// </summary>
        public Mpc4g2ScalarDomainDataEntity XGap
        {
            get
            {
                var goProcessingBlock = XSingleChannel?.ProcessingBlock.Monitoring as IDataEntityDcDomainOwner;
                return goProcessingBlock?.DomainStaticDataEntities.OfType<Mpc4g2ScalarDomainDataEntity>().FirstOrDefault(de => de.DomainParameters is DcDomainParameters);
            }
        }

        /// <summary>
        /// Mirror of XGap for the Y channel.
        /// </summary>
        public Mpc4g2ScalarDomainDataEntity YGap
        {
            get
            {
                var goProcessingBlock = YSingleChannel?.ProcessingBlock.Monitoring as IDataEntityDcDomainOwner;
                return goProcessingBlock?.DomainStaticDataEntities.OfType<Mpc4g2ScalarDomainDataEntity>().FirstOrDefault(de => de.DomainParameters is DcDomainParameters);
            }
        }

        /// <summary>
        /// Explicit interface members return the same gap entities, typed for the centerline and
        /// dual-channel interfaces.
        /// </summary>
        IStaticDataEntity IShaftCenterlineDataEntity.XGap => XGap;
        IStaticDataEntity IShaftCenterlineDataEntity.YGap => YGap;
        IDataEntity IDualChannelDataEntity.XDataEntity => XGap;
        IDataEntity IDualChannelDataEntity.YDataEntity => YGap;

        [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements), "BearingClearance")]
        public PhysicalValue BearingClearance
        {
            get { return GetValue<PhysicalValue>(EmbeddedStrings.GetString(28409)); }
            set { SetValue(value, EmbeddedStrings.GetString(29242)); }
        }

        /// <summary>
        /// Falls back to the Y gap both when XGap is null and when its quantity is null.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XGap?.PhysicalQuantity ?? YGap?.PhysicalQuantity;

        /// <summary>
        /// Unlike PhysicalQuantity, this falls back to Y only when XGap itself is null; an X gap
        /// with a null rectifier still yields null.
        /// </summary>
        public override Rectifier MeasuredDataRectifier => XGap != null ? XGap.MeasuredDataRectifier : YGap?.MeasuredDataRectifier;

        /// <summary>
        /// Per-axis limits come straight from the matching gap and are null when that gap is
        /// missing.
        /// </summary>
        public override PhysicalValue XMaxFullDisplayValue => XGap?.MaxFullDisplayValue;

        public override PhysicalValue XMinFullDisplayValue => XGap?.MinFullDisplayValue;

        public override PhysicalValue YMaxFullDisplayValue => YGap?.MaxFullDisplayValue;

        public override PhysicalValue YMinFullDisplayValue => YGap?.MinFullDisplayValue;

        /// <summary>
        /// Combined defaults come from the private helpers at the end of the class and need both
        /// gaps.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue => GetMinFullDisplayValue();

        public override PhysicalValue DefaultMaxFullDisplayValue => GetMaxFullDisplayValue();

        /// <summary>
        /// Read directly from the X single channel's input channel each time; null if the owner
        /// chain is incomplete.
        /// </summary>
        public AngleValue XSensorOrientation
        {
            get
            {
                var dualChannel = (EntityOwner as IMpc4g2DataEntityOwner)?.ProcessingBlock?.Channel as Mpc4g2DualChannel;
                Mpc4g2SingleChannel singleChannel = dualChannel?.XSingleChannelSlot?.Object as Mpc4g2SingleChannel;
                return singleChannel?.InputChannel.SensorOrientation;
            }
        }

        public AngleValue YSensorOrientation
        {
            get
            {
                var dualChannel = (EntityOwner as IMpc4g2DataEntityOwner)?.ProcessingBlock?.Channel as Mpc4g2DualChannel;
                Mpc4g2SingleChannel singleChannel = dualChannel?.YSingleChannelSlot?.Object as Mpc4g2SingleChannel;
                return singleChannel?.InputChannel.SensorOrientation;
            }
        }

        /// <summary>
        /// Always a two-element array, and either element may be null when a gap cannot be
        /// resolved.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { XGap, YGap };

        #endregion

        #region Constructors

        public Mpc4g2ShaftCenterlineDataEntity()
        {
            // Only new entities get this default: 150 micrometres converted into the gap
            // quantity's default unit.
            BearingClearance = new PhysicalValue(150f, SystemUnitsProvider.Units.Micrometer, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit);
        }

        /// <summary>
        /// Reserved for the persistence factory; the stored BearingClearance is restored afterwards
        /// instead of the default.
        /// </summary>
        private Mpc4g2ShaftCenterlineDataEntity(Guid id) : base(id)
        {
        }

        #endregion

        #region Overriden methods

        public override string GetDefaultName()
        {
            return ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities.DataEntityType_ShaftCenterline;
        }

        /// <summary>
        /// Offsets are removed before rotation, so x = 100 with xOffset = 20 is converted as 80;
        /// the rotation uses both sensor orientations, so each output axis may depend on both
        /// inputs.
        /// </summary>
        public override LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset)
        {
            float xWoOffset = x - xOffset;
            float yWoOffset = y - yOffset;

            LantariaMath.ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(
                XSensorOrientation, YSensorOrientation,
                xWoOffset, yWoOffset,
                out var xConverted, out var yConverted);

            return new LantariaCartesianValue(xConverted, yConverted);
        }

        /// <summary>
        /// Appends two warning-level null checks for the gaps to the base rule set, with separate
        /// messages for the X and Y axes.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRuleSet = base.GetValidationRules();
            return new ValidationRuleSet(
                GetType(),
                new List<IValidationRule>
                {
                    new IsNotNullValidationRule<Mpc4g2ShaftCenterlineDataEntity, Mpc4g2ScalarDomainDataEntity>(
                        ValidationResultLevel.Warning,
                        e => e.XGap,
                        _ => ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.NoCompatibleXGap),
                    new IsNotNullValidationRule<Mpc4g2ShaftCenterlineDataEntity, Mpc4g2ScalarDomainDataEntity>(
                        ValidationResultLevel.Warning,
                        e => e.YGap,
                        _ => ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.NoCompatibleYGap),
                }, baseRuleSet);
        }

        /// <summary>
        /// The maximum is the length of the vector formed by each axis's largest magnitude. For
        /// example, X from −100 to 50 gives 100 and Y from 0 to 75 gives 75, so the result is
        /// √(100² + 75²) = 125, rounded to significant digits.
        /// </summary>
        private PhysicalValue GetMaxFullDisplayValue()
        {
            if (XGap?.PhysicalQuantity == null || YGap?.PhysicalQuantity == null)
            {
                return null;
            }
            // Differing units groups would make the reference values incomparable, so no default
            // is given.
            if (!XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup))
            {
                return null;
            }

            // Converting every limit to the reference unit puts both axes on one scale; the result
            // is then expressed in X's reference unit.
            var xGapMaxFdv = XGap.MaxFullDisplayValue.ConvertToReference().Value;
            var xGapMinFdv = XGap.MinFullDisplayValue.ConvertToReference().Value;

            var yGapMaxFdv = YGap.MaxFullDisplayValue.ConvertToReference().Value;
            var yGapMinFdv = YGap.MinFullDisplayValue.ConvertToReference().Value;

            var maxAbsX = Math.Max(Math.Abs(xGapMaxFdv), Math.Abs(xGapMinFdv));
            var maxAbsY = Math.Max(Math.Abs(yGapMaxFdv), Math.Abs(yGapMinFdv));

            var maxValue = (float)Math.Sqrt(Math.Pow(maxAbsX, 2) + Math.Pow(maxAbsY, 2));
            return new PhysicalValue(maxValue, XGap.PhysicalQuantity.ReferenceUnit, true).RoundSignificantDigits();
        }

        /// <summary>
        /// A distance from the centre cannot be negative, so the lower limit is zero when both gaps
        /// share a units group, and null otherwise.
        /// </summary>
        private PhysicalValue GetMinFullDisplayValue()
        {
            if (XGap?.PhysicalQuantity == null || YGap?.PhysicalQuantity == null)
            {
                return null;
            }
            if (XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup))
            {
                return new PhysicalValue(0, XGap.PhysicalQuantity.ReferenceUnit, true);
            }
            return null;
        }

        #endregion
    }
}
