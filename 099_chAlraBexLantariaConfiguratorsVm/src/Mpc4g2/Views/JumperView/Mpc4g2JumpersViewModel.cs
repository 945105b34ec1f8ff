/*
 * Gives a view access to the jumper usages of one device. The constructor fills JumperUsages from
 * the rack's bus usage records. Both properties keep their values in the base view model's store,
 * keyed by property name.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.JumperView;

#region Class Mpc4g2JumpersViewModel

public class Mpc4g2JumpersViewModel : LantariaViewModel
{
    #region Properties

    public Mpc4g2StandardDevice Device
    {
        get { return GetValue<Mpc4g2StandardDevice>(nameof(Device)); }
        set { SetValue(value,nameof(Device)); }
    }

    public Dictionary<Jumper, JumperUsage> JumperUsages
    {
        get { return GetValue<Dictionary<Jumper, JumperUsage>>(nameof(JumperUsages)); }
        set { SetValue(value, nameof(JumperUsages)); }
    }

    #endregion Properties

    #region Constructor

    public Mpc4g2JumpersViewModel(Mpc4g2Device device)
    {
        // Finds this device's entry in its rack's system bus usage and keeps that entry's jumper
        // map. The device must already be in a rack, because a null Rack throws here.
        this.JumperUsages = device.Rack.SystemBusUsage.DeviceUsages.GetDeviceUsage(device).JumperUsages;
    }

    #endregion Constructor
}

#endregion Class Mpc4g2JumpersViewModel
