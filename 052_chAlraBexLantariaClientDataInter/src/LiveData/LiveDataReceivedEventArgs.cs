/*
 * Event data pairing a group id with a batch of live data items; both values are stored as passed
 * and exposed read-only.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData
{
    public class LiveDataReceivedEventArgs:EventArgs
    {
        public Guid GroupId { get;}
        public IEnumerable<ILantariaDataItem> DataItems { get;}

        public LiveDataReceivedEventArgs(Guid groupId, IEnumerable<ILantariaDataItem> dataItems)
        {
            GroupId = groupId;
            DataItems = dataItems;
        }
    }
}
