using System;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2 {
/// <summary>
/// This type defines no persisted properties of its own, so its definition list is empty and
/// everything it persists is inherited from the dual quasi-static block.
/// </summary>
public abstract class Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock :
                      Mpc4g2DualQuasiStaticProcessingBlock {
	#region Persistance Definition

	/// <summary>
	/// Ninja-i metadata about this <see cref="Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock" /> type.
	/// Via this - we can find out the type's name and ObjectDefinition if we
	/// don't have ready access to it ourselves. Useful in generic functions.
	/// </summary>
	public static readonly
		PersistedElementDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock>
		PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock>(nameof(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock),
				new IPropertyDefinition<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock>[] {
				},
				Mpc4g2DualQuasiStaticProcessingBlock.PersistanceDefinition);

	/// <summary>
	/// Get the configured for persistance <see cref="ObjectDefinition" />,
	/// including all our <see cref="PropertyDefinition" />s.
	/// </summary>
	/// <value>The <see cref="ObjectDefinition" />.</value>
	public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

	#endregion Persistance Definition

	public sealed override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste) {
		// Only a channel whose processing block is a position measurement can be pasted; a null
		// channel, or one without a processing block, gives false. The destination slot plays no
		// part in the decision.
		return channelToPaste?.ProcessingBlock is Mpc4g2PositionProcessingBlock;
	}

	#region Serialized Properties
	
	/// <summary>
	/// This property stores the proximity sensors protection configuration.
	/// </summary>
	/// <value>The proximity sensor protection configuration.</value>
	public Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection Protection {
		// The getter and setter must use the same key, here the property name, or a stored value
		// would not be read back.
		get { return GetValue<Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection>(nameof(Protection)); }
		protected set { SetValue(value, "Protection"); }
	}
	#endregion

	#region Ctor
	/// <summary>
	/// The parent dual channel is set at construction, before anything reads the block's settings.
	/// </summary>
	protected Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock(Mpc4g2DualChannel dualChannel) { Parent = dualChannel; }

	internal Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock(Guid id) :
		base(id) {
	}
	#endregion Ctor

}
}
