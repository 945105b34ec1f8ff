using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    public partial class StatusReader
    {
        public void GetCurrentStatus(DateTime timestamp, out IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> stateValues, out IEnumerable<ILantariaStatusItem> statusItems)
        {
            stateValues = GetCurrentStatus();
            statusItems = new ILantariaStatusItem[0];
        }
    }
}
