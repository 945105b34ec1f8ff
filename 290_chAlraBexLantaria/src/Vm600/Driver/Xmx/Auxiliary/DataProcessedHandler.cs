using System;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary
{
	public delegate void DataProcessedHandler(DateTime timeStamp, XmxDataItem[] items);
}
