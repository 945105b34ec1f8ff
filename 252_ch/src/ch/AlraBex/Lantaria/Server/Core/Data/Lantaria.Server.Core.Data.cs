/*
 * Evaluates one data diagnostic condition formula against live data and state items. Once the
 * condition has held for its configured time delay, it raises an event-item notification and can
 * run a shell command. The constructor builds a FormulaEvaluator from the condition expression,
 * sorts the formula inputs into data and state entities, and creates one ItemsSynchronizer for
 * each kind that has inputs. ProcessData feeds consumed data to the synchronizers, and their
 * TimeSlotSynchronized callbacks turn matching items into formula values stored by input name
 * under a reader-writer lock before evaluating. OnStart also starts a background thread that
 * re-evaluates periodically until OnStop cancels it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;
using ch.AlraBex.Lantaria.Mathematical.Formula;
using ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues;
using ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.Data;

internal class DataDiagnosticRuleExecutor : IDisposable
{
	public DataDiagnosticRuleExecutor(DataDiagnosticEventEntity dataDiagnosticEventEntity, TimeSpan updateRate)
	{
		this.DataDiagnosticEventEntity = dataDiagnosticEventEntity;
		this._updateRate = updateRate;
		this._condition = dataDiagnosticEventEntity.Condition;
		this._conditionFormula = this._condition.ConditionFormula;
		// With no expression the constructor stops here and the evaluator, input dictionaries and
		// synchronizers stay null. ProcessData and Dispose then do nothing, and Evaluate returns
		// at once.
		if (string.IsNullOrEmpty(this._condition.Expression))
		{
			DataDiagnosticRuleExecutor._logger.Warning("Expression of condition {0} is not defined.", Array.Empty<object>());
			return;
		}
		this._formulaEvaluator = new FormulaEvaluator(this._condition.Expression);
		DataDiagnosticRule dataDiagnosticRule = (DataDiagnosticRule)_conditionFormula.Parent;
		// This must run after the evaluator is created. SetInputEntities returns immediately when
		// the evaluator is null, and it may reset it to null when an input has no variable
		// factory.
		this.SetInputEntities(this._conditionFormula);
		if (this._inputDataEntities.Any<KeyValuePair<FormulaInput, IDataEntity>>())
		{
			// Several inputs can reference the same entity, so Distinct hands each entity to the
			// synchronizer once, while the dictionary keeps one entry per input.
			IEnumerable<IDataEntity> readOnlyCollection = this._inputDataEntities.Values.Distinct<IDataEntity>();
			string text = string.Format("{0} - {1} - {2}", new object[] { dataDiagnosticRule.Name, "Data", this._condition.Level });
			this._dataItemsSynchronizer = new ItemsSynchronizer(readOnlyCollection, text, TimeSpan.FromSeconds(3.0));
			this._dataItemsSynchronizer.TimeSlotSynchronized += this.OnDataItemsSynchronizerTimeSlotSynchronized;
		}
		if (this._inputStateEntities.Any<KeyValuePair<FormulaInput, ILantariaStateEntity>>())
		{
			IEnumerable<ILantariaStateEntity> readOnlyCollection2 = this._inputStateEntities.Values.Distinct<ILantariaStateEntity>();
			string text2 = string.Format("{0} - {1} - {2}", new object[] { dataDiagnosticRule.Name, "State", this._condition.Level });
			this._stateItemsSynchronizer = new ItemsSynchronizer(readOnlyCollection2, text2, TimeSpan.FromSeconds(3.0));
			this._stateItemsSynchronizer.TimeSlotSynchronized += this.OnStateItemsSynchronizerTimeSlotSynchronized;
		}
	}

	/// <summary>
	/// Raised from Evaluate on whichever thread evaluated, once per continuous period in which the
	/// condition stays met past its time delay.
	/// </summary>
	public event EventHandler<DataDiagnosticRuleExecutor, EventArgs<EventItemNotification>> EventItemNotificationCreated;

	public DataDiagnosticEventEntity DataDiagnosticEventEntity { get; }

	public void OnStart(IDataProviderEntityController dataProviderEntityController)
	{
		this._dataProviderEntityController = dataProviderEntityController;
		foreach (IDataConsumerEntityController dataConsumerEntityController in this._dataProviderEntityController.DataConsumerSourceControllers)
		{
			IDataConsumerDataEntityController dataConsumerDataEntityController = dataConsumerEntityController as IDataConsumerDataEntityController;
			if (dataConsumerDataEntityController != null)
			{
				// Data consumers are asked to deliver at this executor's update rate, while state
				// consumers get the Update and Addition notification types instead.
				dataConsumerDataEntityController.RequiredUpdateRate = this._updateRate;
			}
			else
			{
				IDataConsumerStateEntityController dataConsumerStateEntityController = dataConsumerEntityController as IDataConsumerStateEntityController;
				if (dataConsumerStateEntityController != null)
				{
					dataConsumerStateEntityController.RequiredNotificationTypes = DataDiagnosticRuleExecutor._requiredStateNotificationTypes;
				}
			}
			// Every consumer is marked in use, whether it is a data consumer, a state consumer or
			// neither, and OnStop clears the flag again.
			dataConsumerEntityController.IsUsed = true;
		}
		// The static handler answers every property change with the same required state
		// notification types.
		dataProviderEntityController.PropertiesChanged += DataDiagnosticRuleExecutor.OnDataProviderEntityControllerPropertiesChanged;
		this._evaluationCancellationTokenSource = new CancellationTokenSource();
		// The thread runs EvaluationThread, which loops until the token source created just above
		// is cancelled.
		this._evaluationThread = new MonitoredThread(new ThreadStart(this.EvaluationThread), "Data diagnostic rule evaluation", false);
		this._evaluationThread.Thread.Start();
	}

	/// <summary>
	/// Requires OnStart to have run, because it uses the token source and controller set there.
	/// Cancelling wakes the evaluation thread from its wait, so its loop ends.
	/// </summary>
	public void OnStop()
	{
		this._evaluationCancellationTokenSource.Cancel();
		IDataProviderStateEntityController dataProviderStateEntityController = this._dataProviderEntityController as IDataProviderStateEntityController;
		if (dataProviderStateEntityController != null)
		{
			dataProviderStateEntityController.PropertiesChanged -= DataDiagnosticRuleExecutor.OnDataProviderEntityControllerPropertiesChanged;
		}
		foreach (IDataConsumerEntityController dataConsumerEntityController in this._dataProviderEntityController.DataConsumerSourceControllers)
		{
			dataConsumerEntityController.IsUsed = false;
		}
	}

	/// <summary>
	/// Disposes only the synchronizers. Either may be null when the expression was empty or no
	/// input of that kind exists.
	/// </summary>
	public void Dispose()
	{
		ItemsSynchronizer dataItemsSynchronizer = this._dataItemsSynchronizer;
		if (dataItemsSynchronizer != null)
		{
			dataItemsSynchronizer.Dispose();
		}
		ItemsSynchronizer stateItemsSynchronizer = this._stateItemsSynchronizer;
		if (stateItemsSynchronizer == null)
		{
			return;
		}
		stateItemsSynchronizer.Dispose();
	}

	/// <summary>
	/// Forwards the same consumed data to both synchronizers and skips any that were not created.
	/// The resulting values arrive through the TimeSlotSynchronized handlers.
	/// </summary>
	public void ProcessData(IConsumedData inputData)
	{
		ItemsSynchronizer dataItemsSynchronizer = this._dataItemsSynchronizer;
		if (dataItemsSynchronizer != null)
		{
			dataItemsSynchronizer.SetConsumedData(inputData);
		}
		ItemsSynchronizer stateItemsSynchronizer = this._stateItemsSynchronizer;
		if (stateItemsSynchronizer == null)
		{
			return;
		}
		stateItemsSynchronizer.SetConsumedData(inputData);
	}

	private void SetInputEntities(ConditionFormula conditionFormula)
	{
		if (this._formulaEvaluator == null)
		{
			return;
		}
		// Input nodes are split by runtime type: data entities go to one dictionary and state
		// entities to the other. A node that is neither ends up in no dictionary.
		IReadOnlyDictionary<FormulaInput, IConfigurationNode> inputConfigurationNodes = conditionFormula.GetInputConfigurationNodes(this.DataDiagnosticEventEntity.EventEntityOwner);
		this._inputDataEntities = new ReadOnlyDictionary<FormulaInput, IDataEntity>(inputConfigurationNodes.Where((KeyValuePair<FormulaInput, IConfigurationNode> p) => p.Value is IDataEntity).ToDictionary((KeyValuePair<FormulaInput, IConfigurationNode> p) => p.Key, (KeyValuePair<FormulaInput, IConfigurationNode> p) => (IDataEntity)p.Value));
		this._inputStateEntities = new ReadOnlyDictionary<FormulaInput, ILantariaStateEntity>(inputConfigurationNodes.Where((KeyValuePair<FormulaInput, IConfigurationNode> p) => p.Value is ILantariaStateEntity).ToDictionary((KeyValuePair<FormulaInput, IConfigurationNode> p) => p.Key, (KeyValuePair<FormulaInput, IConfigurationNode> p) => (ILantariaStateEntity)p.Value));
		foreach (KeyValuePair<FormulaInput, IDataEntity> keyValuePair in this._inputDataEntities)
		{
			// A single input without a matching variable factory disables the whole rule by
			// nulling the evaluator, and the variables already added go with it.
			if (!this.TryAddVariable(keyValuePair.Key, keyValuePair.Value))
			{
				DataDiagnosticRuleExecutor._logger.Error("Can not find any source of entity {0}.", new object[] { keyValuePair.Key.Name });
				this._formulaEvaluator = null;
				return;
			}
		}
		foreach (KeyValuePair<FormulaInput, ILantariaStateEntity> keyValuePair2 in this._inputStateEntities)
		{
			if (!this.TryAddVariable(keyValuePair2.Key, keyValuePair2.Value))
			{
				DataDiagnosticRuleExecutor._logger.Error("Can not find any source of entity {0}.", new object[] { keyValuePair2.Key.Name });
				this._formulaEvaluator = null;
				return;
			}
		}
	}

	private bool TryAddVariable(FormulaInput formulaInput, ILantariaEntity entity)
	{
		IFormulaVariableFactory formulaVariableFactory;
		// The factory is chosen from the input's settings type together with the entity, and the
		// variable it creates is registered on the evaluator.
		if (FormulaVariableFactoryManager.TryGetFactory(formulaInput.Settings.InputSettingsType, entity, out formulaVariableFactory))
		{
			this._formulaEvaluator.AddVariable(formulaVariableFactory.CreateFormulaVariable(formulaInput, entity));
			return true;
		}
		return false;
	}

	private void Evaluate()
	{
		if (this._formulaEvaluator == null)
		{
			return;
		}
		// Values are copied to an array under the read lock, so the evaluation itself runs without
		// holding the lock while callbacks keep writing.
		this._formulaValuesLock.EnterReadLock();
		IFormulaValue[] array;
		try
		{
			array = this._formulaValuesByInputName.Values.ToArray<IFormulaValue>();
		}
		finally
		{
			this._formulaValuesLock.ExitReadLock();
		}
		bool flag;
		// A failing evaluation is logged and leaves the met-since time and the delay flag
		// unchanged.
		try
		{
			flag = this._formulaEvaluator.Evaluate(array);
		}
		catch (Exception ex)
		{
			DataDiagnosticRuleExecutor._logger.Error(ex, "Error while evaluating diagnostic condition expression '{0}'", new object[] { this._condition.Expression });
			return;
		}
		if (flag)
		{
			DataDiagnosticRuleExecutor._logger.Debug("Diagnostic condition expression '{0}' is met.", new object[] { this._condition.Expression });
			// After the delay has been reached nothing more happens until the condition turns
			// false, so one notification is raised per continuous met period.
			if (!this._timeDelayReached)
			{
				DateTime now = LantariaEnvironment.Instance.Now;
				DateTime? conditionMetSince = this._conditionMetSince;
				// The first met evaluation records now as the start, and later ones keep it.
				// Example: with a 30 s delay, met first at 0 s and again at 40 s gives 40 s
				// elapsed, which reaches the delay and raises the notification.
				this._conditionMetSince = new DateTime?(conditionMetSince ?? now);
				DateTime? conditionMetSince2 = this._conditionMetSince;
				TimeSpan? timeSpan = ((conditionMetSince2 != null) ? new TimeSpan?(now - conditionMetSince2.GetValueOrDefault()) : default(TimeSpan?));
				TimeSpan timeDelay = (TimeSpan)this._conditionFormula.TimeDelay;
				if (timeSpan != null && (timeSpan == null || timeSpan.GetValueOrDefault() >= timeDelay))
				{
					DataDiagnosticRuleExecutor._logger.Debug("Diagnostic condition expression '{0}' is met for a period of time longer than configured time delay.", new object[] { this._condition.Expression });
					this._timeDelayReached = true;
					this.EventItemNotificationCreated?.Invoke(this, new EventArgs<EventItemNotification>(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Update), new DataDiagnosticEventItem(this.DataDiagnosticEventEntity, now))));
					// The command runs on a separate monitored task, so waiting for the process
					// does not block evaluation.
					if (!string.IsNullOrEmpty(this._conditionFormula.CommandLine))
					{
						string commandLine = this.ReplaceCommandLinePlaceholders(this._conditionFormula.CommandLine);
						MonitoredTask.ExecuteTask(delegate
						{
							DataDiagnosticRuleExecutor.ExecuteCommand(commandLine);
						}, "Diagnostic rule");
						return;
					}
				}
			}
		}
		else
		{
			// Any unmet evaluation resets the timer and re-arms the notification.
			DataDiagnosticRuleExecutor._logger.Debug("Diagnostic condition expression '{0}' is not met.", new object[] { this._condition.Expression });
			this._conditionMetSince = null;
			this._timeDelayReached = false;
		}
	}

	/// <summary>
	/// Replaces %sev with the localized condition level and each %cond_ followed by an input name
	/// with that input's latest value, escaped for cmd. Placeholders of inputs that have no value
	/// yet are left as written.
	/// </summary>
	private string ReplaceCommandLinePlaceholders(string commandLine)
	{
		if (string.IsNullOrEmpty(commandLine))
		{
			return commandLine;
		}
		string text = commandLine.Replace("%sev", this._condition.Level.ToLocalizedString());
		foreach (FormulaInput formulaInput in this._conditionFormula.Inputs.OrderByDescending((FormulaInput i) => i.Name.Length))
		{
			// The read lock is taken per input, so a callback may update values between two
			// replacements.
			this._formulaValuesLock.EnterReadLock();
			try
			{
				IFormulaValue formulaValue;
				if (this._formulaValuesByInputName.TryGetValue(formulaInput.Name, out formulaValue))
				{
					// Inputs are replaced one at a time, longest name first, so a name that is
					// a prefix of another name does not match part of the longer placeholder.
					string text2 = "%cond_" + formulaInput.Name;
					text = text.Replace(text2, DataDiagnosticRuleExecutor.EscapeCommandLineValue(formulaValue.ToString()));
				}
			}
			finally
			{
				this._formulaValuesLock.ExitReadLock();
			}
		}
		return text;
	}

	/// <summary>
	/// Prefixes cmd metacharacters with a caret and turns line breaks into spaces, so a value stays
	/// within the one command line. Example: a&amp;b 50% becomes a^&amp;b 50^%. The builder starts
	/// at twice the length because each character yields at most two.
	/// </summary>
	private static string EscapeCommandLineValue(string value)
	{
		if (string.IsNullOrEmpty(value))
		{
			return value;
		}
		StringBuilder builder = new StringBuilder(value.Length * 2);
		foreach (char c in value)
		{
			if (c == '\r' || c == '\n')
			{
				builder.Append(' ');
				continue;
			}
			if ("^&|<>()%!\"".IndexOf(c) >= 0)
			{
				builder.Append('^');
			}
			builder.Append(c);
		}
		return builder.ToString();
	}

	private static void ExecuteCommand(string command)
	{
		// Any failure to start the process or wait for it is logged and swallowed, so the task
		// ends normally.
		try
		{
			// /C makes cmd.exe exit after the command. Output is redirected and discarded, and
			// the process is awaited on this task.
			ProcessStartInfo processStartInfo = new ProcessStartInfo("cmd.exe", "/C " + command)
			{
				CreateNoWindow = true,
				WindowStyle = ProcessWindowStyle.Hidden,
				UseShellExecute = false,
				ErrorDialog = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			using (Process process = new Process
			{
				StartInfo = processStartInfo
			})
			{
				process.Start();
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				process.WaitForExit();
			}
		}
		catch (Exception ex)
		{
			DataDiagnosticRuleExecutor._logger.Error(ex, null, Array.Empty<object>());
		}
	}

	private void EvaluationThread()
	{
		// The loop period is the larger of 10 s and the condition's time delay: a 30 s delay gives
		// 30 s, and a 2 s delay gives 10 s.
		TimeSpan timeSpan = TimeSpan.FromSeconds(Math.Max(DataDiagnosticRuleExecutor._minEvaluationInterval.TotalSeconds, this._conditionFormula.TimeDelay.ToTimeSpan().TotalSeconds));
		while (!this._evaluationCancellationTokenSource.IsCancellationRequested)
		{
			this.Evaluate();
			// Waiting on the token's wait handle lets Cancel end the wait immediately instead of
			// sleeping out the full period.
			this._evaluationCancellationTokenSource.Token.WaitHandle.WaitOne(timeSpan);
		}
	}

	/// <summary>
	/// For each data input, the stored value is replaced only under four conditions: the
	/// synchronized items contain the entity's identifier, the evaluator still exists, it has a
	/// variable of that input name, and a value factory fits the settings type and item. Otherwise
	/// the previous value stays. Evaluation then runs at once on the callback's thread.
	/// </summary>
	private void OnDataItemsSynchronizerTimeSlotSynchronized(object sender, SynchronizationEventArgs synchronizationEventArgs)
	{
		foreach (KeyValuePair<FormulaInput, IDataEntity> keyValuePair in this._inputDataEntities)
		{
			string name = keyValuePair.Key.Name;
			ILantariaDataItem lantariaDataItem;
			IFormulaVariable formulaVariable;
			IFormulaValueFactory formulaValueFactory;
			if (synchronizationEventArgs.DataItems.TryGetValue(keyValuePair.Value.Identifier, out lantariaDataItem) && this._formulaEvaluator != null && this._formulaEvaluator.TryGetVariable(name, out formulaVariable) && FormulaValueFactoryManager.TryGetFactory(keyValuePair.Key.Settings.InputSettingsType, lantariaDataItem, out formulaValueFactory))
			{
				this._formulaValuesLock.EnterWriteLock();
				try
				{
					this._formulaValuesByInputName[name] = formulaValueFactory.CreateFormulaValue(keyValuePair.Key, formulaVariable, lantariaDataItem);
				}
				finally
				{
					this._formulaValuesLock.ExitWriteLock();
				}
			}
		}
		this.Evaluate();
	}

	/// <summary>
	/// Works like the data handler, but matches state inputs against the synchronized state items.
	/// </summary>
	private void OnStateItemsSynchronizerTimeSlotSynchronized(object sender, SynchronizationEventArgs synchronizationEventArgs)
	{
		foreach (KeyValuePair<FormulaInput, ILantariaStateEntity> keyValuePair in this._inputStateEntities)
		{
			string name = keyValuePair.Key.Name;
			ILantariaStateItem lantariaStateItem;
			IFormulaVariable formulaVariable;
			IFormulaValueFactory formulaValueFactory;
			if (synchronizationEventArgs.StateItems.TryGetValue(keyValuePair.Value.Identifier, out lantariaStateItem) && this._formulaEvaluator != null && this._formulaEvaluator.TryGetVariable(name, out formulaVariable) && FormulaValueFactoryManager.TryGetFactory(keyValuePair.Key.Settings.InputSettingsType, lantariaStateItem, out formulaValueFactory))
			{
				this._formulaValuesLock.EnterWriteLock();
				try
				{
					this._formulaValuesByInputName[name] = formulaValueFactory.CreateFormulaValue(keyValuePair.Key, formulaVariable, lantariaStateItem);
				}
				finally
				{
					this._formulaValuesLock.ExitWriteLock();
				}
			}
		}
		this.Evaluate();
	}

	private static void OnDataProviderEntityControllerPropertiesChanged(IDataProviderEntityController sender, EntityControllersPropertiesChangedEventArgs args)
	{
		args.StateEntityControllersRequiredNotificationTypes = DataDiagnosticRuleExecutor._requiredStateNotificationTypes;
	}

	/// <summary>
	/// Lower bound for the evaluation thread's period.
	/// </summary>
	private static readonly TimeSpan _minEvaluationInterval = TimeSpan.FromSeconds(10.0);

	/// <summary>
	/// Shared by the state consumers in OnStart and by every property-change answer.
	/// </summary>
	private static readonly LantariaItemNotificationType[] _requiredStateNotificationTypes = new LantariaItemNotificationType[]
	{
		LantariaItemNotificationType.Update,
		LantariaItemNotificationType.Addition
	};

	private static readonly Logger _logger = LoggerProvider.GetLogger("DataDiag");

	private readonly TimeSpan _updateRate;

	private const string SEVERITY_PLACEHOLDER = "%sev";

	private IDataProviderEntityController _dataProviderEntityController;

	private readonly ConditionFormula _conditionFormula;

	private readonly Condition _condition;

	private IReadOnlyDictionary<FormulaInput, IDataEntity> _inputDataEntities;

	private IReadOnlyDictionary<FormulaInput, ILantariaStateEntity> _inputStateEntities;

	private readonly ItemsSynchronizer _dataItemsSynchronizer;

	private readonly ItemsSynchronizer _stateItemsSynchronizer;

	/// <summary>
	/// Null while the condition is not met; otherwise the time of the first met evaluation in the
	/// current period.
	/// </summary>
	private DateTime? _conditionMetSince;

	/// <summary>
	/// Set once the met period reaches the time delay and cleared when the condition turns false;
	/// it stops repeated notifications.
	/// </summary>
	private bool _timeDelayReached;

	private FormulaEvaluator _formulaEvaluator;

	private MonitoredThread _evaluationThread;

	private CancellationTokenSource _evaluationCancellationTokenSource;

	/// <summary>
	/// Latest formula value per input name. The synchronizer callbacks write it, and Evaluate and
	/// placeholder replacement read it.
	/// </summary>
	private readonly Dictionary<string, IFormulaValue> _formulaValuesByInputName = new Dictionary<string, IFormulaValue>();

	/// <summary>
	/// Recursion is allowed, so a thread already holding the lock may enter it again.
	/// </summary>
	private readonly ReaderWriterLockSlim _formulaValuesLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
}
