/*
 * Dimension bound to a state series and its state definition; it exposes a float range and maps a
 * fractional index to a float value and back, reporting success as a bool or an IndexMode.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.Interfaces
{
    public interface IStateDimension : IDimension, IDisposable
    {
        ISeriesDimensionState SeriesDimensionState { get; }

        ILantariaStateDefinition StateDefinition { get; }
        FloatRange Range { get; }

        bool TryGetValue(double index, out float value);

        IndexMode GetIndex(float value, out double index);
    }
}
