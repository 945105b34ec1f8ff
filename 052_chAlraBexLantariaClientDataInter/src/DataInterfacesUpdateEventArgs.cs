/*
 * Cancelable event data for an update that lists the data interfaces to update and those
 * considered too recent. A handler can set the Cancel flag inherited from CancelEventArgs. The
 * constructor requires both sequences, throwing ArgumentNullException for either null, and stores
 * them as given without copying them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class DataInterfacesUpdateEventArgs :
        CancelEventArgs
    {
        #region Properties

        public IEnumerable<IDataInterface> DataInterfacesToUpdate { get; }

        public IEnumerable<IDataInterface> DataInterfacesTooRecent { get; }

        #endregion

        #region Constructors

        public DataInterfacesUpdateEventArgs(IEnumerable<IDataInterface> dataInterfacesToUpdate, IEnumerable<IDataInterface> dataInterfacesTooRecent)
        {
            if (dataInterfacesToUpdate == null)
            {
                throw new ArgumentNullException("dataInterfacesToUpdate");
            }

            if (dataInterfacesTooRecent == null)
            {
                throw new ArgumentNullException("dataInterfacesTooRecent");
            }

            DataInterfacesToUpdate = dataInterfacesToUpdate;
            DataInterfacesTooRecent = dataInterfacesTooRecent;
        }

        #endregion
    }
}
