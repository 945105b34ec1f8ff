/*
 * Describes a configuration element that groups four single channels in slots A to D. A static
 * constructor builds its persistence definition once, and instances are created either directly or
 * from a stored id. Validation adds rules on top of the inherited ones. All four slots and their
 * channel objects must be filled. The high-pass analog filters of channels B, C and D must each
 * equal channel A's, or activation fails.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;

	using Common.Configuration;
	using Common.Configuration.Slots;
	using Common.Configuration.Validation;
	using Common.Configuration.ValidationFramework.Rules;
	using Localization.Packages.Vm600;
	using ObjectDefinition;
	using ObjectDefinition.PropertyDefinition;
	using Persistance.Definitions;

	[LocalizedDisplayName(typeof(Xmx), "XmxDynamicQuadChannel_Name")]
	public class XmxDynamicQuadChannel : XmxQuadChannel
	{
		/// <summary>
		/// Built once in the static constructor. ElementDefinition returns it for every instance.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxDynamicQuadChannel> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType
		{
			get { return XmxConfigurationNodeTypeProvider.XmxDynamicQuadChannel; }
		}

		public override IElementDefinition ElementDefinition
		{
			get { return XmxDynamicQuadChannel.PersistanceDefinition; }
		}

		static XmxDynamicQuadChannel()
		{
			// Declares no properties of its own and hands over XmxQuadChannel's definition
			// alongside a factory that rebuilds an instance from its stored id.
			PersistanceDefinition = new PersistedElementDefinition<XmxDynamicQuadChannel>(
				"XmxDynamicQuadChannel", new IPropertyDefinition<XmxDynamicQuadChannel>[]
				{
				}, id => new XmxDynamicQuadChannel(id), XmxQuadChannel.PersistanceDefinition);
		}

		public XmxDynamicQuadChannel()
		{
		}

		/// <summary>
		/// Used by the persistence factory so a recreated element keeps the identity it was saved
		/// with.
		/// </summary>
		internal XmxDynamicQuadChannel(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Gets the inherited rule set first and wraps it with this type's rules rather than
		/// replacing it.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			var ruleSet = base.GetValidationRules();

			// Rules run in three tiers. The first checks that each slot is set. The second checks
			// each slot's object, but only when that slot exists, so its expression never
			// dereferences a null slot. The third compares filters, guarded with ?. so both
			// objects must exist. For example, an empty slot B fails the B slot rule and skips B's
			// object check and the A–B filter comparison, while the A–C and A–D comparisons still
			// run.
			var ownRules = new List<IValidationRule>
			{
				new IsNotNullValidationRule<XmxDynamicQuadChannel, Slot<XmxChannel>>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotA),
				new IsNotNullValidationRule<XmxDynamicQuadChannel, Slot<XmxChannel>>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotB),
				new IsNotNullValidationRule<XmxDynamicQuadChannel, Slot<XmxChannel>>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotC),
				new IsNotNullValidationRule<XmxDynamicQuadChannel, Slot<XmxChannel>>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotD),

				new IsNotNullValidationRule<XmxDynamicQuadChannel, XmxChannel>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotA.Object,
					dc => dc.SingleChannelSlotA != null),
				new IsNotNullValidationRule<XmxDynamicQuadChannel, XmxChannel>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotB.Object,
					dc => dc.SingleChannelSlotB != null),
				new IsNotNullValidationRule<XmxDynamicQuadChannel, XmxChannel>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotC.Object,
					dc => dc.SingleChannelSlotC != null),
				new IsNotNullValidationRule<XmxDynamicQuadChannel, XmxChannel>(
					ValidationResultLevel.ActivationError,
					dc => dc.SingleChannelSlotD.Object,
					dc => dc.SingleChannelSlotD != null),

				new EqualsValidationRule<XmxDynamicQuadChannel, PhysicalValue>(
					ValidationResultLevel.ActivationError,
					dc => ((IXmxDynamicInputChannel)dc.SingleChannelSlotA.Object.ProcessingBlock.InputChannel).
						HighPassAnalogFilter,
					dc => ((IXmxDynamicInputChannel)dc.SingleChannelSlotB.Object.ProcessingBlock.InputChannel).
						HighPassAnalogFilter,
					_ => Localization.Packages.Vm600.Base.ProcessingsMustHaveSameHighPassAnalogFilterValidation,
					dc => dc.SingleChannelSlotA?.Object != null && dc.SingleChannelSlotB?.Object != null),
				new EqualsValidationRule<XmxDynamicQuadChannel, PhysicalValue>(
					ValidationResultLevel.ActivationError,
					dc => ((IXmxDynamicInputChannel)dc.SingleChannelSlotA.Object.ProcessingBlock.InputChannel).
						HighPassAnalogFilter,
					dc => ((IXmxDynamicInputChannel)dc.SingleChannelSlotC.Object.ProcessingBlock.InputChannel).
						HighPassAnalogFilter,
					_ => Localization.Packages.Vm600.Base.ProcessingsMustHaveSameHighPassAnalogFilterValidation,
					dc => dc.SingleChannelSlotA?.Object != null && dc.SingleChannelSlotC?.Object != null),
				new EqualsValidationRule<XmxDynamicQuadChannel, PhysicalValue>(
					ValidationResultLevel.ActivationError,
					dc => ((IXmxDynamicInputChannel)dc.SingleChannelSlotA.Object.ProcessingBlock.InputChannel).
						HighPassAnalogFilter,
					dc => ((IXmxDynamicInputChannel)dc.SingleChannelSlotD.Object.ProcessingBlock.InputChannel).
						HighPassAnalogFilter,
					_ => Localization.Packages.Vm600.Base.ProcessingsMustHaveSameHighPassAnalogFilterValidation,
					dc => dc.SingleChannelSlotA?.Object != null && dc.SingleChannelSlotD?.Object != null)
			};

			// GetType() tags the set with the runtime type, and the base set is nested inside it.
			return new ValidationRuleSet(
				GetType(),
				ownRules,
				ruleSet);
		}
	}
}
