/*
 * Defines the protection section of the standard MPC4G2 speed processing block. It adds no
 * persisted properties of its own and reuses the speed protection section definition as its base.
 * It limits its device involvement to the standard MPC4G2 device type, matching the check made by
 * the speed processing block that holds it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed
{
   [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
   public class Mpc4g2StandardSpeedProcessingBlockProtectionSection
      : Mpc4g2SpeedProcessingBlockProtectionSection
   {
      /// <summary>
      /// The empty property array means everything persisted comes from the base definition, and
      /// the factory builds instances through the id constructor.
      /// </summary>
      public static readonly PersistedElementDefinition<Mpc4g2StandardSpeedProcessingBlockProtectionSection>
         PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardSpeedProcessingBlockProtectionSection>(
               PersistanceConstants.Lantaria.Vm600.Mpc4g2.SpeedProcessingBlockProtectionSection,
               new IPropertyDefinition<Mpc4g2StandardSpeedProcessingBlockProtectionSection>[] { },
               id => new Mpc4g2StandardSpeedProcessingBlockProtectionSection(id),
               Mpc4g2SpeedProcessingBlockProtectionSection.PersistanceDefinition);

      /// <summary>
      /// Gets the element definition.
      /// </summary>
      /// <value>The element definition.</value>
      public override IElementDefinition ElementDefinition
      {
         get { return PersistanceDefinition; }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="Mpc4g2StandardSpeedProcessingBlockProtectionSection"/> class.
      /// </summary>
      public Mpc4g2StandardSpeedProcessingBlockProtectionSection()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="Mpc4g2StandardSpeedProcessingBlockProtectionSection"/> class.
      /// Used to create explicit child nodes.
      /// </summary>
      /// <param name="id">The id.</param>
      public Mpc4g2StandardSpeedProcessingBlockProtectionSection(Guid id)
         : base(id)
      {
      }

      public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
      {
         // Contains compares using the element type's equality; when several device types are
         // passed, one match is enough, and an empty list gives false.
         return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
      }
   }
}
