/*
 * Configures a pulse-counting tacho input channel. Its two main settings, pulses per revolution
 * and edge detection, are kept in the inherited name-keyed value store through GetValue and
 * SetValue. Both constructors call Initialize, so every new instance starts with one pulse per
 * revolution. Validation adds two activation-level range checks on pulses per revolution in front
 * of the base rules. The static definition lists six persisted properties and chains to the
 * auxiliary channel definition, so base properties are stored too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), "XmxTachoInputChannel_ClassName")]
public partial class XmxTachoInputChannel : XmxAuxiliaryInputChannel, IXmxTachoInputChannel, IXmxAuxiliaryInputChannel, IXmxInputChannel,
        IVm600InputChannel, IInputChannel, IConfigurationValidable, IVm600TachoInputChannel, ITachoInputChannel, IPulseRevolutionOwner,
        IVm600AuxiliaryInputChannel, IVm600InputChannelWithInputSignalRouting{
   #region constants
      /// <summary>
      /// These bounds give the inclusive range used by GetValidationRules. The upper bound equals
      /// Int32.MaxValue, so only the lower bound can reject an Int32 value.
      /// </summary>
      public const Int32 MIN_INCLUSIVE_PULSES_PER_REVOLUTION = 1;
      public const Int32 MAX_INCLUSIVE_PULSES_PER_REVOLUTION = Int32.MaxValue;
   #endregion

   #region Fields
      public static readonly PersistedElementDefinition<XmxTachoInputChannel> PersistanceDefinition;
   #endregion

   #region Properties

      /// <summary>
      /// Identifies this channel as an Xmx tacho node to the base configuration logic.
      /// </summary>
      protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxTachoInputChannel;

      /// <summary>
      /// Explicit interface implementation that exposes this class's Device through
      /// IVm600InputChannel.
      /// </summary>
      IVm600Card IVm600InputChannel.Device => Device;

      /// <summary>
      /// DefaultValueAttribute only describes the default and does not assign it; the value 1 is
      /// actually set by Initialize.
      /// </summary>
      [DefaultValue(1)]
      [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx), nameof(PulsesPerRevolution))]
      public Int32 PulsesPerRevolution
      {
         // Using nameof keeps the store key matched to the property name, so the getter and setter
         // always address the same entry.
         get => GetValue<Int32>(nameof(PulsesPerRevolution));
         set => SetValue(value, nameof(PulsesPerRevolution));
      }

      [LocalizedDisplayName(typeof(Base), nameof(EdgeDetection))]
      public EdgeOfDetection EdgeDetection
      {
         get => GetValue<EdgeOfDetection>(nameof(EdgeDetection));
         set => SetValue(value, nameof(EdgeDetection));
      }
      public override IElementDefinition ElementDefinition => PersistanceDefinition;
      /// <summary>
      /// A tacho channel exposes no DC scalar data entity.
      /// </summary>
      public override IVm600DeviceScalarDataEntity DcInputDataEntity
      {
         get
         {
            // InputId is evaluated and its result discarded before null is returned.
            _ = InputId;
            return null;
         }
      }


   #endregion

   #region Constructors
      #region constructor: XmxTachoInputChannel
         /// <summary>
         /// Used by the persistence constructorDelegate; Initialize runs after the base constructor
         /// has finished.
         /// </summary>
         internal XmxTachoInputChannel    ( Guid id ) : base ( id ) {
            Initialize();
         }
      #endregion

      #region constructor: XmxTachoInputChannel
         public XmxTachoInputChannel    ( ISensorChain sensorChain ) : base ( sensorChain ) {
            Initialize();
         }
      #endregion
   #endregion 
   #region functions
      #region public 
         #region function: GetValidationRules
            /// <summary>
            /// Both rules are raised at ActivationError level and are combined with the base rule
            /// set. For example, a value of 0 fails the GreaterOrEquals check against 1, while 60
            /// passes both checks.
            /// </summary>
            public override ValidationRuleSet GetValidationRules ()
               => new ValidationRuleSet (
                     GetType(), new List<IValidationRule> {
                        new ValueComparisonValidationRule<XmxTachoInputChannel> (
                           ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                           inputChannel => inputChannel.PulsesPerRevolution,
                           inputChannel => MIN_INCLUSIVE_PULSES_PER_REVOLUTION,
                           ValueComparisonType.GreaterOrEquals
                        ),
                        new ValueComparisonValidationRule<XmxTachoInputChannel> (
                           ch.AlraBex.Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                           inputChannel => inputChannel.PulsesPerRevolution,
                           inputChannel => MAX_INCLUSIVE_PULSES_PER_REVOLUTION,
                           ValueComparisonType.LessOrEquals
                        ),
                     }, base.GetValidationRules()
                  );
      #endregion
      #region public override 
         /// <summary>
         /// Adds Hardware only when it is absent, so calling this repeatedly never creates
         /// duplicates and leaves the other entries untouched.
         /// </summary>
         public override void GetViews ( List<ConfigurationView> views ) {
            if ( !views.Contains ( ConfigurationView.Hardware ) ) {
               views.Add ( ConfigurationView.Hardware );
            }
         }

         #endregion

         #endregion
      #region private 
         #region function: Initialize
            /// <summary>
            /// Sets the same value that the DefaultValue attribute advertises, so a new channel
            /// starts at the minimum valid count.
            /// </summary>
            private void Initialize () {
               this.PulsesPerRevolution = MIN_INCLUSIVE_PULSES_PER_REVOLUTION;
            }
         #endregion
      #endregion
   #endregion

   #region class XmxTachoInputChannel
      /// <summary>
      /// Only PulsesPerRevolution and EdgeDetection are marked mandatory. The four remaining
      /// entries use the shorter constructor form, which passes no isMandatory argument.
      /// </summary>
      static XmxTachoInputChannel () {
         PersistanceDefinition = new PersistedElementDefinition<XmxTachoInputChannel> (
            name: "ch.AlraBex.Lantaria.Persistance.Definitions.XmxTachoInputChannel.PersistanceDefinition",
            properties: new IPropertyDefinition<XmxTachoInputChannel> [] {
               new ObjectDefinition<XmxTachoInputChannel, int> ( 
                  name: "PulsesPerRevolution", 
                  getItem: inputChannel => inputChannel.PulsesPerRevolution, 
                  setItem: ( inputChannel, pulsesPerRevolution ) => inputChannel.PulsesPerRevolution = pulsesPerRevolution, 
                  isMandatory: true 
               ),
               new ObjectDefinition<XmxTachoInputChannel, EdgeOfDetection> ( 
                  name: "EdgeDetection", 
                  getItem: inputChannel => inputChannel.EdgeDetection, 
                  setItem: ( inputChannel, edgeDetection ) => inputChannel.EdgeDetection = edgeDetection, 
                  isMandatory: true 
               ),
               new ObjectDefinition<XmxTachoInputChannel, bool>("DebounceFilterEnabled", inputChannel => inputChannel.IsDebounceFilterEnabled, (inputChannel, enabled) => inputChannel.IsDebounceFilterEnabled = enabled),
               new ObjectDefinition<XmxTachoInputChannel, PhysicalValue>("ShaftCircumference", inputChannel => inputChannel.ShaftCircumference, (inputChannel, value) => inputChannel.ShaftCircumference = value),
               new ObjectDefinition<XmxTachoInputChannel, PhysicalValue>("ShaftProjectionOrNotchLength", inputChannel => inputChannel.ShaftProjectionOrNotchLength, (inputChannel, value) => inputChannel.ShaftProjectionOrNotchLength = value),
               new ObjectDefinition<XmxTachoInputChannel, PhysicalValue>("FastestMeasurableSpeed", inputChannel => inputChannel.FastestMeasurableSpeed, (inputChannel, value) => inputChannel.FastestMeasurableSpeed = value)
            },
            constructorDelegate: id => new XmxTachoInputChannel ( id ),
            baseDefinition: XmxAuxiliaryInputChannel.PersistanceDefinition
         );
      }
   #endregion
}
