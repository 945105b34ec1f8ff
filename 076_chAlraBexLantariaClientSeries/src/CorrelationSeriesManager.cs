/*
 * Keeps X-channel correlation series in one dictionary and pairs each Y-channel series with its
 * dual-channel (XY) series in a second dictionary keyed by a Y identifier. AddSeries and
 * RemoveSeries are the entry points; they route by concrete series type to private helpers that
 * create, fill, empty or drop entries and subscribe to the series' events. The event handlers then
 * keep paired series in step, copying visibility, selection and color between X, Y and dual
 * series. The handlers look partners up in the shared dictionaries, so a series has to be added
 * here before its state changes can reach its partners.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using Color = System.Drawing.Color;
using Guid = System.Guid;
using System.Collections;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class CorrelationSeriesManager
    {
        #region Private Fields
        /// <summary>
        /// One entry per X-channel series; the key is the series' DataEntitySeriesDataIdentifier
        /// cast to an X identifier, and adding a second series under an equal key throws.
        /// </summary>
        private readonly Dictionary<XCorrelationSeriesDataIdentifier, XChannelCorrelationSeries> _xCorrelationSeriesDictionary;
        /// <summary>
        /// Each entry holds up to one Y series and one dual series that share a Y id and filters.
        /// An entry stays in the dictionary while at least one side is set and is removed once both
        /// are null.
        /// </summary>
        private readonly Dictionary<YCorrelationSeriesDataIdentifier, SeriesPair> _yCorrelationSeriesDictionary;

        #endregion
        #region Public Properties
        public CorrelationSeriesDataManager CorrelationSeriesDataManager { get; private set; }

        public IEnumerable<XChannelCorrelationSeries> XChannelCorrelationSeriesList
        {
            // ToArray returns a new array, so adding or removing series later does not change an
            // array a caller already holds.
            get { return _xCorrelationSeriesDictionary.Values.ToArray(); }
        }

        #endregion

        #region Constructor (s)

        public CorrelationSeriesManager()
        {
            CorrelationSeriesDataManager = new CorrelationSeriesDataManager();
            _xCorrelationSeriesDictionary = new Dictionary<XCorrelationSeriesDataIdentifier, XChannelCorrelationSeries>();
            _yCorrelationSeriesDictionary = new Dictionary<YCorrelationSeriesDataIdentifier, SeriesPair>();
        }

        #endregion

        #region Public methods
        
        /// <summary>
        /// Events are subscribed before the type check, and the series' Initialize runs only after
        /// it is stored, in AddSingleChannelSeries or AddDualChannelSeries.
        /// </summary>
        public void AddSeries(ISeries series)
        {
            RegisterSeriesEvents(series);

            switch (series)
            {
                case SingleChannelCorrelationSeries singleChannelCorrelationSeries:
                    AddSingleChannelSeries(singleChannelCorrelationSeries);
                    break;
                    
                case DualChannelCorrelationSeries dualChannelCorrelationSeries:
                    AddDualChannelSeries(dualChannelCorrelationSeries);
                    break;

                default:    
                    throw new NotSupportedException("Type not supported in "
                                                    + nameof(CorrelationSeriesManager)
                                                    + "."
                                                    + nameof(AddSeries));
            }

          
        }

        /// <summary>
        /// Mirrors AddSeries. Removing a series that was never added does nothing for Y and dual
        /// series, but throws for X series.
        /// </summary>
        public void RemoveSeries(ISeries series)
        {
            UnregisterSeriesEvents(series);

            switch (series)
            {
                case SingleChannelCorrelationSeries singleChannelCorrelationSeries:
                    RemoveSingleChannelSeries(singleChannelCorrelationSeries);

                    break;

                case DualChannelCorrelationSeries dualChannelCorrelationSeries:
                    RemoveDualChannelSeries(dualChannelCorrelationSeries);
                    break;

                default:
                    throw new NotSupportedException("Type not supported in "
                                                    + nameof(CorrelationSeriesManager)
                                                    + "."
                                                    + nameof(RemoveSeries));
            }
        }

        /// <summary>
        /// Returns the color of the partner in the same pair, so a new Y or dual series can take on
        /// its partner's color. It returns false when there is no partner or the partner still has
        /// DataSeries.DefaultSeriesColor. It throws for any type other than X, Y or dual series.
        /// </summary>
        public bool TryGetNextSeriesColor(IDataSeries series, out Color color)
        {
            color = Color.Empty;


            if (series is XChannelCorrelationSeries)
            {
                // Not enabled for x channel. Other algorithm necessary to find pairs of data.
                return false;
            }
            
            
            if (series is YChannelCorrelationSeries)
            {
                // This is a linear scan over all pairs that compares the stored Y series'
                // identifier with the given one, rather than a key lookup.
                var seriesPair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.YSeries != null && v.YSeries.DataIdentifier.Equals(series.DataIdentifier));

                if ((seriesPair != null) && (seriesPair.XySeries != null) && (seriesPair.XySeries.Color != DataSeries.DefaultSeriesColor))
                {
                    color = seriesPair.XySeries.Color;
                    return true;
                }

                return false;
            }
            
            if (series is DualChannelCorrelationSeries)
            {
                // This matches the pair by the dual series' own identifier, because the dictionary
                // key is a Y identifier derived from it, not the identifier itself.
                var seriesPair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.XySeries != null && v.XySeries.DataIdentifier.Equals(series.DataIdentifier));

                if ((seriesPair != null) && (seriesPair.YSeries != null) && (seriesPair.YSeries.Color != DataSeries.DefaultSeriesColor))
                {
                    color = seriesPair.YSeries.Color;
                    return true;
                }

                return false;
            }

            throw new NotSupportedException("Type not supported in " + nameof(TryGetNextSeriesColor) + " in " + nameof(CorrelationSeriesManager));
        }


        /// <summary>
        /// The cast assumes a Y series always carries a YCorrelationSeriesDataIdentifier, which is
        /// also the key its pair is stored under.
        /// </summary>
        public bool TryGetCorrespondingDualChannelSeries(YChannelCorrelationSeries yChannelCorrelationSeries, out DualChannelCorrelationSeries series)
        {
            var identifier = (YCorrelationSeriesDataIdentifier)yChannelCorrelationSeries.DataIdentifier;
            return TryGetDualChannelSeries(identifier, out series);
        }


        public bool TryGetDualChannelSeries(YCorrelationSeriesDataIdentifier seriesDataIdentifier, out DualChannelCorrelationSeries series)
        {
            if (!_yCorrelationSeriesDictionary.TryGetValue(seriesDataIdentifier, out var result))
            {
                series = null;
                return false;
            }
            
            // An entry can exist with only a Y series in it, so a found key can still give false
            // here.
            series = result.XySeries;

            return series != null;
        }

        /// <summary>
        /// Returns every dual series whose XId equals the X identifier's Id and whose filters are
        /// equal. The query is lazy, so it reads the dictionary when enumerated, not when called.
        /// </summary>
        public IEnumerable<DualChannelCorrelationSeries> GetDualChannelSeries(XCorrelationSeriesDataIdentifier seriesDataIdentifier)
        {
            return _yCorrelationSeriesDictionary.Values.Select(pair => pair.XySeries)
                                                .Where(s => (s != null)
                                                            && (s.CorrelationSeriesDataIdentifier != null)
                                                            && (s.CorrelationSeriesDataIdentifier.XId == seriesDataIdentifier.Id)
                                                            && (s.CorrelationSeriesDataIdentifier.FiltersDescriptors.Equals(seriesDataIdentifier.FiltersDescriptors)));
        }

        
        /// <summary>
        /// The same entity id and filters are tried first as an X key and then as a Y key, so an X
        /// series registered under them is returned ahead of a Y series.
        /// </summary>
        public bool TryGetSingleChannelSeries(Guid dataEntityId, SeriesDataFilterDescriptors seriesDataFilterDescriptors, out SingleChannelCorrelationSeries series)
        {

            var xSeriesDataIdentifier = new XCorrelationSeriesDataIdentifier(dataEntityId, seriesDataFilterDescriptors);
            
            if (_xCorrelationSeriesDictionary.TryGetValue(xSeriesDataIdentifier, out var result))
            {
                series = result;
                return true;
            }
            
            
            var yCorrelationSeriesDataIdentifier = new YCorrelationSeriesDataIdentifier(dataEntityId, seriesDataFilterDescriptors);

            if (!_yCorrelationSeriesDictionary.TryGetValue(yCorrelationSeriesDataIdentifier, out var result2))
            {
                series = null;
                return false;
            }
            
            // The pair may hold only a dual series; YSeries is then null and the method returns
            // false.
            series = result2.YSeries;

            return series != null;
        }

        
        #endregion

        #region Private Methods

        /// <summary>
        /// For a Y series this fills an existing pair's empty Y slot or creates a new pair.
        /// Initialize is called only after the series is stored, whichever branch ran.
        /// </summary>
        private void AddSingleChannelSeries(SingleChannelCorrelationSeries series)
        {
            if (series is XChannelCorrelationSeries xChannelCorrelationSeries)
            {
                // The key is the series' DataEntitySeriesDataIdentifier. RemoveSingleChannelSeries
                // and OnSeriesVisibleStateChanged use the same property, so all three agree on it.
                var xSeriesDataIdentifier = (XCorrelationSeriesDataIdentifier)xChannelCorrelationSeries.DataEntitySeriesDataIdentifier;

                if (_xCorrelationSeriesDictionary.ContainsKey(xSeriesDataIdentifier))
                {
                    throw new NotSupportedException(
                        "An XChannelCorrelationSeries with this data identifier has already been registered " + nameof(CorrelationSeriesManager) + ".");
                }

                _xCorrelationSeriesDictionary.Add(xSeriesDataIdentifier, xChannelCorrelationSeries);
            }
            else if (series is YChannelCorrelationSeries yChannelCorrelationSeries)
            {
                var ySeriesDataIdentifier = (YCorrelationSeriesDataIdentifier)yChannelCorrelationSeries.DataIdentifier;
                
                // A waiting pair is one that holds a dual series with no Y series yet, where the
                // dual's YId equals this Y series' Id and the filters are equal. For example, a
                // dual with YId = A and filters F that was added first is found when a Y series
                // with Id = A and filters F arrives.
                var pair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.XySeries != null && v.YSeries == null && ((CorrelationSeriesDataIdentifier)v.XySeries.DataIdentifier).YId == ySeriesDataIdentifier.Id && v.XySeries.DataIdentifier.FiltersDescriptors.Equals(ySeriesDataIdentifier.FiltersDescriptors));

                // Link series to its related one if existing
                if (pair != null)
                {
                    pair.YSeries = yChannelCorrelationSeries;
                }
                else
                {
                    // Setting YSeries through the property also triggers SeriesPair's link logic.
                    // With no dual in the new pair, that link logic does nothing here.
                    pair = new SeriesPair { YSeries = yChannelCorrelationSeries };

                    // Dictionary.Add throws if a pair is already stored under this identifier, for
                    // example when a second Y series with the same Id and filters is added.
                    _yCorrelationSeriesDictionary.Add((YCorrelationSeriesDataIdentifier)yChannelCorrelationSeries.DataIdentifier, pair);
                }

                // Only Y series get this handler; X series are not paired, so their selection is
                // never mirrored.
                yChannelCorrelationSeries.SelectedStateChanged += OnYSeriesSelectedStateChanged;
            }
            else
            {
                throw new NotSupportedException("This type is not supported in " + nameof(CorrelationSeriesManager) + ".");
            }

            series.Initialize();
        }

        /// <summary>
        /// Mirror of the Y branch above. It looks for a pair that holds a Y series but no dual
        /// series and matches on YId and filters.
        /// </summary>
        private void AddDualChannelSeries(DualChannelCorrelationSeries series)
        {
            var pair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.XySeries == null && v.YSeries != null && ((CorrelationSeriesDataIdentifier)series.DataIdentifier).YId == ((YCorrelationSeriesDataIdentifier)v.YSeries.DataIdentifier).Id && series.DataIdentifier.FiltersDescriptors.Equals(v.YSeries.DataIdentifier.FiltersDescriptors));


            // Link series to its related one if existing
            if (pair != null)
            {
                pair.XySeries = series;
            }
            else
            {
                pair = new SeriesPair { XySeries = series };
                // The new entry is keyed by the dual's YId and filters, built the same way
                // TryGetSingleChannelSeries builds its Y lookup key. This lets a Y series added
                // later find and fill this pair.
                var dualChannelCorrelationSeriesDataIdentifier = (CorrelationSeriesDataIdentifier)series.DataIdentifier;
                var identifier = new YCorrelationSeriesDataIdentifier(dualChannelCorrelationSeriesDataIdentifier.YId, dualChannelCorrelationSeriesDataIdentifier.FiltersDescriptors);
                _yCorrelationSeriesDictionary.Add(identifier, pair);
            }

            // Dual series push both selection and visibility to their Y partner, while Y series
            // push only selection through this path.
            series.SelectedStateChanged += OnXySeriesSelectedStateChanged;
            series.VisibleStateChanged += OnXySeriesVisibleStateChanged;

            series.Initialize();
        }

        /// <summary>
        /// args.Data holds the previous identifier, which is still the dictionary key. The entry is
        /// moved to the key the series now reports, so later lookups by the new identifier find it.
        /// </summary>
        private void OnDataIdentifierChanged(ISeries series, EventArgs<ISeriesDataIdentifier> args)
        {
            if (args.Data is XCorrelationSeriesDataIdentifier previousIdentifier)
            {
                var xChannelCorrelationSeries = _xCorrelationSeriesDictionary[previousIdentifier];

                _xCorrelationSeriesDictionary.Remove(previousIdentifier);
                // The X entry is moved to the key from DataIdentifier, whereas
                // AddSingleChannelSeries keyed it by DataEntitySeriesDataIdentifier.
                _xCorrelationSeriesDictionary.Add((XCorrelationSeriesDataIdentifier)xChannelCorrelationSeries.DataIdentifier, xChannelCorrelationSeries);
            }
            else if (args.Data is YCorrelationSeriesDataIdentifier identifier)
            {
                // The indexer throws KeyNotFoundException if no entry is stored under the previous
                // identifier.
                var pair = _yCorrelationSeriesDictionary[identifier];

                _yCorrelationSeriesDictionary.Remove(identifier);
                // The new key comes from the pair's Y series. Any dual series in the same pair
                // moves along with it.
                _yCorrelationSeriesDictionary.Add((YCorrelationSeriesDataIdentifier)pair.YSeries.DataIdentifier, pair);
            }
        }
        
        private void RemoveSingleChannelSeries(SingleChannelCorrelationSeries series)
        {
            if (series is XChannelCorrelationSeries xChannelCorrelationSeries)
            {
                var identifier = (XCorrelationSeriesDataIdentifier)xChannelCorrelationSeries.DataEntitySeriesDataIdentifier;

                if (!_xCorrelationSeriesDictionary.ContainsKey(identifier))
                {
                    throw new NotSupportedException("This series has not been registered in " + nameof(CorrelationSeriesManager) + ".");
                }
        
                _xCorrelationSeriesDictionary.Remove(identifier);
            }
            else if (series is YChannelCorrelationSeries)
            {
                // If no pair holds this Y series, nothing happens and the selection handler stays
                // subscribed.
                var seriesPair =  _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.YSeries != null && v.YSeries.DataIdentifier.Equals(series.DataIdentifier));

                if (seriesPair != null)
                {
                    series.SelectedStateChanged -= OnYSeriesSelectedStateChanged;

                    seriesPair.YSeries = null;

                    // The entry is kept while a dual series still uses it, so a Y series added
                    // later can pair with that dual again.
                    if (seriesPair.XySeries == null)
                    {
                        // This removes by the Y series' current identifier, which is the key it
                        // was stored under unless OnDataIdentifierChanged moved it.
                        _yCorrelationSeriesDictionary.Remove((YCorrelationSeriesDataIdentifier)series.DataIdentifier);
                    }
                }

            }
            else
            {
                throw new NotSupportedException("This type is not supported in " + nameof(CorrelationSeriesManager) + ".");
            }
        }

        /// <summary>
        /// Setting XySeries to null also clears the dual's YChannelCorrelationSeries link through
        /// the SeriesPair setter.
        /// </summary>
        private void RemoveDualChannelSeries(DualChannelCorrelationSeries series)
        {
            var seriesPair =  _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.XySeries != null && v.XySeries.DataIdentifier.Equals(series.DataIdentifier));

            if (seriesPair != null)
            {
                series.SelectedStateChanged -= OnXySeriesSelectedStateChanged;
                series.VisibleStateChanged -= OnXySeriesVisibleStateChanged;
                seriesPair.XySeries = null;

                if (seriesPair.YSeries == null)
                {
                    var dualChannelCorrelationSeriesDataIdentifier = (CorrelationSeriesDataIdentifier)series.DataIdentifier;
                    // The key is rebuilt from YId and filters, the same way AddDualChannelSeries
                    // built it.
                    var identifier = new YCorrelationSeriesDataIdentifier(dualChannelCorrelationSeriesDataIdentifier.YId, dualChannelCorrelationSeriesDataIdentifier.FiltersDescriptors);
                    _yCorrelationSeriesDictionary.Remove(identifier);
                }
            }
        }
        
        /// <summary>
        /// Copies the Y series' Selected value onto its paired dual series; Y series without a
        /// partner are ignored.
        /// </summary>
        private void OnYSeriesSelectedStateChanged(IDataSeries series, EventArgs args)
        {
            if (series is YChannelCorrelationSeries ySeries)
            {
                var seriesPair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.YSeries != null && Equals(v.YSeries.DataIdentifier, ySeries.DataIdentifier));

                if ((seriesPair != null) && (seriesPair.XySeries != null))
                {
                    seriesPair.XySeries.Selected = seriesPair.YSeries.Selected;
                }
            }
        }

        /// <summary>
        /// The reverse direction of OnYSeriesSelectedStateChanged: the dual's Selected value is
        /// copied onto its Y partner.
        /// </summary>
        private void OnXySeriesSelectedStateChanged(IDataSeries sender, EventArgs args)
        {
            if (sender is DualChannelCorrelationSeries xYseries)
            {
                var seriesPair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.XySeries != null && Equals(v.XySeries.DataIdentifier, xYseries.DataIdentifier));

                if ((seriesPair != null) && (seriesPair.YSeries != null))
                {
                    seriesPair.YSeries.Selected = seriesPair.XySeries.Selected;
                }
            }
        }

        /// <summary>
        /// Dual series are subscribed both here and to OnSeriesVisibleStateChanged. Only this
        /// handler acts on them, because that switch has no dual case.
        /// </summary>
        private void OnXySeriesVisibleStateChanged(IDataSeries sender, EventArgs args)
        {
            if (sender is DualChannelCorrelationSeries xYseries)
            {
                var seriesPair = _yCorrelationSeriesDictionary.Select(d => d.Value).FirstOrDefault(v => v.XySeries != null && Equals(v.XySeries.DataIdentifier, xYseries.DataIdentifier));

                if ((seriesPair != null) && (seriesPair.YSeries != null))
                {
                    seriesPair.YSeries.Visible = seriesPair.XySeries.Visible;
                }
            }
        }

        /// <summary>
        /// Every ISeries gets the identifier-change handler so it can be re-keyed. Visibility and
        /// color handlers are added only for series that implement IDataSeries.
        /// </summary>
        private void RegisterSeriesEvents(ISeries series)
        {
            series.DataIdentifierChanged += OnDataIdentifierChanged;

            if (series is IDataSeries dataSeries)
            {
                dataSeries.VisibleStateChanged += OnSeriesVisibleStateChanged;
                dataSeries.ColorChanged += OnSeriesColorChanged;
            }
        }

        private void UnregisterSeriesEvents(ISeries series)
        {
            series.DataIdentifierChanged -= OnDataIdentifierChanged;

            if (series is IDataSeries dataSeries)
            {
                dataSeries.VisibleStateChanged -= OnSeriesVisibleStateChanged;
                dataSeries.ColorChanged -= OnSeriesColorChanged;
            }
        }

        #endregion
        
        
        
        private void OnSeriesVisibleStateChanged(IDataSeries series, EventArgs eventArgs)
        {
            switch (series)
            {
                case XChannelCorrelationSeries xs:
                    // Changing an X series' visibility sets the visibility of the combined
                    // series with a matching XId and filters.
                    GetDualChannelSeries((XCorrelationSeriesDataIdentifier)xs.DataEntitySeriesDataIdentifier).ForEach(s => s.Visible = series.Visible);
                    break;

                // This looks the dual up by the Y series' own identifier as a dictionary key,
                // unlike OnYSeriesSelectedStateChanged, which scans the pairs.
                case YChannelCorrelationSeries ys:
                {
                    if (TryGetCorrespondingDualChannelSeries(ys, out var ds))
                    {
                        ds.Visible = series.Visible;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Color flows both ways between a Y series and its dual. X series are ignored here, so
        /// their color never spreads.
        /// </summary>
        private void OnSeriesColorChanged(IDataSeries series, EventArgs eventArgs)
        {
            switch (series)
            {
                case YChannelCorrelationSeries _:
                {
                    if (TryGetCorrespondingDualChannelSeries((YChannelCorrelationSeries)series, out var ds))
                    {
                        ds.Color = series.Color;
                    }
                    break;
                }
                case DualChannelCorrelationSeries _:
                {
                    var dsi = (CorrelationSeriesDataIdentifier)series.DataIdentifier;

                    // For a dual series the Y id and filters are used as the lookup, so the series
                    // found is the Y partner, or an X series registered under the same id and
                    // filters.
                    if (TryGetSingleChannelSeries(dsi.YId, dsi.FiltersDescriptors, out var ys))
                    {
                        ys.Color = series.Color;
                    }
                    break;
                }
            }
        }

        #region Nested Type

        /// <summary>
        /// Holds the two halves of a Y/dual pairing. As long as both halves are set through these
        /// properties, the dual's YChannelCorrelationSeries is this pair's Y series when both are
        /// present and null otherwise.
        /// </summary>
        private class SeriesPair
        {
            #region Private Fields

            private DualChannelCorrelationSeries _xySeries;
            private YChannelCorrelationSeries _ySeries;

            #endregion
            
            #region Public Properties

            public DualChannelCorrelationSeries XySeries
            {
                get { return _xySeries; }

                // The order matters: the old dual's link is cleared before the field changes, so a
                // dual being replaced or removed is not left pointing at this pair's Y series.
                set
                {
                    ClearDualChannelCorrelationSeriesLink();
                    _xySeries = value;
                    SetDualChannelCorrelationSeriesLink();
                }
            }

            public YChannelCorrelationSeries YSeries
            {
                get { return _ySeries; }

                set
                {
                    ClearDualChannelCorrelationSeriesLink();
                    _ySeries = value;
                    SetDualChannelCorrelationSeriesLink();
                }
            }

            #endregion
            #region Private Methods

            /// <summary>
            /// Sets the link only when both halves are present. When either half is null, the
            /// dual's link stays as ClearDualChannelCorrelationSeriesLink left it.
            /// </summary>
            private void SetDualChannelCorrelationSeriesLink()
            {
                if ((XySeries != null) && (YSeries != null))
                {
                    XySeries.YChannelCorrelationSeries = YSeries;
                }
            }

            /// <summary>
            /// This clears the link on whichever dual is stored when it runs. Both setters call it
            /// before replacing a value.
            /// </summary>
            private void ClearDualChannelCorrelationSeriesLink()
            {
                if (XySeries != null)
                {
                    XySeries.YChannelCorrelationSeries = null;
                }
            }

            #endregion
        }

        #endregion
    }
}
