/*
 * Event arguments exposing the second series dimension type for single-cursor synchronisation.
 */
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Synchronisation
{
    public interface ISingleCursorSync2IndexesEventArgs
    {
        public SeriesDimensionType SeriesDimensionType2 { get; }
    }
}
