using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Describes the monitoring section of a dual bearing absolute processing block
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "MonitoringSection")]
    public class Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection : Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection> PersistanceDefinition;

        /// <inheritdoc />
        /// <seealso cref="P:ch.AlraBex.Lantaria.Persistance.Definitions.IConfigurable.ElementDefinition" />
        public override IElementDefinition ElementDefinition
        {
            // Returns the Sil definition so this section persists as the Sil type.
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Public Properties - Persistance

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// The property list is empty, so this section stores nothing beyond the inherited
        /// definition passed as the last argument.
        /// </summary>
        static Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection>[] {
            };

            // The key string identifies stored data for this section. The factory lambda rebuilds
            // instances through the Guid constructor when the parent block's Monitoring entry is
            // loaded.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection>("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DualBearingAbsoluteProcessingBlockMonitoringSection.Definition", objects, id => new Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection(id),
                                                                                                                                  Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection" />.
        /// </summary>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection" /> class.
        /// </summary>
        /// <param name="id">The ID of the current <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection">processing block</see>.</param>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection(Guid id) : base(id)
        {
        }

        #endregion Construction and Initialization

        #region Public Methods

        #region Public Methods - Base class implementation

        /// <summary>
        /// Indicates whether this configurable object is involved in a particular set of LANTARIA devices, using array params.
        /// </summary>
        /// <param name="devices">The devices that we want to test for involvement. Can be single or multiple devices.</param>
        /// <returns>
        /// <c>true</c> if this configurable object is involved in one of the <paramref name="devices">specified devices</paramref>; otherwise <c>false</c>.
        /// </returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // An empty device list gives false, a null one throws from the List constructor, and
            // only the Sil device type counts as involved.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
