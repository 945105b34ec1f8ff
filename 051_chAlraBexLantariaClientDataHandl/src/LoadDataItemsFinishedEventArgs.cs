/*
 * Event data reporting that loading of data items finished, with a read-only flag telling whether
 * smart loading was used.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class LoadDataItemsFinishedEventArgs : EventArgs
{
    public bool IsSmartLoading { get; }

    public LoadDataItemsFinishedEventArgs(bool isSmartLoading)
    {
        IsSmartLoading = isSmartLoading;
    }
}
