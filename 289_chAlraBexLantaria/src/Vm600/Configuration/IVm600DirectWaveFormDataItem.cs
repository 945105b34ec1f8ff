/*
 * Declares a data-flags owner that yields a LantariaQuality. It also declares a direct waveform
 * item that adds points per rotation, start and end speed, tacho timestamps with a validity flag,
 * a start delta time and a tacho sample offset.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    public interface IVm600DataFlagsOwner
    {
        LantariaQuality GetDataFlagsLantariaQuality();
    }

    public interface IVm600DirectWaveFormDataItem : ILantariaWaveformDataItem, IVm600DataFlagsOwner
    {
        int PointCountPerRotation { get; }
        float StartSpeed { get; }
        float EndSpeed { get; }
        bool TachoInformationValid { get; }
        List<DateTime> TachoTimestamps { get; }
        TimeSpan StartDeltaTime { get; }
        float TachoSampleOffset { get; }
    }
}
