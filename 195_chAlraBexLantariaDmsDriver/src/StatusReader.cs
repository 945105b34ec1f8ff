/*
 * Polls device status through the device main service. Each request asks for the status data class
 * on channel 0 and passes one fixed timestamp. Written status items are counted by a performance
 * counter named after the device. The override of ComputeNewDataRate is empty, so the rate stays
 * whatever the constructor received, unless the base changes it.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using System;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class StatusReader : XnpStatusReader
	{
		protected override IPerformanceCounter StatusItemsWrittenPerSecondPerformanceCounter { get; }

		public override string Name
		{
			get
			{
				return nameof(StatusReader);
			}
		}

		public StatusReader(IDevice device, TimeSpan updateRate, IXnpStatusDataParser statusDataParser) : base(device, updateRate, statusDataParser)
		{
			this.StatusItemsWrittenPerSecondPerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance(PerformanceCounters.CategoryNameToCounterCategory[PerformanceCounters.CategoryNames.StatusItemsWrittenPerSecond], string.Format(PerformanceCounters.CounterInstanceNamePattern, device.Name), null, null, null, null, null);
		}

		/// <summary>
		/// The base is disposed before the counter, and the counter is checked for null first.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			IPerformanceCounter statusItemsWrittenPerSecondPerformanceCounter = this.StatusItemsWrittenPerSecondPerformanceCounter;
			if (statusItemsWrittenPerSecondPerformanceCounter != null)
			{
				statusItemsWrittenPerSecondPerformanceCounter.Dispose();
			}
		}

		/// <summary>
		/// Left empty, so no new data rate is computed in this class.
		/// </summary>
		protected override void ComputeNewDataRate()
		{
		}

		protected override string GetDataPacketDescription(IXnpSocket socket)
		{
			return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription.GetPacketDescription.Execute(socket, DataClassId.Status, base.Device.Name);
		}

		protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket)
		{
			// Every request uses channel 0 and the same shared timestamp list.
			return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData.GetData.Execute(socket, DataClassId.Status, 0, StatusReader._timestamps, base.Device.Name);
		}

		/// <summary>
		/// Static and shared by all instances, holding a single XnpDateTime.MinValue entry that is
		/// sent with each status request.
		/// </summary>
		private static readonly List<XnpDateTime> _timestamps = new List<XnpDateTime>
		{
			XnpDateTime.MinValue
		};
	}
}
