/*
 * Holds the brush and speed-reference flag shown for one probe; the Probe control's change
 * callbacks copy its dependency property values into these.
 */
using System.Windows.Media;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.Probe;

public class ProbeViewModel : LantariaViewModel
{
    #region Properties

    public Brush Color
    {
        get => GetValue<Brush>();
        set => SetValue(value);
    }
    
    public bool IsSpeedReference
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    #endregion Properties
}
