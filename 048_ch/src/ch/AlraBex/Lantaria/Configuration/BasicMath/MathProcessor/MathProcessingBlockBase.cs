/*
 * Provides the common base for data calculators built around one data entity, a factory that picks
 * the calculator for an entity, and the scalar implementation. The base checks and stores the
 * entity and a logger. The scalar block maps each input entity to its variable names, treats both
 * values and qualities as doubles, and substitutes defaults for missing inputs. It also converts
 * the result from the entity's unit into the reference unit.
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
using ch.AlraBex.Lantaria.Data.BasicMath;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath.MathProcessor
{
    internal abstract class MathProcessingBlockBase<A> : IDataCalculator, IDisposable
        where A : DataEntity
    {
        protected MathProcessingBlockBase(A dataEntity)
        {
            if (dataEntity == null)
            {
                throw new ArgumentNullException(nameof(dataEntity));
            }

            this.DataEntity = dataEntity;
            // The logger name is built from the entity's data type, so blocks with the same data
            // type get the same name.
            this.Logger = LoggerProvider.GetLogger($"Linearizer<{dataEntity.DataType}>");
        }

        /// <summary>
        ///     Gets the data entity.
        /// </summary>
        /// <value>
        ///     The data entity.
        /// </value>
        protected A DataEntity { get; }

        /// <summary>
        ///     Gets the logger.
        /// </summary>
        /// <value>
        ///     The logger.
        /// </value>
        protected Logger Logger { get; }

        /// <summary>
        ///     Occurs when a value has been calculated.
        /// </summary>
        public abstract event EventHandler<IDataCalculator, EventArgs<ILantariaDataItem>> DataCalculated;

        /// <summary>
        ///     Gets the provided data entity.
        /// </summary>
        /// <value> The provided data.</value>
        public IDataEntity ProvidedDataEntity => this.DataEntity;

        /// <summary>
        ///     Gets a list of all input data entites (e.g. lin, cal, processing blocks) which are needed for this mathProcessor
        /// </summary>
        public abstract IEnumerable<ILantariaDataEntityIdentifier> InputDataEntitiesIdentifiers { get; }

        public abstract void SetDataProviderController(IDataProviderDataEntityController controller);

        public abstract void PerformProcessing(IConsumedData consumedData);

        public abstract void ResetCalculator();

        public abstract void Dispose();
    }

    internal class MathProcessorFactory
    {
        /// <summary>
        /// Only scalar entities are supported; an entity of any other type throws
        /// NotSupportedException.
        /// </summary>
        public static IDataCalculator Create(DataEntity entity)
        {
            switch (entity)
            {
                case ScalarDataEntity scalarDataEntity:
                    return new ScalarMathProcessingBlock(scalarDataEntity);
                default:
                    throw new NotSupportedException();
            }
        }
    }

    internal class ScalarMathProcessingBlock : MathProcessingBlock<ScalarDataEntity>
    {
        public ScalarMathProcessingBlock(ScalarDataEntity entity)
            : base(entity)
        {
        }

        protected override Dictionary<IStaticDataEntity, IEnumerable<(string valueName, string qualityName)>> ExtractVariables()
        {
            var results = new Dictionary<IStaticDataEntity, IEnumerable<(string valueName, string qualityName)>>();
            // Variables are grouped by the entity they read, so several variables on one input
            // entity become one dictionary entry with several name pairs.
            foreach (var groupedVariables in this.DataEntity.Variables.GroupBy(d => d.DataEntity))
            {
                var variables = new List<(string valueName, string qualityName)>();
                foreach (var variable in groupedVariables)
                {
                    variables.Add((variable.Name, variable.QualityName));
                }

                results.Add(groupedVariables.Key, variables);
            }

            return results;
        }

        protected override void DefineValueType(JalraVik.TNamedVariable variable)
        {
            // Values are doubles so that amplitudes and the default of 1 can be assigned through
            // DoubleValue.
            variable.Value.DefineDouble();
        }

        protected override void DefineQualityType(JalraVik.TNamedVariable variable)
        {
            // Qualities are stored as doubles too, as 1 for good and 0 otherwise.
            variable.Value.DefineDouble();
        }

        protected override void SetVariableValue(JalraVik.TNamedVariable namedVariable,
                                                 DateTime timestamp,
                                                 ILantariaDataItem dataItem,
                                                 Dictionary<string, ValueCache> valueCaches)
        {
            // A missing item gives 1; otherwise the value is the item's amplitude, converted to
            // the preferred rectifier when both rectifiers are configured.
            double value = dataItem != null ? this.ConvertToPreferedRectifier(dataItem.GetAmplitude(), dataItem.Configuration) : 1;
            // Caches the value at the slot's time stamp under the variable's name, which must be a
            // name the constructor registered, before assigning it to the variable.
            valueCaches[namedVariable.VarName].CacheValue(timestamp, value);

            namedVariable.Value.DoubleValue = value;
        }

        protected override void SetVariableQuality(JalraVik.TNamedVariable namedVariable,
                                                   DateTime timestamp,
                                                   ILantariaDataItem dataItem,
                                                   Dictionary<string, ValueCache> valueCaches)
        {
            // Quality is 1 only for Good; a null item and Uncertain and Bad items all give 0.
            double value = dataItem != null && dataItem.Quality == LantariaQuality.Good ? 1 : 0;
            valueCaches[namedVariable.VarName].CacheValue(timestamp, value);
            namedVariable.Value.DoubleValue = value;
        }

        protected override ILantariaStaticDataItem CreateItem(DateTime timeStamp, JalraVik.TValueRec resultValue, DataFlags flags)
        {
            // A null result, as on a parse failure, gives a null output value; otherwise the
            // double is narrowed to float and converted from the entity's unit to the reference
            // unit.
            var outputValue = resultValue != null ? this.DataEntity.Unit.ConvertToReference((float)resultValue.DoubleValue) : (float?)null;
            return new ScalarDataItem(this.DataEntity, timeStamp, outputValue, flags);
        }
    }
}
