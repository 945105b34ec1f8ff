/*
 * Event data for a lost data-handling connection, carrying one flag, set at construction, that
 * tells handlers whether the active configuration changed.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class DataHandlingConnectionLostEventArgs : EventArgs
{
    public bool ActiveConfigurationChanged { get; private set; }

    public DataHandlingConnectionLostEventArgs(bool activeConfigurationChanged)
    {
        ActiveConfigurationChanged = activeConfigurationChanged;
    }
}
