using System;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;

public delegate void DataProcessedHandler(DateTime timeStamp, XmcDataItem[] items);
