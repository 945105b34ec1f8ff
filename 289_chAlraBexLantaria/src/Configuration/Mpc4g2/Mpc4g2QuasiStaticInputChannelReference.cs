/*
 * Refers to a quasi-static input channel of an Mpc4g2 and exposes that channel's input id through
 * the base reference. The persistence definition is built once in the static constructor. It
 * declares no properties of its own, passes the base reference's definition along, and recreates
 * instances from a Guid through the id constructor.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

#nullable enable
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	[global::ch.AlraBex.Lantaria.LocalizedDisplayNameAttribute(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2), "Mpc4g2QuasiStaticInputChannelReference_ClassName")]
	public class Mpc4g2QuasiStaticInputChannelReference : Mpc4g2InputChannelReference, IMpc4g2QuasiStaticInputChannel, IMpc4g2AuxiliaryInputChannel, IMpc4g2InputChannel
	{
		/// <summary>
		/// Shared by every instance; ElementDefinition hands it to callers.
		/// </summary>
		public static readonly global::ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2QuasiStaticInputChannelReference> PersistanceDefinition;

#nullable disable
		public override global::ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
		{
			get
			{
				return Mpc4g2QuasiStaticInputChannelReference.PersistanceDefinition;
			}
		}

		public IMpc4g2QuasiStaticInputChannel Mpc4g2QuasiStaticInputChannel
		{
			get
			{
				// The cast throws InvalidCastException if the base holds a channel that does not
				// implement IMpc4g2QuasiStaticInputChannel.
				return (IMpc4g2QuasiStaticInputChannel)base.Mpc4g2InputChannel;
			}
		}

		public override Mpc4g2InputId InputId
		{
			get
			{
				// Each read goes through the cast above, so it follows the currently referenced
				// channel.
				return this.Mpc4g2QuasiStaticInputChannel.InputId;
			}
		}

		public Mpc4g2QuasiStaticInputChannelReference(IMpc4g2InputChannel referencedInputChannel)
			: base(referencedInputChannel)
		{
		}

		/// <summary>
		/// The persistence factory lambda in the static constructor calls this constructor.
		/// </summary>
		public Mpc4g2QuasiStaticInputChannelReference(Guid id)
			: base(id)
		{
		}

		static Mpc4g2QuasiStaticInputChannelReference()
		{
			Mpc4g2QuasiStaticInputChannelReference.PersistanceDefinition = new global::ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2QuasiStaticInputChannelReference>("{3DB16FDA-C1E1-4E00-A6FC-B99109464F59}", new global::ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2QuasiStaticInputChannelReference>[0], new Func<Guid, global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2QuasiStaticInputChannelReference>((Guid id) => new global::ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2QuasiStaticInputChannelReference(id)), Mpc4g2InputChannelReference.PersistanceDefinition, null);
		}
	}
}
