/*
 * Evaluates a data entity's math expression from synchronized input values and raises the result
 * through DataCalculated. The constructor turns the names given by ExtractVariables into value and
 * quality variables of one shared expression context, gives each name its own value cache, and
 * creates an items synchronizer over the input entities. PerformProcessing feeds consumed data to
 * the synchronizer while the controller is in use. When a time slot is synchronized, TryCalculate
 * sets every variable from the slot's items, evaluates the expression under a lock and merges
 * quality flags into the item that the subclass creates. Subclasses decide the variable types, how
 * values and qualities are set, and how the result becomes an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;
using ch.AlraBex.Lantaria.Data.BasicMath;
using JalraVik;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath.MathProcessor
{
    internal abstract class MathProcessingBlock<A> : MathProcessingBlockBase<A>
        where A : StaticDataEntity
    {
        #region Fields

        /// <summary>
        /// Set by SetDataProviderController; PerformProcessing and TryCalculate read it, so that
        /// call must come first.
        /// </summary>
        private IDataProviderDataEntityController _controller;
        private readonly TMtxExpression _evaluatorExpression;
        /// <summary>
        /// Maps each input entity to the expression variable pairs bound to it; one entity can feed
        /// several pairs.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, IEnumerable<(TNamedVariable valueVariable, TNamedVariable qualityVariable)>> _variables;
        private readonly ItemsSynchronizer _itemsSynchronizer;
        /// <summary>
        /// Serializes the sequence from preparation through evaluation to item creation, because
        /// the expression, the context and the function helper are shared by all calculations.
        /// </summary>
        private readonly object _computingLock = new object();
        private readonly LantariaJalraVikFunctions _lantariaJalraVikFunctions;

        /// <summary>
        /// Keyed by variable name; value names and quality names share this one dictionary.
        /// </summary>
        private readonly Dictionary<string, ValueCache> _valueCaches = new Dictionary<string, ValueCache>();
        private readonly TExprContext _context;

        #endregion

        #region Constructors


        /// <summary>
        ///     Initializes a new instance of the <see cref="MathProcessingBlock{A}" /> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        protected MathProcessingBlock(A entity)
            : base(entity)
        {
            // Called here in the base constructor, so an override runs before the subclass
            // constructor body and must not depend on fields that body sets.
            Dictionary<IStaticDataEntity, IEnumerable<(string valueName, string qualityName)>> variableEntities = this.ExtractVariables();

            this._variables = new Dictionary<ILantariaDataEntityIdentifier, IEnumerable<(TNamedVariable, TNamedVariable)>>();
            this._context = new TExprContext { Expression = entity.MathExpression };
            foreach (var variableEntity in variableEntities)
            {
                var addedVariables = new List<(TNamedVariable, TNamedVariable)>();
                foreach (var variables in variableEntity.Value)
                {
                    string valueName = variables.valueName;
                    string qualityName = variables.qualityName;

                    TNamedVariable valueNamedVariable = this._context.Variables.Add(valueName);
                    TNamedVariable qualityNamedVariable = this._context.Variables.Add(qualityName);

                    addedVariables.Add((valueNamedVariable, qualityNamedVariable));

                    // Dictionary.Add throws when a name repeats, whether across entities or
                    // because a value name equals a quality name, so all variable names must be
                    // unique. Each cache is built with a 10-second span.
                    this._valueCaches.Add(valueName, new ValueCache(TimeSpan.FromSeconds(10)));
                    this._valueCaches.Add(qualityName, new ValueCache(TimeSpan.FromSeconds(10)));
                }

                this._variables.Add(variableEntity.Key.Identifier, addedVariables);
            }

            this._evaluatorExpression = new TMtxExpression();

            this._lantariaJalraVikFunctions = new LantariaJalraVikFunctions();
            // The functions receive the same caches, so values that SetVariableValue and
            // SetVariableQuality cache are visible to them.
            this._lantariaJalraVikFunctions.RegisterFunctionsForProcessing(this._evaluatorExpression, this._context, this._valueCaches);

            // A deferred LINQ query over _variables: it is evaluated on each enumeration and
            // yields nothing after Dispose clears the dictionary.
            this.InputDataEntitiesIdentifiers = this._variables.Select(pair => pair.Key);
            // Slots are built across all input entities with a 10-second span; the synchronizer's
            // name includes the entity's hardware hierarchy string.
            this._itemsSynchronizer = new ItemsSynchronizer(variableEntities.Keys, "Sync for math processor for " + entity.GetStringHierarchy(Common.Configuration.ConfigurationView.Hardware, true, false, false, out _), TimeSpan.FromSeconds(10));
            this._itemsSynchronizer.TimeSlotSynchronized += this.OnItemsSynchronizerTimeSlotSynchronized;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the input data entities identifiers.
        /// </summary>
        /// <value>
        /// The input data entities identifiers.
        /// </value>
        public override IEnumerable<ILantariaDataEntityIdentifier> InputDataEntitiesIdentifiers { get; }

        #endregion

        #region IDataCalculator

        public override event EventHandler<IDataCalculator, EventArgs<ILantariaDataItem>> DataCalculated;

        public override void SetDataProviderController(IDataProviderDataEntityController controller)
        {
            // Detaches from the previous controller so its IsUsedChanged events no longer reach
            // this block.
            if (this._controller != null)
            {
                this._controller.IsUsedChanged -= this.OnControllerIsUsedChanged;
            }

            this._controller = controller ?? throw new ArgumentNullException(nameof(controller));
            this._controller.IsUsedChanged += this.OnControllerIsUsedChanged;
        }

        public override void PerformProcessing(IConsumedData consumedData)
        {
            // Consumed data is dropped while the controller is unused; OnControllerIsUsedChanged
            // also clears buffered data at that moment.
            if (this._controller.IsUsed)
            {
                this._itemsSynchronizer.SetConsumedData(consumedData);
            }
        }

        public override void ResetCalculator()
        {
            // Clears every value and quality cache; the variables and the synchronizer are left as
            // they are.
            foreach (var cache in this._valueCaches.Values)
            {
                cache.ResetCache();
            }
        }

        public override void Dispose()
        {
            this._itemsSynchronizer.Dispose();
            this._variables.Clear();
        }

        protected float ConvertToPreferedRectifier(float value, IDataEntity dataEntity)
        {
            // Converts only when both rectifiers are configured; otherwise the value passes
            // through unchanged.
            if ((dataEntity.MeasuredDataRectifier != null) && (dataEntity.PreferredRectifier != null))
            {
                return dataEntity.MeasuredDataRectifier.ConvertTo(dataEntity.PreferredRectifier, value);
            }

            return value;
        }

        private bool TryCalculate(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems, out ILantariaDataItem calculatedItem)
        {
            // Slots that do not match the controller's required update rate produce no item and
            // return false, so no event is raised for them.
            if (this._controller.MatchRequiredUpdateRate(timeStamp))
            {
                DataFlags flags = DataFlags.None;

                foreach (var variableEntity in this._variables)
                {
                    // A missing key and a null item are both treated as missing input.
                    if (dataItems.TryGetValue(variableEntity.Key, out ILantariaDataItem dataItem) && (dataItem != null))
                    {
                        foreach ((TNamedVariable valueVariable, TNamedVariable qualityVariable) in variableEntity.Value)
                        {
                            // Variable types are defined again before the values are set on every
                            // calculation.
                            this.DefineValueType(valueVariable);
                            this.DefineQualityType(qualityVariable);

                            this.SetVariableValue(valueVariable, timeStamp, dataItem, this._valueCaches);
                            this.SetVariableQuality(qualityVariable, timeStamp, dataItem, this._valueCaches);
                        }

                        // Quality is checked once per input entity, not once per variable pair;
                        // Good quality adds no flag.
                        if (dataItem.Quality == LantariaQuality.Uncertain)
                        {
                            flags |= DataFlags.UncertainInputVariable;
                        }
                        else if (dataItem.Quality == LantariaQuality.Bad)
                        {
                            flags |= DataFlags.BadInputVariable;
                        }
                    }
                    else
                    {
                        // Missing inputs still get the subclass's default values so the expression
                        // can be evaluated, and each of the entity's pairs sets
                        // MissingInputVariable.
                        foreach ((TNamedVariable valueVariable, TNamedVariable qualityVariable) in variableEntity.Value)
                        {
                            this.DefineValueType(valueVariable);
                            this.DefineQualityType(qualityVariable);

                            // performing calculation with default value for a variable
                            this.SetVariableValue(valueVariable, timeStamp, null, this._valueCaches);
                            this.SetVariableQuality(qualityVariable, timeStamp, null, this._valueCaches);

                            flags |= DataFlags.MissingInputVariable;
                        }
                    }
                }
                
                ILantariaStaticDataItem item;
                try
                {
                    // The function helper's state between PrepareExecution and FinishExecution,
                    // and the context loaded into the expression, must not be mixed between
                    // calculations.
                    lock (this._computingLock)
                    {
                        this._lantariaJalraVikFunctions.PrepareExecution(timeStamp);
                        this._evaluatorExpression.LoadContext(this._context);
                        this._evaluatorExpression.Compile();
                        TValueRec resultValue = this._evaluatorExpression.EvaluateCompiled();

                        // The expression is cleared after each evaluation, and the next call loads
                        // the context and compiles it again.
                        this._evaluatorExpression.ClearAll();

                        // Merges flags raised by the registered functions during evaluation; null
                        // means there are none.
                        DataFlags? queryFlags = this._lantariaJalraVikFunctions.FinishExecution();
                        if (queryFlags != null)
                        {
                            flags |= queryFlags.Value;
                        }

                        item = this.CreateItem(timeStamp, resultValue, flags);
                    }
                }
                catch (EMtxParseError ex)
                {
                    // Only parse errors are caught. The item is still created with a null result
                    // and CalculationFailure, and true is returned so the failure is published.
                    this.Logger.Warning(ex, "Error while processing processing block {0} for timestamp {1}", this.DataEntity.Name, timeStamp);
                    flags |= DataFlags.CalculationFailure;
                    item = this.CreateItem(timeStamp, null, flags);
                }

                calculatedItem = item;

                return true;
            }

            calculatedItem = null;
            return false;
        }

        protected abstract void SetVariableValue(TNamedVariable namedVariable,
                                                 DateTime timestamp,
                                                 ILantariaDataItem dataItem,
                                                 Dictionary<string, ValueCache> valueCaches);

        protected abstract void SetVariableQuality(TNamedVariable namedVariable,
                                                   DateTime timestamp,
                                                   ILantariaDataItem dataItem,
                                                   Dictionary<string, ValueCache> valueCaches);

        protected abstract ILantariaStaticDataItem CreateItem(DateTime timeStamp, TValueRec resultValue, DataFlags flags);

        protected abstract Dictionary<IStaticDataEntity, IEnumerable<(string valueName, string qualityName)>> ExtractVariables();

        protected abstract void DefineValueType(TNamedVariable variable);
        protected abstract void DefineQualityType(TNamedVariable variable);

        #endregion

        #region EventHandling

        #region EventController

        #region EventSubscriptions

        private void OnItemsSynchronizerTimeSlotSynchronized(object sender, SynchronizationEventArgs synchronizationEventArgs)
        {
            if (this.TryCalculate(synchronizationEventArgs.TimeStamp,
                                  synchronizationEventArgs.DataItems, out ILantariaDataItem calculatedItem))
            {
                // Raised only for slots that TryCalculate handled; after a calculation failure the
                // item carries no result value.
                this.DataCalculated?.Invoke(this, new EventArgs<ILantariaDataItem>(calculatedItem));
            }
        }

        private void OnControllerIsUsedChanged(object sender, IEntityController entityController)
        {
            // Buffered synchronizer data is discarded when the controller stops being used;
            // becoming used again needs no action here.
            if (!entityController.IsUsed)
            {
                this._itemsSynchronizer.ClearData();
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
