/*
 * Turns pairs of Mpc4g2 scalar items into shaft-centerline data items, treating the x and y
 * amplitudes as one Cartesian point. Reading and pairing are left to XnpDualExtractedDataReader.
 * This class overrides only the reader name, the ShaftCenterline data class, the configured
 * channel list and the conversion of an x/y pair into an Mpc4g2CartesianPairDataItem.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

#endregion Using Directives

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
#pragma warning disable SA1649 // SA1649FileNameMustMatchTypeName

    public class Mpc4g2MonitoringShaftCenterlineDataReader : XnpDualExtractedDataReader<Mpc4g2ShaftCenterlineDataEntity, Mpc4g2CartesianPairDataItem>

    {
        #region Properties

        public override string Name => "ShaftCenterlineDataReader";

        public override DataClassId DataClassId => DataClassId.ShaftCenterline;

        #endregion Properties

        #region Constructor

        public Mpc4g2MonitoringShaftCenterlineDataReader(
            IDevice device,
            XnpExtractedDataReader extractedDataReader,
            TimeSpan dataRate,
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, extractedDataReader, dataRate, dataProviderEntityControllersProvider)

        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Yields an empty sequence whether allData is true or false, so no channel is reported
        /// from the configuration for this reader.
        /// </summary>
        public override IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            return Enumerable.Empty<byte>();
        }

        /// <summary>
        /// Requires both inputs to be Mpc4g2ScalarDataItem and throws NotSupportedException naming
        /// the offending type if either is not; the entity is passed through unchanged.
        /// </summary>
        protected override Mpc4g2CartesianPairDataItem CreateDataItem(
            Mpc4g2ShaftCenterlineDataEntity dataEntity,
            ILantariaDataItem xDataItem,
            ILantariaDataItem yDataItem,
            DateTime timestamp)
        {
            if (!(xDataItem is Mpc4g2ScalarDataItem xScalarDataItem))
            {
                throw new NotSupportedException($"Unable to create timed shaft centerline with x item of type '{xDataItem.GetType().FullName}");
            }

            if (!(yDataItem is Mpc4g2ScalarDataItem yScalarDataItem))
            {
                throw new NotSupportedException($"Unable to create timed shaft centerline with y item of type '{yDataItem.GetType().FullName}");
            }
            // The point is (x amplitude, y amplitude): an x amplitude of 12 and a y amplitude of 5
            // give the Cartesian value (12, 5).
            var cartesianValue = new LantariaCartesianValue(xScalarDataItem.GetAmplitude(), yScalarDataItem.GetAmplitude());
            // Flags from both axes are merged with a bitwise OR so a flag on either survives.
            // Speed is copied from the x item only when it reports one, else null.
            return new Mpc4g2CartesianPairDataItem(dataEntity,
                timestamp,
                cartesianValue,
                xScalarDataItem.Flags | yScalarDataItem.Flags,
                xDataItem.IsSpeedAvailable ? xDataItem.Speed : null);
        }

        #endregion Methods
    }

#pragma warning restore SA1649 // SA1649FileNameMustMatchTypeName
}
