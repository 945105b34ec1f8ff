/*
 * Describes a disposable limit on a one-index series: a minimum index, a maximum index and a point
 * count. It also has a Refresh call and an event whose sender is the limitation itself.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface ISeries1IndexDataLimitation : IDisposable
    {
        #region Events

        event EventHandler<ISeries1IndexDataLimitation, EventArgs> DataLimitationChanged;

        #endregion

        #region Public Properties

        int MinIndex { get; }

        int MaxIndex { get; }

        int PointCount { get; }

        #endregion

        #region Public Methods

        void Refresh();

        #endregion
    }
}
