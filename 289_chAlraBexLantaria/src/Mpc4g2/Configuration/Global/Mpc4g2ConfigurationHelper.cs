/*
 * Collects the relays on Rlc16Device cards in the same rack as the given device whose input comes
 * from that device. A relay qualifies in one of two ways: its input is a
 * Mpc4g2LogicalFunctionBooleanEntity of this device, or it is a logical function with an input
 * gate belonging to this device.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global
{ 
	public static class Mpc4g2ConfigurationHelper
	{
		public static IEnumerable<Rlc16Relay> GetRemoteRlc16Relays(Mpc4g2Device device) {
			var rlc16Relays = new List<Rlc16Relay>();

			// The query is lazy and runs once for each AddRange below, so both passes see the same
			// active cards and relays.
			var rlc16RelaysInRack = device.Rack.Cards.ActiveElements
				.OfType<Rlc16Device>()
				.SelectMany(rlc16Device => rlc16Device.Relays.ActiveElements.OfType<Rlc16Relay>());

			// relays connected directly to the device
			rlc16Relays.AddRange(
				rlc16RelaysInRack.Where(
					rlc16Relay => rlc16Relay.Input is Mpc4g2LogicalFunctionBooleanEntity
						&& device.Equals(((Mpc4g2LogicalFunctionBooleanEntity)rlc16Relay.Input).Device)));

			// relays connected to an Or-Gate
			rlc16Relays.AddRange(
				rlc16RelaysInRack.Where(
					rlc16Relay => rlc16Relay.Input is Rlc16LogicalFunctionBooleanEntity
						&& ((Rlc16LogicalFunctionBooleanEntity)rlc16Relay.Input).LogicalFunction.InputGates.Any(
							gate =>	device.Equals(gate.BooleanEntity?.Device))));

			// The list holds the directly connected relays first, followed by the gate-connected
			// ones.
			return rlc16Relays;
		}

	}
}
