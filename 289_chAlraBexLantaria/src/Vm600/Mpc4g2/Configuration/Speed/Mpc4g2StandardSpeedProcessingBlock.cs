/*
 * Defines the standard MPC4G2 speed processing block. It pairs a persistence definition, which
 * adds a single Protection child to the inherited speed block definition, with a static descriptor
 * that supplies the image, coupling and processing-block descriptor. The Protection section is
 * kept in the base class value store under the key "Protection". From outside the class it can be
 * replaced only through SetProtectionSection, which accepts only the standard speed protection
 * section type. The block reports itself as part of a device only for the standard MPC4G2 device
 * type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed
{
   [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "SpeedProcessingBlock_Name")]
   public class Mpc4g2StandardSpeedProcessingBlock
      : Mpc4g2SpeedProcessingBlock
   {
      /// <summary>
      /// The Protection entry reads and writes through the property. The factory uses the id
      /// constructor, which creates no section, so for a block built by this factory the setter
      /// given here is the only path within the definition that assigns Protection.
      /// </summary>
      public static readonly PersistedElementDefinition<Mpc4g2StandardSpeedProcessingBlock> PersistanceDefinition =
         new PersistedElementDefinition<Mpc4g2StandardSpeedProcessingBlock>(
            PersistanceConstants.Lantaria.Vm600.Mpc4g2.SpeedProcessingBlock,
            new IPropertyDefinition<Mpc4g2StandardSpeedProcessingBlock>[]
            {
               new ObjectDefinition<Mpc4g2StandardSpeedProcessingBlock, Mpc4g2StandardSpeedProcessingBlockProtectionSection>("Protection",
                  processingBlock => processingBlock.Protection, (processingBlock, protection) => processingBlock.Protection = protection, true)
            },
            id => new Mpc4g2StandardSpeedProcessingBlock(id), Mpc4g2SpeedProcessingBlock.PersistanceDefinition);

      /// <summary>
      /// Shared by every instance. Image and Coupling copy its values when each block is
      /// constructed, while ProcessingBlockDescriptor reads the field on each call.
      /// </summary>
      public static SingleChannelProcessingBlockDescriptor Descriptor =
         new SingleChannelProcessingBlockDescriptor(
            Localization.Packages.Vm600.ProcessingBlocks.SpeedProcessingBlock_Name,
            ProcessingBlockFamilies.Tachometer,
            new Uri("ms-appx:///Vm600/Vm600_InputModule_Slot.png"),
            SignalCoupling.PermanentBias,
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SpeedProcessingBlock,
            true);

      public override Uri Image { get; } = Descriptor.Image;

      public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

      /// <summary>
      /// Gets the processing block descriptor.
      /// </summary>
      /// <value>The processing block descriptor.</value>
      public override ProcessingBlockDescriptor ProcessingBlockDescriptor
      {
         get { return Descriptor; }
      }

      /// <summary>
      /// Gets the element definition.
      /// </summary>
      /// <value>The element definition.</value>
      public override IElementDefinition ElementDefinition
      {
         get { return PersistanceDefinition; }
      }

      public Mpc4g2StandardSpeedProcessingBlockProtectionSection Protection
      {
         get => GetValue<Mpc4g2StandardSpeedProcessingBlockProtectionSection>("Protection");
         // The key must match the one the getter uses. Because the setter is private, the only
         // writers are the constructor, SetProtectionSection and the persistence definition.
         private set => SetValue(value, "Protection");
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="Mpc4g2StandardSpeedProcessingBlock"/> class.
      /// </summary>
      public Mpc4g2StandardSpeedProcessingBlock()
      {
         // Only this constructor supplies a default empty section; the id constructor leaves
         // Protection unset.
         Protection = new Mpc4g2StandardSpeedProcessingBlockProtectionSection();
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="Mpc4g2StandardSpeedProcessingBlock"/> class.
      /// Used to create explicit child nodes.
      /// </summary>
      /// <param name="id">The id.</param>
      public Mpc4g2StandardSpeedProcessingBlock(Guid id)
         : base(id)
      {
      }

      public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
      {
         // A null argument also fails the type pattern, so null is rejected with the same
         // ArgumentException as a section of the wrong type.
         if (!(protectionSection is Mpc4g2StandardSpeedProcessingBlockProtectionSection deviceProtectionSection))
         {
            throw new ArgumentException("The protection section must be of type protection section for speed processing block (MPC4G2).");
         }
         Protection = deviceProtectionSection;
      }

      public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
      {
         // Returns true only when the standard MPC4G2 type is among the arguments; an empty
         // argument list yields false.
         return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
      }
   }
}
