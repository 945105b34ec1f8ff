/*
 * Defines the abstract configuration node for a single-channel custom dynamic processing block.
 * Its protection and monitoring sections and its selected signal coupling are read from and
 * written to the base class's named-value store. The static constructor builds the persistence
 * definition and the descriptor once, and the instance overrides hand them out. Explicit interface
 * members expose the same sections and input channel under the shaft absolute vibration interface
 * types, casting the channel to its dynamic form.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using PhysicalQuantity = ch.AlraBex.Lantaria.PhysicalQuantity;
using Localization=ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Represents an MPC4G2 Dynamic Custom processing block 
    /// </summary>
    public abstract class Mpc4g2DynamicCustomProcessingBlock :
        Mpc4g2SingleProcessingBlock
        , IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock
        , IDynamicMultiSignalCouplingProcessingBlock
    {
        /// <summary>
        /// Icon for the descriptor, given as a WPF pack URI that resolves to an image inside the
        /// Lantaria.Resources assembly; it is parsed once, when the static constructor creates the
        /// Uri.
        /// </summary>
        private const string ICON_PATH = "pack://application:,,,/Lantaria.Resources;component/Packages/Vm600/Processings/custom_thumbnail.png";

        /// <summary>
        /// Persistence definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DynamicCustomProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Mpc4g2DynamicCustomProcessingBlock descriptor. 
        /// </summary>
        public static readonly SingleChannelProcessingBlockDescriptor Descriptor;

        #region Properties

        /// <summary>
        /// Gets the Protection section
        /// </summary>
        public Mpc4g2DynamicCustomProcessingBlockProtectionSection Protection { get { return GetValue<Mpc4g2DynamicCustomProcessingBlockProtectionSection>("Protection"); } } 
         
        /// <summary>
        /// Gets the Protection section
        /// </summary>
        IMpc4g2ShaftAbsoluteVibrationSingleChannelProtectionSection IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock.Protection { get { return Protection; } }

        /// <summary>
        /// Gets the Monitoring section
        /// </summary>
        public Mpc4g2DynamicCustomProcessingBlockMonitoringSection Monitoring { get { return GetValue<Mpc4g2DynamicCustomProcessingBlockMonitoringSection>("Monitoring"); } }

        /// <summary>
        /// Gets the Monitoring section
        /// </summary>
        IMpc4g2ShaftAbsoluteVibrationSingleChannelMonitoringSection IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock.Monitoring { get { return Monitoring; } }

        /// <summary>
        /// Flag combination allowing either a radial or an axial sensor position for this block.
        /// </summary>
        public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial | SensorPositionOption.Axial;

        #endregion

        #region Overrides from CopyableObject

        /// <summary>
        /// Gets the persistence definition of this element
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
                 
        /// <summary>
        /// Gets ProcessingBlockDescriptor
        /// </summary>
        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;
        #endregion

        #region Overrides from ChannelContainerProcessingBlock

        /// <summary>
        /// Gets the input channel
        /// </summary>
        public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)Channel)?.InputChannel;

        /// <summary>
        /// The direct cast passes a null channel through, but it throws InvalidCastException if the
        /// channel is not an IMpc4g2DynamicInputChannel.
        /// </summary>
        IMpc4g2DynamicInputChannel IMpc4g2ShaftAbsoluteVibrationSingleChannelProcessingBlock.InputChannel => (IMpc4g2DynamicInputChannel)InputChannel;

        /// <summary>
        /// Gets the physical quantity of the input
        /// </summary>
        public PhysicalQuantity PhysicalQuantity => ((IInputChannel)InputChannel)?.PhysicalQuantity;

        /// <summary>
        /// Gets the Image.
        /// </summary>
        public override Uri Image => Descriptor.Image;

        /// <summary>
        /// The current signal coupling
        /// </summary>
        [DependsOnProperty(nameof(SelectedCoupling))]
        public override SignalCoupling Coupling => SelectedCoupling;

        /// <summary>
        /// The current signal coupling
        /// </summary>
        public SignalCoupling SelectedCoupling
        {
            // The value is keyed by nameof(SelectedCoupling), the same name the persistence
            // definition uses, so renaming the property keeps the stored and persisted keys
            // matched.
            get { return GetValue<SignalCoupling>(nameof(SelectedCoupling)); }
            // Because Coupling is marked as depending on this property, changes here also apply to
            // Coupling, which simply returns this value.
            set { SetValue(value, nameof(SelectedCoupling)); }
        }
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        protected Mpc4g2DynamicCustomProcessingBlock()
        {
           // Only the parameterless constructor sets ACVelocity; the Guid constructor leaves the
           // stored value to the base class and to whatever persistence loads. The descriptor's
           // coupling is a separate value, ACAccelerationCustomDynamics.
           SelectedCoupling = SignalCoupling.ACVelocity;
        }
        /// <summary>
        ///  Constructor with id
        /// </summary>
        protected Mpc4g2DynamicCustomProcessingBlock(Guid id)
            : base(id)
        {
        }


        /// <summary>
        /// Gets the protection section
        /// </summary>
        /// <returns></returns>
        public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
        {
            // Hands back the typed Protection section through the base class's protection
            // interface.
            return Protection;
        }

        /// <summary>
        /// Gets the monitoring section
        /// </summary>
        /// <returns></returns>
        public override IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
        {
            // Hands back the typed Monitoring section through the base class's monitoring
            // interface.
            return Monitoring;
        }

        /// <summary>
        /// Gets the children
        /// </summary>
        /// <param name="children"></param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Children appear in this order: the base class's nodes first, then Protection, then
            // Monitoring when it is present.
            base.GetChildren(children);
            children.Add(Protection);
            // Only Monitoring is checked for null before it is added; Protection is added as it
            // is.
            if (Monitoring != null)
            {
                children.Add(Monitoring);
            }
        }

        /// <summary>
        /// Runs once before first use of the type, so PersistanceDefinition and Descriptor are set
        /// before any instance override reads them.
        /// </summary>
        static Mpc4g2DynamicCustomProcessingBlock()
        {
            var definitionName = "Mpc4g2DynamicCustomProcessingBlock";

            // Lists the one property this type adds to persistence, SelectedCoupling, with a
            // getter and setter lambda that pass through the public property.
            var definition 
                = new IPropertyDefinition<Mpc4g2DynamicCustomProcessingBlock>[]
                    {
                        new ObjectDefinition<Mpc4g2DynamicCustomProcessingBlock, SignalCoupling>(nameof(SelectedCoupling),
                                                                                                 i => i.SelectedCoupling,
                                                                                                 (i, v) => i.SelectedCoupling = v,
                                                                                                 true)
                    };

            // Passes Mpc4g2SingleProcessingBlock's definition along with this type's own
            // properties, so the properties defined there are handled together with
            // SelectedCoupling.
            PersistanceDefinition
                = new PersistedElementDefinition<Mpc4g2DynamicCustomProcessingBlock>(definitionName,
                                                                                     definition,
                                                                                     Mpc4g2SingleProcessingBlock.PersistanceDefinition,
                                                                                     null);

            // Builds the descriptor from the localized display name, the custom sensor family, the
            // icon, a coupling value and this block's node type; the Image override returns this
            // descriptor's image.
            Descriptor = new SingleChannelProcessingBlockDescriptor(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.Dynamic_Custom_Name,
                                                                    ProcessingBlockFamilies.CustomSensor,
                                                                    new Uri(ICON_PATH),
                                                                    SignalCoupling.ACAccelerationCustomDynamics,
                                                                    Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicCustomProcessingBlock, true);
        }

        #region Implementation of IPoint

        /// <summary>
        /// Explicit IPoint member that forwards to the base class's GetEntities and returns its
        /// dictionary of entities keyed by Guid.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>() => base.GetEntities<TEntity>();

        #endregion
    }
}
