/*
 * Declares two owner interfaces. One combines the waveform-owner and Mpc4g2 speed-reference
 * contracts and adds a settable direct waveform entity. The other gives a read-only speed
 * reference typed as an Mpc4g2 scalar data entity.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities
{
    public interface IMpc4g2DirectWaveformDataEntityOwner : IMpc4g2WaveformDataEntityOwner, IMpc4g2SpeedReferenceOwner
    {
        Mpc4g2DirectWaveformDataEntity DirectWaveform { get; set; }
    }

    public interface IMpc4g2SpeedReferenceOwner : ISpeedReferenceOwner
    {
        IMpc4g2ScalarDataEntity SpeedReference { get; }
    }
}
