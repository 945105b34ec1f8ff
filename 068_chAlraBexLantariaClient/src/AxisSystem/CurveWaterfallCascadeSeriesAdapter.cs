/*
 * Adapts a WaterfallCascadeSeries as a two-index curve and follows spectra being added or removed.
 * The constructor subscribes to the spectra events after the base constructor has hooked the
 * common series events, and Dispose removes both sets. When Index1 is constant, spectrum changes
 * are forwarded as point changes. Otherwise the constant index is shifted to follow insertions and
 * removals, and an empty change list is sent.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;

#nullable enable

namespace ch.AlraBex.Lantaria.Client.AxisSystem;

public class CurveWaterfallCascadeSeriesAdapter : CurveSeries2IndexesAdapter
{
    #region Public constructors
    
    public CurveWaterfallCascadeSeriesAdapter(WaterfallCascadeSeries series, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber)
        : base(series, constantIndex, constantIndexNumber)
    {
        RegisterSeriesEvents();
    }

    #endregion

    #region Public methods

    public override void Dispose()
    {
        UnregisterSeriesEvents();
        base.Dispose();
    }

    #endregion

    #region Private methods

    private void RegisterSeriesEvents()
    {
        // The cast holds because the constructor accepts only a WaterfallCascadeSeries.
        WaterfallCascadeSeries series = (WaterfallCascadeSeries)Series;
        series.SpectraChanged += OnSpectraChanged;
        series.AllSpectraRemoved += OnSeriesAllSpectraRemoved;
    }

    private void UnregisterSeriesEvents()
    {
        WaterfallCascadeSeries series = (WaterfallCascadeSeries)Series;

        series.SpectraChanged -= OnSpectraChanged;
        series.AllSpectraRemoved -= OnSeriesAllSpectraRemoved;
    }

    private void OnSpectraChanged(ISurfaceSeries sender, MultipleOrderedItemsEventsArgs<int> args)
    {
        List<KeyValuePair<OperationType, int>> itemToSend = [];

        // Works on a copy, so each change is compared with the index already shifted by earlier
        // changes. The property is then set once, so ConstantIndexChanged fires at most once per
        // event.
        double modifiedConstantIndex = ConstantIndex;

        foreach (KeyValuePair<OperationType, int> changedItem in args.ItemsChanges)
        {
            if (ConstantIndexNumber == IndexNumberForSeries2Indexes.Index1)
            {
                itemToSend.Add(changedItem);
            }
            else
            {
                if (changedItem.Key == OperationType.Remove)
                {
                    // A removal below the constant index shifts it down, while a removal at the
                    // index itself leaves it unchanged; for example, with index 5, removing 2
                    // gives 4.
                    if (changedItem.Value < modifiedConstantIndex)
                    {
                        --modifiedConstantIndex;
                    }
                }
                else if (changedItem.Key == OperationType.Add)
                {
                    // An insertion at or below the index shifts it up; for example, with index 4,
                    // adding at 4 gives 5.
                    if (changedItem.Value <= modifiedConstantIndex)
                    {
                        ++modifiedConstantIndex;
                    }
                }
            }
        }

        // Update the constant index
        ConstantIndex = modifiedConstantIndex;

        // The list is empty if the points are not related to the current displayed spectrum.
        NotifyPointsChanged(itemToSend);
    }

    private void OnSeriesAllSpectraRemoved(WaterfallCascadeSeries series, EventArgs args)
    {
        if (ConstantIndexNumber == IndexNumberForSeries2Indexes.Index1)
        {
            NotifyAllPointsRemoved();
        }
    }

    #endregion
}
