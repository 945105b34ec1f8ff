using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface IPlotLegendItemIdentifier : IEquatable<IPlotLegendItemIdentifier>
    {
    }
}
