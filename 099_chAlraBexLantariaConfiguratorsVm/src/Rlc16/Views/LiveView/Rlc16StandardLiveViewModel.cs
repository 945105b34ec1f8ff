/*
 * Holds an Rlc16Device and an IDevicesDataInterface as read-only properties that are fixed at
 * construction, adding nothing to LantariaViewModel.
 */
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.LiveView;

public class Rlc16StandardLiveViewModel : LantariaViewModel
{
    #region Properties

    public Rlc16Device Node { get; }
    public IDevicesDataInterface DevicesDataInterface { get; }

    #endregion

    #region Constructors

    /// <summary>
    /// Neither argument is checked for null; the properties expose exactly what was passed.
    /// </summary>
    public Rlc16StandardLiveViewModel(Rlc16Device node, IDevicesDataInterface devicesDataInterface)
    {
        Node = node;
        DevicesDataInterface = devicesDataInterface;
    }

    #endregion
}
