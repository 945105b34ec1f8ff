/*
 * Adapts a CorbitSeries to a two-index curve and follows its orbit events, so that the constant
 * index stays on the same orbit and orbit changes are passed on as point changes. Events are
 * subscribed in the constructor and unsubscribed in Dispose before the base class is disposed.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

public class CurveCorbitSeriesAdapter : CurveSeries2IndexesAdapter
{
    public CurveCorbitSeriesAdapter(CorbitSeries series, double constantIndex,
        IndexNumberForSeries2Indexes constantIndexNumber) : base(series, constantIndex, constantIndexNumber)
    {
        RegisterSeriesEvents();
    }

    public override void Dispose()
    {
        UnregisterSeriesEvents();
        base.Dispose();
    }

    private void RegisterSeriesEvents()
    {
        var corbitSeries = (CorbitSeries)Series;
        corbitSeries.OrbitsChanged += OnOrbitChanged;
        corbitSeries.AllOrbitsRemoved += OnSeriesAllOrbitRemoved;
    }

    private void UnregisterSeriesEvents()
    {
        var corbitSeries = (CorbitSeries)Series;
        corbitSeries.OrbitsChanged -= OnOrbitChanged;
        corbitSeries.AllOrbitsRemoved -= OnSeriesAllOrbitRemoved;
    }

    /// <summary>
    /// When Index2 is the constant one, every orbit change is forwarded. Otherwise the constant
    /// index only shifts and nothing is forwarded: starting from 3, a removal at 1 gives 2 and an
    /// add at 3 gives 4.
    /// </summary>
    private void OnOrbitChanged(CorbitSeries series, MultipleOrderedItemsEventsArgs<int> args)
    {
        List<KeyValuePair<OperationType, int>> itemsChanges = new List<KeyValuePair<OperationType, int>>();
        double constantIndex = ConstantIndex;
        foreach (KeyValuePair<OperationType, int> currentOperation in args.ItemsChanges)
        {
            if (ConstantIndexNumber == IndexNumberForSeries2Indexes.Index2)
            {
                itemsChanges.Add(currentOperation);
            }
            else if (currentOperation.Key == OperationType.Remove)
            {
                if (currentOperation.Value < constantIndex)
                {
                    constantIndex--;
                }
            }
            else if ((currentOperation.Key == OperationType.Add) && (currentOperation.Value <= constantIndex))
            {
                constantIndex++;
            }
        }

        ConstantIndex = constantIndex;
        NotifyPointsChanged(itemsChanges);
    }

    private void OnSeriesAllOrbitRemoved(CorbitSeries series, System.EventArgs args)
    {
        // The points are only reported as all removed when Index2 is the constant one.
        if (ConstantIndexNumber == IndexNumberForSeries2Indexes.Index2)
        {
            NotifyAllPointsRemoved();
        }
    }
}
