/*
 * Represents a tacho input channel that points at another tacho channel instead of storing its own
 * settings. PulsesPerRevolution and EdgeDetection are read-only pass-throughs to the referenced
 * channel, and they fall back to 0 and to the enum default when no channel is referenced. Both
 * setters throw NotSupportedException, so these values can only be changed on the referenced
 * channel. The input id follows the same-device-then-slot rule, with AuxInput1 as the fallback.
 * Persistence adds no properties beyond the base reference definition.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Vm600.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxTachoInputChannelReference_ClassName")]
public partial class XmxTachoInputChannelReference : XmxInputChannelReference, IXmxTachoInputChannel, IXmxAuxiliaryInputChannel, IXmxInputChannel,
        IVm600InputChannel, IInputChannel, IConfigurationValidable, IVm600TachoInputChannel, ITachoInputChannel, IPulseRevolutionOwner,
        IVm600AuxiliaryInputChannel {
   #region Fields
      public static readonly PersistedElementDefinition<XmxTachoInputChannelReference> PersistanceDefinition;
   #endregion

   #region Properties
      /// <summary>
      /// Explicit interface implementation that exposes the inherited Device through
      /// IVm600InputChannel.
      /// </summary>
      IVm600Card IVm600InputChannel.Device => Device;

      /// <summary>
      /// A null Vm600InputChannel yields null, but a non-null channel that is not a tacho channel
      /// makes the cast throw.
      /// </summary>
      public IVm600TachoInputChannel Vm600TachoInputChannel => (IVm600TachoInputChannel)Vm600InputChannel;
      public override IElementDefinition ElementDefinition => PersistanceDefinition;

      public Int32 PulsesPerRevolution
      {
         // With no referenced channel, the null-conditional access gives null and ?? turns it into
         // 0. A referenced channel with 8 pulses returns 8.
         get => ((IPulseRevolutionOwner)Vm600TachoInputChannel)?.PulsesPerRevolution ?? 0;
         set => throw new NotSupportedException("You can't set this value for a reference");
      }
      public override XmxInputId? InputId => GetInputId();

      [LocalizedDisplayName(typeof(Base), nameof(EdgeDetection))]
      public EdgeOfDetection EdgeDetection {
         // With no referenced channel, this returns default(EdgeOfDetection), the enum member
         // whose value is 0.
         get => Vm600TachoInputChannel?.EdgeDetection ?? default;
         set => throw new NotSupportedException( "You can't set this value for a reference" );
      }
   #endregion

   #region Constructors
      #region constructor: XmxTachoInputChannelReference
         /// <summary>
         /// Accepts only tacho channels, which keeps the cast in Vm600TachoInputChannel valid for
         /// instances built this way.
         /// </summary>
         public XmxTachoInputChannelReference ( IVm600TachoInputChannel referencedInputChannel ) : base ( referencedInputChannel ) { }
      #endregion

      #region constructor: XmxTachoInputChannelReference
         /// <summary>
         /// Used by the persistence constructorDelegate, which has only the stored id.
         /// </summary>
         public XmxTachoInputChannelReference ( Guid id ) : base( id ) { }
      #endregion
   #endregion

   #region functions
   #region private 
      private XmxInputId? GetInputId () {
         // The pattern match also rejects null, so a missing referenced channel falls through to
         // the slot lookup.
         if ( IsReferencedChannelOnTheSameDevice && Vm600TachoInputChannel is IXmxTachoInputChannel tachoInputChannel ) {
            return tachoInputChannel.InputId;
         }

         // A missing Channel or Slot, or an index of -1, means there is no slot, and AuxInput1 is
         // used instead.
         if ( Channel?.Slot == null || Channel.Slot.Index == -1 ) {
            return XmxInputId.AuxInput1;
         }
         // The slot index is cast straight to the enum with no range check.
         return (XmxInputId)Channel.Slot.Index;
      }
   #endregion
   #endregion

   #region class XmxTachoInputChannelReference
      /// <summary>
      /// Runs once before first use; the empty property array means that only the base reference
      /// data is persisted.
      /// </summary>
      static XmxTachoInputChannelReference () {
         PersistanceDefinition = new PersistedElementDefinition<XmxTachoInputChannelReference> (
            name: "ch.AlraBex.Lantaria.Persistance.Definitions.XmxTachoInputChannelReference.PersistanceDefinition",
            properties: new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxTachoInputChannelReference> [] {
            },
            constructorDelegate: id => new XmxTachoInputChannelReference ( id ),
            baseDefinition: XmxInputChannelReference.PersistanceDefinition
         );
      }
   #endregion
}
