/*
 * Base for axis system managers. Subclasses react to series being added or removed and to data
 * cursor changes. This class holds one recursive reader-writer lock that callers take around data
 * access, plus static helpers that resolve the value or state axis for a series dimension. The
 * helpers first reuse the axis already recorded for the series in the axis system's descriptor.
 * Only when none of the right kind exists do they ask the plot model for one, chosen by the y-axis
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.Interfaces;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Plot;


public abstract class AxisSystemManagerBase : IAxisSystemManager
{
    #region Fields

    /// <summary>
    /// The recursive policy lets a thread that already holds the lock enter it again, for example a
    /// handler calling AcquireDataLock while its caller holds it. Each entry still needs its own
    /// matching exit.
    /// </summary>
    protected readonly ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    #endregion

    #region Public Methods

    public abstract void HandleSeriesAdded(IEnumerable<ISeries> seriesList);
    public abstract void HandleSeriesRemoved(IEnumerable<ISeries> seriesList);
    public abstract void HandleBeforeAllSeriesRemoved();
    public abstract void HandleAllSeriesRemoved();
    public abstract void HandleBeforeDataCursorChanged();
    public abstract void HandleDataCursorChanged();
    public abstract void Dispose();

    public void AcquireDataLock()
    {
        // Other readers may proceed, but only one thread at a time can hold upgradeable mode, so a
        // second caller blocks until ExitDataLock. Each call must be paired with ExitDataLock on
        // the same thread, because ReaderWriterLockSlim is thread-affine.
        Lock.EnterUpgradeableReadLock();
    }
    public void ExitDataLock()
    {
        Lock.ExitUpgradeableReadLock();
    }

    public static ValueAxis GetValueAxis(AxisSystem.AxisSystem axisSystem, YAxisMode yAxisMode, IValueDimension valueDimension, SubAreaComponentType subAreaComponentType, AxisId axisId, AxisType axisType = AxisType.ValueAxis)
    {
        return GetValueAxis(axisSystem, yAxisMode, valueDimension.PhysicalQuantity, valueDimension.AxisSystemData.Series, valueDimension.SeriesDimensionType, subAreaComponentType, axisId, axisType);
    }

    public static StateAxis GetStateAxis(AxisSystem.AxisSystem axisSystem, YAxisMode yAxisMode, IStateDimension stateDimension, SubAreaComponentType subAreaComponentType, AxisId axisId)
    {
        return GetStateAxis(axisSystem, yAxisMode, stateDimension.StateDefinition, stateDimension.AxisSystemData.Series, stateDimension.SeriesDimensionType, subAreaComponentType, axisId);
    }

    public static ValueAxis GetValueAxis(AxisSystem.AxisSystem axisSystem, YAxisMode yAxisMode, PhysicalQuantity physicalQuantity, ISeries? series, SeriesDimensionType seriesDimensionType, SubAreaComponentType subAreaComponentType, AxisId axisId, AxisType axisType = AxisType.ValueAxis)
    {
        // A recorded axis wins. If the descriptor points to an axis that is not a ValueAxis, the
        // code falls through to the mode-based lookup below.
        if (series != null && TryGetAxisFromDescriptor(axisSystem, series, seriesDimensionType, out Axis storedAxis))
        {
            if (storedAxis is ValueAxis valueAxis)
            {
                return valueAxis;
            }
        }

        PlotModel plotModel = axisSystem.PlotModel;

        // Single resolves the axis from axisId, component type and axis type only.
        // GroupedByPhysicalQuantity also passes the physical quantity. OnePerCurve keys the axis
        // by series id, so it alone needs a non-null series.
        switch (yAxisMode)
        {
            case YAxisMode.Single:
                return (ValueAxis)plotModel.GetAxis(yAxisMode, axisId, subAreaComponentType, axisType);
            case YAxisMode.GroupedByPhysicalQuantity:
                return plotModel.GetAxis(yAxisMode, axisId, subAreaComponentType, axisType, physicalQuantity);
            case YAxisMode.OnePerCurve:
                if (series == null)
                {
                    throw new InvalidOperationException("With OnePerCurve y axis mode, the series parameter cannot be null.");
                }
                else
                {
                    return (ValueAxis)plotModel.GetAxis(yAxisMode, axisId, subAreaComponentType, axisType, series.Id);
                }
            default:
                throw new NotSupportedException($"GetValueAxis is not implemented for yAxisMode={yAxisMode}");
        }
    }
    public static StateAxis GetStateAxis(AxisSystem.AxisSystem axisSystem, YAxisMode yAxisMode, ILantariaStateDefinition stateDefinition, ISeries? series, SeriesDimensionType seriesDimensionType, SubAreaComponentType subAreaComponentType, AxisId axisId)
    {
        if (series != null && TryGetAxisFromDescriptor(axisSystem, series, seriesDimensionType, out Axis storedAxis))
        {
            if (storedAxis is StateAxis stateAxis)
            {
                return stateAxis;
            }
        }

        PlotModel plotModel = axisSystem.PlotModel;

        switch (yAxisMode)
        {
            // Both modes resolve the state axis through the plot model with the state definition
            // passed in, rather than by axisId alone as for value axes.
            case YAxisMode.Single:
            case YAxisMode.GroupedByPhysicalQuantity:
                return plotModel.GetStateAxis(yAxisMode, axisId, subAreaComponentType, AxisType.StateAxis, stateDefinition);
            case YAxisMode.OnePerCurve:
                if (series == null)
                {
                    throw new InvalidOperationException("With OnePerCurve y axis mode, the series parameter cannot be null.");
                }
                else
                {
                    return (StateAxis)plotModel.GetAxis(yAxisMode, axisId, subAreaComponentType, AxisType.StateAxis, series.Id);
                }
            default:
                throw new NotSupportedException($"GetStateAxis is not implemented for yAxisMode={yAxisMode}");
        }
    }

    #region Overridable Virtual Methods

    public virtual void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList) { }

    #endregion
    #endregion

    #region Private Methods

    /// <summary>
    /// Asks the axis system for the descriptor of this series and dimension, reads the axis Guid
    /// stored for that dimension and asks the plot model for the axis. Returns false with a null
    /// axis when there is no descriptor or the plot model holds no axis with that Guid.
    /// </summary>
    static bool TryGetAxisFromDescriptor(AxisSystem.AxisSystem axisSystem, ISeries series, SeriesDimensionType dimensionType, out Axis axis)
    {
        AxisSystemDataDescriptor axisData = axisSystem.GetAxisSystemDataDescriptor(series.Id, new[] { dimensionType });
        PlotModel plotModel = axisSystem.PlotModel;

        if (axisData != null)
        {
            Guid axisId = axisData.Dimensions[dimensionType].AxisIdentifier;

            if (plotModel.TryGetAxis(axisId, out axis))
            {
                return true;
            }
        }

        axis = null;
        return false;
    }


    #endregion
}
