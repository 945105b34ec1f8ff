/*
 * A sealed single data cursor over a two-index series that, right after the base constructor has
 * stored the owner, series and both snapping flags, calls UpdateIndexValue with both flags true.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public sealed class CorbitDataCursor : SingleDataCursor2Indexes
    {
        public CorbitDataCursor(IDataCursorOwner2BaseDimensions owner, ISeries2Indexes series, bool snapToPointOnIndex1, bool snapToPointOnIndex2)
            : base(owner, series, snapToPointOnIndex1, snapToPointOnIndex2)
        {
            UpdateIndexValue(true, true);
        }
    }
}
