/*
 * Defines an abstract auxiliary channel on top of Mpc4g2InputChannel that fixes its DC input
 * ranges at 20 V and 25 mA and limits sensor supply choices to +24 V and -24 V. Its persistence
 * definition is registered under its own name with the base channel's definition as second
 * argument, and ElementDefinition returns it. Both constructors forward a sensor chain or an id to
 * the base.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
   public abstract class Mpc4g2AuxiliaryInputChannel : Mpc4g2InputChannel
   {
      #region Fields

      public static readonly PersistedElementDefinition<Mpc4g2AuxiliaryInputChannel> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AuxiliaryInputChannel>(
        "Mpc4g2AuxiliaryInputChannel", Mpc4g2InputChannel.PersistanceDefinition);
      #endregion

      #region Constructors

      protected Mpc4g2AuxiliaryInputChannel(ISensorChain sensorChain) : base(sensorChain)
      {
      }

      protected Mpc4g2AuxiliaryInputChannel(Guid id) : base(id)
      {
      }
      #endregion

      protected override IEnumerable<PhysicalValue> SensorPowerSupplyDevicePossibleValues => _sensorPowerSupplyDevicePossibleValues;
      /// <summary>
      /// Held in one static array, so every auxiliary channel instance reports the same two supply
      /// options.
      /// </summary>
      private static readonly IEnumerable<PhysicalValue> _sensorPowerSupplyDevicePossibleValues = new[] { new PhysicalValue(24, SystemUnitsProvider.Units.Volt, true), new PhysicalValue(-24, SystemUnitsProvider.Units.Volt, true) };


      public override IElementDefinition ElementDefinition => PersistanceDefinition;

      public override PhysicalValue VoltageDcInputRange => new PhysicalValue(20, SystemUnitsProvider.Units.Volt, true);

      public override PhysicalValue CurrentDcInputRange => new PhysicalValue(25, SystemUnitsProvider.Units.Milliampere, true);
   }
}
