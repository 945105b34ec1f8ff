/*
 * Adds decibel settings to the value-axis properties: whether decibels are used, whether the
 * default manual reference level applies, and the level itself. The constructor reads these from a
 * DecibelValueAxis. ApplyProperties looks up the axis through TryGetAxis and writes them back via
 * ApplyValueAxisProperties, which first runs the base value-axis apply. Changes are logged as
 * old->new pairs. This override logs and notifies the plot model only when at least one of its
 * three decibel values changed.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Logging;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class DecibelValueAxisPropertiesItem : ValueAxisPropertiesItem
	{
        #region Public Properties

        public bool UseDecibels { get; set; }

        public bool UseDefaultDecibelsManualReferenceLevel { get; set; }

        public float DecibelsManualReferenceLevel { get; set; }

        #endregion Public Properties

        #region Constructors
        
        public DecibelValueAxisPropertiesItem( PlotPropertiesController plotPropertiesController, DecibelValueAxis axis, IEnumerable<SeriesDimensionFullDisplayRangeInfo> fullDisplayRangeInfo )
            : base( plotPropertiesController, axis, fullDisplayRangeInfo )
		{
			UseDecibels = axis.UseDecibels;
			UseDefaultDecibelsManualReferenceLevel = axis.UseDefaultDecibelsManualReferenceLevel;
			// When the default applies, the axis's stored level is ignored and the default is
			// computed from PhysicalQuantity and Unit. These are base-class members, and the base
			// constructor runs before this body.
			DecibelsManualReferenceLevel = axis.UseDefaultDecibelsManualReferenceLevel ? DecibelHelper.GetDefaultDecibelManualReferenceLevel( PhysicalQuantity, Unit ) : axis.DecibelsManualReferenceLevel;
		}

        #endregion Constructors

        public override void ApplyProperties()
        {
            // If no decibel value axis is found, nothing is applied.
            if ( TryGetAxis( AxisType.DecibelValueAxis, out ValueAxis valueAxis ) )
            {
                ApplyValueAxisProperties( valueAxis );
            }
        }

        protected override void ApplyValueAxisProperties( ValueAxis valueAxis )
        {
            base.ApplyValueAxisProperties( valueAxis );

            // The type check comes after the base call, so a non-decibel axis has already received
            // the base settings when this exception is thrown.
            if ( !( valueAxis is DecibelValueAxis ) )
            {
                throw new System.NotSupportedException("Only DecibelValueAxis is supported" );
            }

            DecibelValueAxis decibelValueAxis = (DecibelValueAxis)valueAxis;

            var logList = new List<string>();
            // Each comparison runs before its assignment, so the log entry records the axis's
            // previous value followed by the new one.
            if ( UseDecibels != decibelValueAxis.UseDecibels )
            {
                logList.Add( $"{decibelValueAxis.UseDecibels}->{UseDecibels}" );
            }
            
            decibelValueAxis.UseDecibels = UseDecibels;
            if ( UseDefaultDecibelsManualReferenceLevel != decibelValueAxis.UseDefaultDecibelsManualReferenceLevel )
            {
                logList.Add( $"{decibelValueAxis.UseDefaultDecibelsManualReferenceLevel}->{UseDefaultDecibelsManualReferenceLevel}" );
            }
            
            decibelValueAxis.UseDefaultDecibelsManualReferenceLevel = UseDefaultDecibelsManualReferenceLevel;

            // float.Equals is used rather than ==; unlike ==, it treats two NaN levels as equal,
            // so NaN to NaN is not logged as a change.
            if ( !DecibelsManualReferenceLevel.Equals( decibelValueAxis.DecibelsManualReferenceLevel ) )
            {
                logList.Add( $"{decibelValueAxis.DecibelsManualReferenceLevel}->{DecibelsManualReferenceLevel}" );
            }
            
            decibelValueAxis.DecibelsManualReferenceLevel = DecibelsManualReferenceLevel;

            // When all three values already matched, no entry is logged and the model is not
            // notified.
            if( logList.Any() )
            {
                UserActionLogger.Log( "Plot axis", "Update settings", PlotModel.Name, string.Join( ", ", logList ) );
                NotifyAxisPropertiesChanged();
            }
        }
    }
}
