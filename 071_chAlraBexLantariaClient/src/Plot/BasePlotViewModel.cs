/*
 * Drives a plot's command processing from a timer and gives the series control two summaries of
 * the plotted data. Every 200 ms a timer callback drains the model's command queue into per-group
 * lists. It runs the non-global groups in parallel, with each group's commands in order on one
 * worker, and then runs the global group in sequence. After each pass it raises
 * PostProcessCommandsHandled and resets the model's command timer when anything ran. It also
 * reports the machine unit shared by all series and the machine states common to all units over
 * the global time range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot;

public abstract class BasePlotViewModel : ISeriesControl, IDisposable
{
    //==DATA=============================================================================

    #region Class internal

    private static readonly Logger _logger = LoggerProvider.GetLogger(@"PlotViewModel");

    #endregion

    /// <summary>
    /// Tick period in milliseconds; the first tick fires at once because the due time passed at
    /// construction is 0.
    /// </summary>
    private const int REFRESH_INTERVAL = 200;
    private readonly Timer _refreshTimer;

    #region Event

    public event EventHandler<BasePlotViewModel, PostProcessCommandsHandledEventArgs> PostProcessCommandsHandled;

    #endregion

    #region Properties

    public virtual string DecimationItemsText => Client.Plot.Properties.Resources.SummaryBar_DecimationItemsText;

    /// <summary>
    /// The tick handler sets this around each pass, so a tick that arrives while a pass is still
    /// running returns at once. Setting it from outside suppresses passes for as long as it stays
    /// true.
    /// </summary>
    public bool UpdateInProgress { get; set; }

    public abstract IPlotExporter PlotExporter { get; }

    #endregion

    //==CODE=============================================================================

    #region Constructor

    protected BasePlotViewModel()
    {
        // Ticking starts here, before any derived constructor body has run; ProcessCommands
        // returns early while Model is null.
        _refreshTimer = new Timer(OnRefreshTimerTick, null, 0, REFRESH_INTERVAL);
    }

    #endregion

    #region ISeriesControl Members

    public abstract SeriesDocumentModel Model { get; }
    public abstract TimeRange GlobalTimeRange { get; set; }

    /// <summary>
    /// Returns a name only if exactly one distinct, non-null machine train is found. Two series on
    /// train A give A's name; one on A and one with a null train give two distinct values and so an
    /// empty string.
    /// </summary>
    public string GetGlobalMachineUnit()
    {
        IEnumerable<MachineTrain> machines = Model.DataSeries.Select(s => s.MachineTrain).Distinct();

        return machines.Count() == 1 && machines.Single() != null ? machines.Single().Name : string.Empty;
    }

    /// <summary>
    /// Returns the names of states that cover the whole global range for every machine unit, joined
    /// with "/". For example, unit A with {Run, Load} and unit B with {Run} gives "Run". Without a
    /// global range, or if no unit contributes, the result is empty.
    /// </summary>
    public string GetCommonMachineUnitStates()
    {
        if (GlobalTimeRange != null)
        {
            // In live data the upper bound is pulled back 1500 ms before the UTC conversion, so a
            // local max of 12:00:10.000 becomes 12:00:08.500.
            var globalUtcTimeRange = new TimeRange(TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(GlobalTimeRange.Min),
                                        TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(GlobalTimeRange.Max.AddMilliseconds(Model.IsLiveData ? -1500 : 0)));

            var machineUnits = Model.DataSeries.Select(s => s.MachineTrain).Distinct().ToArray();

            IEnumerable<string> intersectedMacineStates = null;
            foreach (MachineTrain machineUnit in machineUnits)
            {
                // Only the first series of each unit is consulted; if it has no data, that unit is
                // left out of the intersection rather than emptying it.
                var series = Model.DataSeries.FirstOrDefault(s => Equals(s.MachineTrain, machineUnit));
                if (series != null && series.HasData)
                {
                    // Keeps only states that begin at or before the range start and end after the
                    // range end.
                    var machineStates = series.GetMachineUnitStates(globalUtcTimeRange.Min, globalUtcTimeRange.Max, true)
                                              .Where(s => s.Key.TimeStampBegin <= globalUtcTimeRange.Min && s.Key.TimeStampEnd > globalUtcTimeRange.Max)
                                              .Select(s => s.Key.Configuration.Name)
                                              .Distinct();

                    // The first contributing unit seeds the set through the ?? branch; each later
                    // unit narrows it by intersection.
                    IEnumerable<string> updatedMacineStates = intersectedMacineStates?.Intersect(machineStates)
                                                                                     .Distinct()
                                                            ?? new List<string>(machineStates);

                    intersectedMacineStates = updatedMacineStates;
                }
            }

            if (intersectedMacineStates != null)
            {
                return string.Join(@"/", intersectedMacineStates);
            }
        }

        return string.Empty;
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Stops further ticks; a pass already running is not waited for.
    /// </summary>
    public virtual void Dispose()
    {
        _refreshTimer?.Dispose();
    }

    #endregion

    //==CODE=============================================================================

    #region Private methods

    private void OnRefreshTimerTick(object sender)
    {
        if (UpdateInProgress)
        {
            return;
        }

        UpdateInProgress = true;
        try
        {
            ProcessUpdate();
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed so the timer keeps firing; the finally block frees
            // the next tick.
            _logger.Error(ex, @"Unhandled error while processing plot update");
        }
        finally
        {
            UpdateInProgress = false;
        }
    }

    private void ProcessUpdate()
    {
        ProcessCommands(out int commandCount, out int mergedCommandCount);
        // Raised after every pass, even with zero counts, on the timer's thread-pool thread.
        PostProcessCommandsHandled?.Invoke(this, new PostProcessCommandsHandledEventArgs(commandCount, mergedCommandCount));

        if (mergedCommandCount > 0)
            Model?.ResetCommandTimer();
    }

    /// <summary>
    /// commandCount is the number dequeued, and mergedCommandCount is the number that actually
    /// executed. Pulling Begin, X, End, Begin, Y, End for one group dequeues 6. Merging leaves
    /// Begin, X, Y, End, so 4 execute.
    /// </summary>
    private void ProcessCommands(out int commandCount, out int mergedCommandCount)
    {
        commandCount = 0;
        mergedCommandCount = 0;
        if (Model == null)
        {
            return;
        }

        int realCommandCount = 0;
        // The finally block guarantees the finished flag is set even if retrieval or a worker
        // throws.
        Model.FlagCommandsExecutionInProgress();
        Dictionary<Guid, List<ICommand>> commandSets;
        try
        {
            commandSets = RetrieveCommands(out commandCount);

            // Groups run concurrently; each worker registers itself as executer before its group's
            // commands and unregisters afterwards.
            Parallel.ForEach(commandSets.Where(c => c.Key != CommandProvider.GlobalCommandGroupId), commandSet =>
            {
                Model.FlagCurrentTreadAsExecuter();

                foreach (ICommand command in commandSet.Value)
                {
                    // Interlocked is needed because parallel workers share this counter.
                    if (ExecuteCommand(command))
                        Interlocked.Increment(ref realCommandCount);
                }

                Model.RemoveCurrentTreadAsExecuter();
            });
        }
        finally
        {
            Model.FlagCommandsExecutionFinished();
        }

        // Let thread in sequence the global commands
        if (commandSets.TryGetValue(CommandProvider.GlobalCommandGroupId, out var globalCommandSet))
        {
            // Runs after the parallel phase has finished, on the calling thread, so a plain
            // increment is enough.
            globalCommandSet.ForEach(c =>
            {
                if (ExecuteCommand(c))
                    realCommandCount++;
            });
        }

        mergedCommandCount = realCommandCount;

        // In live data, any dequeued command causes the series to be reported as modified.
        if (commandCount > 0 && Model.IsLiveData)
        {
            Model.HandleSeriesModified();
        }

        _logger.Trace("{0} commands executed ({1} pending)", commandCount, Model.CommandsQueue.Count);
    }

    /// <summary>
    /// Returns true only when a non-null command runs without throwing. Thread interruption is
    /// rethrown so it can abort the pass; other errors are logged and return false.
    /// </summary>
    private static bool ExecuteCommand(ICommand command)
    {
        try
        {
            if (command != null)
            {
                command.Execute();
                return true;
            }
        }
        catch (ThreadInterruptedException)
        {
            // Throw thread interruption exception to abort the execution
            throw;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, @"Unable to execute command");
        }

        return false;
    }

    /// <summary>
    /// Pulling stops when the queue is empty, or once 1000 commands have been pulled and every
    /// group ends with an End command. If a group still ends with a data command at 1000, pulling
    /// continues until its End arrives or the queue is drained.
    /// </summary>
    private Dictionary<Guid, List<ICommand>> RetrieveCommands(out int processedCommandsCount)
    {
        var commandSets = new Dictionary<Guid, List<ICommand>>();
        processedCommandsCount = 0;

        while (!(processedCommandsCount >= 1000 && // x commands were pulled
                 commandSets.All(c => c.Value.Last() is EndDataItemNotificationsCommand)) && // all sets are over, it's a good place to stop the pulling
               Model.CommandsQueue.TryDequeue(out ICommand command))
        {
            // We poll the data from the queue and merge the commands by "command group" (== pair of model strip and data source)
            // In order to not make the GUI stuck at startup, the pulling of the commands from the queue is stopped and the updated is returned once there are x commands in the pulling algorithm
            // We have to consider that in Live Data mode, the commands continue to come in while we pull, so a stop condition to limit the pulling is needed

            if (commandSets.TryGetValue(command.CommandGroupId, out List<ICommand> commands))
            {
                // An End followed by a Begin in the same group is merged: the End is removed and
                // the Begin is dropped, so both batches form one Begin…End run.
                ICommand lastCommand = commands.Last();

                // We received a last command and previously the first command was received, so we can aggregate the commands
                if (lastCommand is EndDataItemNotificationsCommand && command is BeginDataItemNotificationsCommand)
                {
                    commands.Remove(lastCommand);

                    // If the End was the group's only entry, the group is removed and later
                    // commands of that group start a fresh list.
                    if (!commands.Any())
                    {
                        commandSets.Remove(command.CommandGroupId);
                    }
                }
                else
                {
                    commands.Add(command);
                }
            }
            else
            {
                // A new group's list starts with whichever command arrives first, not necessarily
                // a Begin.
                commandSets.Add(command.CommandGroupId, new List<ICommand>{command});
            }

            // Counts every dequeued command, including the Begin and End commands removed by
            // merging.
            processedCommandsCount++;
        }

        return commandSets;
    }

    #endregion
}
