/*
 * Builds filtered-orbit data items for an Mpc4g2 device by pairing the x and y vector items that
 * the base XnpFilterOrbitDataReader passes to CreateDataItem. The constructor only forwards its
 * arguments to the base class. This class supplies nothing but the reader name and the conversion
 * of an x/y pair into one item.
 */
#region Using Directives

using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp.V2;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Data;
#endregion Using Directives

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    internal class FilteredOrbitDataReader : XnpFilterOrbitDataReader
    {
        public override string Name => "ch.alrabex.lantaria.xnp.devicedriver.FilteredOrbitDataReader:FilteredOrbitDataReader";

        public FilteredOrbitDataReader(
            IDevice device,
            XnpExtractedDataReader extractedDataReader,
            TimeSpan dataRate,
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, extractedDataReader, dataRate, dataProviderEntityControllersProvider)
        {
        }

        /// <summary>
        /// Both inputs must be Mpc4g2VectorDataItem, otherwise NotSupportedException names the
        /// offending type. A non-null entity of another type than Mpc4g2FilteredOrbitDataEntity
        /// fails the cast below with InvalidCastException.
        /// </summary>
        protected override ILantariaFilteredOrbitDataItem CreateDataItem(IFilteredOrbitDataEntity dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp)
        {
            if (!(xDataItem is Mpc4g2VectorDataItem xVectorDataItem))
            {
                throw new NotSupportedException("Unable to create filtered orbit with x item of type '" + xDataItem.GetType().FullName);
            }
            if (!(yDataItem is Mpc4g2VectorDataItem yVectorDataItem))
            {
                throw new NotSupportedException("Unable to create filtered orbit with y item of type '" + yDataItem.GetType().FullName);
            }

            var xValue = xVectorDataItem.Value;
            var yValue = yVectorDataItem.Value;

            // The item counts as measured only when both axes have a measurement. Amplitude and
            // phase come from each axis's own vector value. Speed is taken from the x item alone,
            // or null when it reports none. Both axes' flags are merged with a bitwise OR, so a
            // flag set on either axis is kept.
            return new Mpc4g2FilteredOrbitDataItem((Mpc4g2FilteredOrbitDataEntity)dataEntity,
                timestamp,
                xDataItem.HasMeasurement && yDataItem.HasMeasurement,
                xValue.Amplitude,
                xValue.Phase,
                yValue.Amplitude,
                yValue.Phase,
                xDataItem.IsSpeedAvailable ? xDataItem.Speed : null,
                xVectorDataItem.Flags | yVectorDataItem.Flags);
        }
    }
}
