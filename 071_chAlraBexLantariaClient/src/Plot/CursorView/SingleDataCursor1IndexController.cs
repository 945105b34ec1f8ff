/*
 * Handles arrow keys for a data cursor that moves along one index. Each handler reads the plot
 * model's current cursor as SingleDataCursor1Index and throws InvalidOperationException when the
 * model is null or holds another cursor type. Up and Down switch the cursor to the previous or
 * next 1-index series through MoveToSeries, or call MoveToUpperPosition and MoveToLowerPosition
 * when Control is held. Left and Right step the index, jump to the ends of the range with Control,
 * or wrap at an end when the plot allows it. The Shift flag is accepted but never read.
 */
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.CursorView.Controller;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView;

public class SingleDataCursor1IndexController : IDataCursorController
{
	public bool IsApplicable(DataCursor.DataCursor? dataCursor)
	{
		return dataCursor is SingleDataCursor1Index;
	}

	public void ProcessKeyUp(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		var dataCursor = plotModel?.DataCursor as SingleDataCursor1Index;
		if (dataCursor == null)
			throw new InvalidOperationException();
		var series = dataCursor.Series as ISeries1Index;
		// With no 1-index series on the cursor, Up does nothing at all, not even the Control move.
		if (series == default(ISeries1Index))
		{
			return;
		}

		if (isControlPressed)
		{
			dataCursor.MoveToUpperPosition();
			return;
		}

		// A neighbour that is missing or is not a 1-index series leaves the cursor where it is.
		var previousSeries = plotModel.GetPreviousSeries(series) as ISeries1Index;
		if (previousSeries != default)
			MoveToSeries(plotModel, previousSeries);
	}

	public void ProcessKeyDown(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		var dataCursor = plotModel?.DataCursor as SingleDataCursor1Index;

		if (dataCursor == null)
			throw new InvalidOperationException();
		var series = dataCursor.Series as ISeries1Index;
		if (series == default(ISeries1Index))
		{
			return;
		}

		if (isControlPressed)
		{
			dataCursor.MoveToLowerPosition();
			return;
		}

		var nextSeries = plotModel.GetNextSeries(series) as ISeries1Index;
		if (nextSeries != default)
			MoveToSeries(plotModel, nextSeries);
	}

	public void ProcessKeyLeft(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		var dataCursor = plotModel?.DataCursor as SingleDataCursor1Index;
		if (dataCursor == null)
			throw new InvalidOperationException();

		if (isControlPressed)
		{
			dataCursor.MoveToBeginningOfRange();
		}
		else if (dataCursor.CanMoveToPreviousIndex)
		{
			dataCursor.MoveToPreviousIndex();
		}
		else if (plotModel.IsDataCursorWrappable)
		{
			// Wrapping is only reached when a single step is not possible. IsAtEnd is tested
			// first, so a cursor that reports both ends goes to the beginning, and one that
			// reports neither does not move.
			if (dataCursor.IsAtEnd)
			{
				dataCursor.MoveToBeginning();
			}
			else if (dataCursor.IsAtBeginning)
			{
				dataCursor.MoveToEnd();
			}
		}
	}

	public void ProcessKeyRight(PlotModel plotModel, bool isControlPressed, bool isShiftPressed)
	{
		var dataCursor = plotModel?.DataCursor as SingleDataCursor1Index;
		if (dataCursor == null)
			throw new InvalidOperationException();

		if (isControlPressed)
		{
			dataCursor.MoveToEndOfRange();
		}
		else if (dataCursor.CanMoveToNextIndex)
		{
			dataCursor.MoveToNextIndex();
		}
		else if (plotModel.IsDataCursorWrappable)
		{
			if (dataCursor.IsAtEnd)
			{
				dataCursor.MoveToBeginning();
			}
			else if (dataCursor.IsAtBeginning)
			{
				dataCursor.MoveToEnd();
			}
		}
	}

	public void MoveToSeries(PlotModel plotModel, IDataSeries dataSeries)
	{
		var dataCursor = plotModel?.DataCursor as SingleDataCursor1Index;
		if (dataCursor == null)
			throw new InvalidOperationException();

		var series1index = dataSeries as ISeries1Index;
		if (series1index == default(ISeries1Index))
		{
			return;
		}

		// The cursor computes where it would sit on the target series. In OnDataPoint mode that
		// index is discarded and the cursor starts at index 0.
		double index = dataCursor.GetIndexForSeries(series1index, out var indexMode);

		dataCursor.SetSeries(series1index,
							 indexMode == IndexMode.OnDataPoint ? 0 : index,
							 true,
							 true);
	}
}
