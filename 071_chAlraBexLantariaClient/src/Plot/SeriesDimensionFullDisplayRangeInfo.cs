/*
 * Gives a read-only view of a float series dimension's physical quantity, unit, current and
 * preferred rectifier, and full display range. Each property reads the wrapped dimension at call
 * time, so the values follow later changes to that dimension rather than a snapshot taken at
 * construction. The axis helper builds one of these for each value dimension whose full display
 * range is set.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SeriesDimensionFullDisplayRangeInfo
    {
        /// <summary>
        /// The constructor rejects null, so the properties can read this field without a null
        /// check.
        /// </summary>
        private readonly ISeriesDimensionFloat m_seriesDimensionFloat;

        #region Public Properties

        public PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return m_seriesDimensionFloat.PhysicalQuantity;
            }
        }

        public Unit Unit
        {
            get
            {
                return m_seriesDimensionFloat.Unit;
            }
        }

        public Rectifier Rectifier
        {
            get
            {
                return m_seriesDimensionFloat.Rectifier;
            }
        }

        public Rectifier PreferredRectifier
        {
            get
            {
                return m_seriesDimensionFloat.PreferredRectifier;
            }
        }

        public FloatRange FullDisplayRange
        {
            get
            {
                return m_seriesDimensionFloat.FullDisplayRange;
            }
        }

        #endregion Public Properties

        #region Constructors

        public SeriesDimensionFullDisplayRangeInfo( ISeriesDimensionFloat seriesDimensionFloat )
        {
            if ( seriesDimensionFloat == null )
            {
                throw new ArgumentNullException( nameof( seriesDimensionFloat ) );
            }

            m_seriesDimensionFloat = seriesDimensionFloat;
        }

        #endregion Constructors
    }
}
