/*
 * Represents a quasi-static input channel that points at another channel instead of holding its
 * own settings. The referenced channel is read through the base class and cast to the quasi-static
 * interface. The input id is computed on every read. It is taken from the referenced channel when
 * that channel sits on the same device, otherwise from the slot index of Channel, with DynInput1
 * as the fallback. Persistence adds no properties of its own and defers entirely to the base
 * reference definition.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxQuasiStaticInputChannelReference_ClassName")]
public class XmxQuasiStaticInputChannelReference : XmxInputChannelReference, IXmxQuasiStaticInputChannel, IXmxAuxiliaryInputChannel,
        IXmxInputChannel, IVm600InputChannel, IInputChannel, IConfigurationValidable, IVm600QuasiStaticInputChannel, IVm600AuxiliaryInputChannel {
   #region Fields
      public static readonly PersistedElementDefinition<XmxQuasiStaticInputChannelReference> PersistanceDefinition;
   #endregion

   #region Properties
      public override IElementDefinition ElementDefinition => PersistanceDefinition;

      /// <summary>
      /// A null Vm600InputChannel yields null here, but a non-null channel of another type makes
      /// the cast throw InvalidCastException.
      /// </summary>
      public IVm600QuasiStaticInputChannel XmxQuasiStaticInputChannel => (IVm600QuasiStaticInputChannel)Vm600InputChannel;
      public override XmxInputId? InputId => GetInputId();
   #endregion

   #region Constructors
      #region constructor: XmxQuasiStaticInputChannelReference
         public XmxQuasiStaticInputChannelReference    ( IXmxInputChannel referencedInputChannel ) : base ( referencedInputChannel ) { }
      #endregion

      #region constructor: XmxQuasiStaticInputChannelReference
         /// <summary>
         /// Used by the persistence constructorDelegate, which has only the stored id to work with.
         /// </summary>
         public XmxQuasiStaticInputChannelReference    ( Guid id ) : base ( id ) { }
      #endregion
   #endregion

   #region functions
   #region private 
      private XmxInputId? GetInputId () {
         // The pattern match also rejects a null referenced channel, so that case falls through to
         // the slot-based lookup.
         if ( IsReferencedChannelOnTheSameDevice && XmxQuasiStaticInputChannel is IXmxQuasiStaticInputChannel quasiStaticInputChannel ) {
            return quasiStaticInputChannel.InputId;
         }

         // Covers a missing Channel, a missing Slot and the -1 index, which all mean there is no
         // usable slot.
         if ( Channel?.Slot == null || Channel.Slot.Index == -1 ) {
            return XmxInputId.DynInput1;
         }
         // The slot index maps directly onto the enum value with no range check, so index 3
         // becomes (XmxInputId)3.
         return (XmxInputId)Channel.Slot.Index;
      }
   #endregion
   #endregion

   #region class XmxQuasiStaticInputChannelReference
      /// <summary>
      /// Runs once before first use; the empty property array means only what the base definition
      /// persists is stored.
      /// </summary>
      static XmxQuasiStaticInputChannelReference () {
         PersistanceDefinition = new PersistedElementDefinition<XmxQuasiStaticInputChannelReference> (
            name: "ch.AlraBex.Lantaria.Persistance.Definitions.XmxQuasiStaticInputChannelReference.PersistanceDefinition",
            properties: new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmxQuasiStaticInputChannelReference> [] {
            },
            constructorDelegate: id => new XmxQuasiStaticInputChannelReference ( id ),
            baseDefinition: XmxInputChannelReference.PersistanceDefinition
         );
      }
   #endregion
}
