/*
 * Holds the monitoring data of the quad journal bearing block: three references to the dual blocks
 * in the owning quad channel's dual slots A, B and C. The references are re-read from the channel
 * whenever the parent chain changes. Validation reports each missing reference as an activation
 * error. The section reports no children and no entities of its own.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.QuadJournalBearingVibration
{
	public class XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection : XmxMonitoringConfigurationSection
	{
		public static readonly PersistedElementDefinition<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection>(nameof(XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection), new IPropertyDefinition<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection>[0], (Guid id) => new XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection(id), XmxMonitoringConfigurationSection.PersistanceDefinition, null);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// The name is fixed to the localised monitoring section label, and assignments are
		/// ignored.
		/// </summary>
		public override string Name
		{
			get
			{
				return ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.MonitoringSectionName;
			}
			set
			{
			}
		}

		/// <summary>
		/// Kept in the node's value store under the property name. HandleParentChainChanged
		/// overwrites it, as it does the other two references.
		/// </summary>
		public XmxDualShaftAbsoluteVibrationProcessingBlock XDualShaftAbsoluteVibrationProcessingBlock
		{
			get
			{
				return GetValue<XmxDualShaftAbsoluteVibrationProcessingBlock>("XDualShaftAbsoluteVibrationProcessingBlock");
			}
			set
			{
				SetValue(value, "XDualShaftAbsoluteVibrationProcessingBlock");
			}
		}

		public XmxDualShaftAbsoluteVibrationProcessingBlock YDualShaftAbsoluteVibrationProcessingBlock
		{
			get
			{
				return GetValue<XmxDualShaftAbsoluteVibrationProcessingBlock>("YDualShaftAbsoluteVibrationProcessingBlock");
			}
			set
			{
				SetValue(value, "YDualShaftAbsoluteVibrationProcessingBlock");
			}
		}

		public XmxDualShaftRelativeProcessingBlock XyDualShaftRelativeVibrationProcessingBlock
		{
			get
			{
				return GetValue<XmxDualShaftRelativeProcessingBlock>("XyDualShaftRelativeVibrationProcessingBlock");
			}
			set
			{
				SetValue(value, "XyDualShaftRelativeVibrationProcessingBlock");
			}
		}

		public XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection()
		{
		}

		public XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Left empty, so the three dual blocks are not reported as children of this section even
		/// though it refers to them.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		/// <summary>
		/// Runs the base handling first, then re-resolves each reference from the quad channel's
		/// dual slots: A to X, B to Y and C to XY. A missing link, or a block of another type, sets
		/// the property to null instead of throwing, and the validation rules then report it.
		/// </summary>
		public override void HandleParentChainChanged()
		{
			base.HandleParentChainChanged();
			XDualShaftAbsoluteVibrationProcessingBlock = ((base.ProcessingBlock?.Channel as XmxQuadChannel)?.DualChannelSlotA?.Object?.ProcessingBlock as XmxDualShaftAbsoluteVibrationProcessingBlock);
			YDualShaftAbsoluteVibrationProcessingBlock = ((base.ProcessingBlock?.Channel as XmxQuadChannel)?.DualChannelSlotB?.Object?.ProcessingBlock as XmxDualShaftAbsoluteVibrationProcessingBlock);
			XyDualShaftRelativeVibrationProcessingBlock = ((base.ProcessingBlock?.Channel as XmxQuadChannel)?.DualChannelSlotC?.Object?.ProcessingBlock as XmxDualShaftRelativeProcessingBlock);
		}

		/// <summary>
		/// Adds three not-null checks at ActivationError level on top of the base rules. The base
		/// set is passed as the parent of a new rule set keyed by the runtime type.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			ValidationRuleSet validationRules = base.GetValidationRules();
			List<IValidationRule> list = new List<IValidationRule>
			{
				new IsNotNullValidationRule<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection, XmxDualShaftAbsoluteVibrationProcessingBlock>(ValidationResultLevel.ActivationError, (XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection o) => o.XDualShaftAbsoluteVibrationProcessingBlock, null, null, null),
				new IsNotNullValidationRule<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection, XmxDualShaftAbsoluteVibrationProcessingBlock>(ValidationResultLevel.ActivationError, (XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection o) => o.YDualShaftAbsoluteVibrationProcessingBlock, null, null, null),
				new IsNotNullValidationRule<XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection, XmxDualShaftRelativeProcessingBlock>(ValidationResultLevel.ActivationError, (XmxQuadJournalBearingVibrationProcessingBlockMonitoringSection o) => o.XyDualShaftRelativeVibrationProcessingBlock, null, null, null)
			};
			return new ValidationRuleSet(GetType(), list, validationRules);
		}

		/// <summary>
		/// Adds nothing to the entity dictionary, so entities of the referenced dual blocks are not
		/// collected through this section.
		/// </summary>
		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
		}
	}
}
