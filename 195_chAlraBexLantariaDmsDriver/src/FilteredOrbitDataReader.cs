/*
 * Turns a pair of X and Y vector items into one filtered orbit item for the base filtered-orbit
 * reader, which calls CreateDataItem. Both inputs must be DMS vector items, or a
 * NotSupportedException names the type that was rejected. The amplitude and phase of each axis
 * come from its polar value, and the status flags of the two axes are merged.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class FilteredOrbitDataReader : XnpFilterOrbitDataReader
{
	public override string Name => "FilteredOrbitDataReader";

	public FilteredOrbitDataReader(IDevice device, XnpExtractedDataReader extractedDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, extractedDataReader, dataRate, dataProviderEntityControllersProvider)
	{
	}

	/// <summary>
	/// The entity is cast to the DMS filtered orbit entity type, so any other entity type throws
	/// InvalidCastException when the item is built.
	/// </summary>
	protected override ILantariaFilteredOrbitDataItem CreateDataItem(IFilteredOrbitDataEntity dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp)
	{
		DmsVectorDataItem xVectorItem = xDataItem as DmsVectorDataItem;
		if (xVectorItem == null)
		{
			throw new NotSupportedException("Not supported data item type - " + xDataItem.GetType().FullName);
		}
		DmsVectorDataItem yVectorItem = yDataItem as DmsVectorDataItem;
		if (yVectorItem == null)
		{
			throw new NotSupportedException("Not supported data item type - " + yDataItem.GetType().FullName);
		}
		LantariaPolarValue xValue = xVectorItem.Value;
		LantariaPolarValue yValue = yVectorItem.Value;
		// Speed is taken from the X item only, and the Y item's speed is ignored.
		float? speed = (xDataItem.IsSpeedAvailable ? new float?(xDataItem.Speed) : null);
		// The item counts as measured only when both axes are measured. Flags are combined with a
		// bitwise OR, so X flags 0x1 and Y flags 0x4 give 0x5.
		return new DmsFilteredOrbitDataItem((IDmsFilteredOrbitDataEntity)dataEntity, timestamp, xDataItem.HasMeasurement && yDataItem.HasMeasurement, xValue.Amplitude, xValue.Phase, yValue.Amplitude, yValue.Phase, speed, xVectorItem.Flags | yVectorItem.Flags);
	}
}
