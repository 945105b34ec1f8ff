/*
 * Buffers the user's edits to the settings of one physical quantity that several series dimensions
 * share: rectifier family, unit, the no-conversion and default-unit flags, full display range and
 * number formatting. The constructor copies the flags from a PhysicalQuantityInfo and takes the
 * first rectifier family and unit found among its dimensions. ApplyProperties writes the edits
 * back, first to each dimension and then to the info object, and logs one user action that lists
 * every change. The set of available rectifier families is computed once, at construction.
 */
using ch.AlraBex.Lantaria.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PhysicalQuantityPropertiesItem
    {
        /// <summary>
        /// The same info object is read by the constructor and written by ApplyProperties.
        /// </summary>
        private readonly PhysicalQuantityInfo _physicalQuantityInfo;
        private readonly IEnumerable<RectifierFamily> _availableRectifierFamilies;

        #region Public Properties

        public PhysicalQuantity PhysicalQuantity { get; set; }

        public Unit Unit { get; set; }

        public bool IsInFullDisplayRange { get; set; }

        public int NumberOfDisplayedDecimals { get; set; }

        public bool NumberManualFormattingEnabled { get; set; }

        public RectifierFamily RectifierFamily { get; set; }

        public IEnumerable<RectifierFamily> AvailableRectifierFamilies
        {
            get
            {
                return _availableRectifierFamilies;
            }
        }

        public bool IsNoConversion { get; set; }

        public bool IsDefaultUnit { get; set; }

        #endregion Public Properties

        #region Constructors

        public PhysicalQuantityPropertiesItem( PhysicalQuantityInfo physicalQuantityInfo )
        {
            if ( physicalQuantityInfo == null )
            {
                throw new ArgumentNullException( nameof( physicalQuantityInfo ) );
            }

            _physicalQuantityInfo = physicalQuantityInfo;
            PhysicalQuantity = physicalQuantityInfo.PhysicalQuantity;
            IsInFullDisplayRange = physicalQuantityInfo.IsInFullDisplayRange;
            NumberOfDisplayedDecimals = physicalQuantityInfo.NumberOfDisplayedDecimals;
            NumberManualFormattingEnabled = physicalQuantityInfo.NumberManualFormattingEnabled;

            IsNoConversion = physicalQuantityInfo.IsNoConversion;
            // A rectifier family is picked when conversion is on, or always for the phase
            // quantity; otherwise RectifierFamily is left unset.
            if ( !IsNoConversion || PhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Phase )
            {
                var rectifierFamilies = physicalQuantityInfo.SeriesDimensions
                        .Where( d => d.Rectifier != null )
                        .Select( d => d.Rectifier.Family )
                        .Distinct();

                // Takes the first distinct family among dimensions that have a rectifier: families
                // F1, F1, F2 give F1. With no rectifiers, it gets the default value.
                RectifierFamily = rectifierFamilies.FirstOrDefault();
            }

            IsDefaultUnit = physicalQuantityInfo.IsDefaultUnit;
            // The dimensions' unit is read only for a non-default unit; the first unit in
            // dimension order wins, so mixed units collapse to one.
            if ( !IsDefaultUnit )
            {
                var units = physicalQuantityInfo.SeriesDimensions
                    .Select( d => d.Unit )
                    .Distinct();

                Unit = units.FirstOrDefault();
            }

            // ToArray keeps the available families fixed for the lifetime of the item.
            _availableRectifierFamilies = RectifierHelper.GetAvailableRectifierFamilies( physicalQuantityInfo ).ToArray();
        }

        #endregion Constructors

        #region Public Methods

        public void ApplyProperties()
        {
            var logList = new List<string>();

            var rectArgs = new List<string>();
            var unitArgs = new List<string>();

            _physicalQuantityInfo.SeriesDimensions.ForEach( s =>
            {
                // With no conversion every dimension goes back to its preferred rectifier. Name is
                // read from both rectifiers while logging, and either of them may be null.
                if ( IsNoConversion )
                {
                    if ( s.PreferredRectifier != s.Rectifier )
                    {
                        rectArgs.Add( $"{s.Rectifier?.Name}->{s.PreferredRectifier?.Name}" );
                    }

                    s.Rectifier = s.PreferredRectifier;
                }
                else if ( s.Rectifier != null )
                {
                    // With conversion on, each rectifier is replaced by its compatible rectifier
                    // in the chosen family. If none matches, rect is null, so the dimension's
                    // rectifier is cleared and nothing is logged.
                    var rect = s.Rectifier.CompatibleRectifiers.FirstOrDefault( r => r.Family.Equals( RectifierFamily ) );
                    if ( rect != null && rect != s.Rectifier )
                    {
                        rectArgs.Add( $"{s.Rectifier.Name}->{rect.Name}" );
                    }

                    s.Rectifier = rect;
                }
                else
                {
                    // This fixed text is added once for each dimension that has no rectifier, even
                    // when nothing changes.
                    rectArgs.Add( "Unit without rectifier" );
                    s.Rectifier = null;
                }

                // The unit is either reset to the dimension's own preferred unit or set to the
                // single shared Unit.
                if ( IsDefaultUnit )
                {
                    if ( s.PreferredUnit != s.Unit )
                    {
                        unitArgs.Add( $"{s.Unit}->{s.PreferredUnit}" );
                    }

                    s.Unit = s.PreferredUnit;
                }
                else
                {
                    // object.Equals handles a null unit on either side without throwing.
                    if ( !object.Equals( Unit, s.Unit ) )
                    {
                        unitArgs.Add( $"{s.Unit}->{Unit}" );
                    }

                    s.Unit = Unit;
                }
            } );

            // Rectifier changes and unit changes each become one comma-joined entry; the flag
            // changes follow as separate entries.
            if ( rectArgs.Any() )
            {
                logList.Add( string.Join( ", ", rectArgs ) );
            }

            if ( unitArgs.Any() )
            {
                logList.Add( string.Join( ", ", unitArgs ) );
            }

            // Each flag is compared before it is assigned, so the log keeps the old value.
            if ( IsNoConversion != _physicalQuantityInfo.IsNoConversion )
            {
                logList.Add( $"{_physicalQuantityInfo.IsNoConversion}->{IsNoConversion}" );
            }

            _physicalQuantityInfo.IsNoConversion = IsNoConversion;
            if ( IsDefaultUnit != _physicalQuantityInfo.IsDefaultUnit )
            {
                logList.Add( $"{_physicalQuantityInfo.IsDefaultUnit}->{IsDefaultUnit}" );
            }

            _physicalQuantityInfo.IsDefaultUnit = IsDefaultUnit;
            if ( IsInFullDisplayRange != _physicalQuantityInfo.IsInFullDisplayRange )
            {
                logList.Add( $"{_physicalQuantityInfo.IsInFullDisplayRange}->{IsInFullDisplayRange}" );
            }

            _physicalQuantityInfo.IsInFullDisplayRange = IsInFullDisplayRange;
            if ( NumberOfDisplayedDecimals != _physicalQuantityInfo.NumberOfDisplayedDecimals )
            {
                logList.Add( $"{_physicalQuantityInfo.NumberOfDisplayedDecimals}->{NumberOfDisplayedDecimals}" );
            }

            _physicalQuantityInfo.NumberOfDisplayedDecimals = NumberOfDisplayedDecimals;
            if ( NumberManualFormattingEnabled != _physicalQuantityInfo.NumberManualFormattingEnabled )
            {
                logList.Add( $"{_physicalQuantityInfo.NumberManualFormattingEnabled}->{NumberManualFormattingEnabled}" );
            }

            _physicalQuantityInfo.NumberManualFormattingEnabled = NumberManualFormattingEnabled;

            // Entries are joined with newlines and logged only when something changed. Unlike the
            // axis items, this class does not notify any plot model.
            if ( logList.Any() )
            {
                UserActionLogger.Log( "Plot Settings", "Update", _physicalQuantityInfo.PhysicalQuantity.Name, string.Join( Environment.NewLine, logList ) );
            }
        }

        #endregion Public Methods
    }
}
