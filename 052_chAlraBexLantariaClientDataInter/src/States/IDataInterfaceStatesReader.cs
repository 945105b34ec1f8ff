using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.States;

/// <summary>
/// Represents a state reader.
/// </summary>
public interface IDataInterfaceStatesReader : IDisposable
{
    /// <summary>
    /// Gets the current state item.
    /// </summary>
    ILantariaStateItem CurrentItem { get; }

    /// <summary>
    /// Returns the next available state item.
    /// </summary>
    /// <remarks>If there is no more state item to read, the <paramref name="stateItem"/> out parameter is <c>null</c>.</remarks>
    bool TryRead(out ILantariaStateItem stateItem);
}
