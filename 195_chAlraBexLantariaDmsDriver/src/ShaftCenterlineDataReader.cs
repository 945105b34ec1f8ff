/*
 * Builds shaft centerline data for one device by joining an X item and a Y item into a single
 * Cartesian-pair item. The base reader calls CreateDataItem with both items, the entity and the
 * timestamp, and gets back either the combined item or null. No channels are chosen here: the
 * channel list from configuration is always empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class ShaftCenterlineDataReader : XnpShaftCenterlineDataReader
	{
		public override string Name
		{
			get
			{
				return nameof(ShaftCenterlineDataReader);
			}
		}

		public override DataClassId DataClassId
		{
			get
			{
				return DataClassId.ShaftCenterline;
			}
		}

		public ShaftCenterlineDataReader(IDevice device, XnpExtractedDataReader extractedDataReader, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, extractedDataReader, dataRate, dataProviderEntityControllersProvider)
		{
		}

		/// <summary>
		/// Returns an empty sequence whatever allData is, so this reader adds no channels of its
		/// own to the configured selection.
		/// </summary>
		public override IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
		{
			return Enumerable.Empty<byte>();
		}

		/// <summary>
		/// Returns a pair item only when both inputs are DmsScalarDataItem, and null otherwise. The
		/// flags of the two items are merged with a bitwise OR, so 0x1 and 0x4 give 0x5. The cast
		/// of dataEntity throws InvalidCastException if the entity is not a
		/// DmsXtranCartesianPairDataEntity.
		/// </summary>
		protected override ILantariaVectorDataItem CreateDataItem(IShaftCenterlineDataEntity dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp)
		{
			DmsScalarDataItem x = xDataItem as DmsScalarDataItem;
			if (x != null)
			{
				DmsScalarDataItem y = yDataItem as DmsScalarDataItem;
				if (y != null)
				{
					// Speed comes from the X item alone and is null when X has no speed; the speed
					// of the Y item is never read.
					float? speed = xDataItem.IsSpeedAvailable ? new float?(xDataItem.Speed) : null;
					return new DmsCartesianPairDataItem((DmsXtranCartesianPairDataEntity)dataEntity, timestamp, new LantariaCartesianValue(x.Value, y.Value), x.Flags | y.Flags, speed);
				}
			}
			return null;
		}
	}
}
