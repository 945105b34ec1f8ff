/*
 * Evaluates the math expression of a scalar data entity with the JalraVik expression engine. The
 * core Evaluate(string, Dictionary) loads the variables into an expression context as doubles,
 * registers the Lantaria functions, then compiles and evaluates. Any failure inside the engine is
 * turned into an ArgumentException. Evaluate(ScalarDataEntity) feeds in each variable's test value
 * and returns either the formatted result or the error text. The min and max full-display methods
 * use the display bounds of each variable's source entity instead, and fall back to fixed
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Data.BasicMath;
using JalraVik;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    static class ScalarDataEntityEvaluator
    {
        public static float Evaluate(string expression, Dictionary<string, float> variables)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression", Properties.Resources.Evaluator_Error_ExpressionIsNull);
            }

            TExprContext context = new TExprContext { Expression = expression };

            foreach (KeyValuePair<string, float> keyValuePair in variables)
            {
                if (string.IsNullOrEmpty(keyValuePair.Key))
                {
                    throw new ArgumentException(Properties.Resources.Evaluator_Error_EmptyVariableName, "variables");
                }
                // Rejects a name the context already holds, in addition to the uniqueness the
                // dictionary keys give.
                if (context.Variables.FindByName(keyValuePair.Key) != null)
                {
                    throw new ArgumentException(Properties.Resources.Evaluator_Error_DuplicatedVariableName, "variables");
                }
                TNamedVariable nvar = context.Variables.Add(keyValuePair.Key);
                // The engine holds the value as a double, so each float is widened on the way in.
                nvar.Value.DefineDouble();
                nvar.Value.DoubleValue = keyValuePair.Value;
            }

            try
            {
                TMtxExpression me = new TMtxExpression();
                LantariaJalraVikFunctions requiredFunctions = new LantariaJalraVikFunctions();
                // The functions are registered with an empty value cache, so evaluation here works
                // only from the given variables.
                requiredFunctions.RegisterFunctionsForEvaluation(me, context, new Dictionary<string, Lantaria.Common.Configuration.Items.ValueCache>());
                me.LoadContext(context);
                me.Compile();
                // The double result is narrowed to float, which can lose precision on large or
                // very precise values.
                float intermediateResult = (float)me.EvaluateCompiled().DoubleValue;
                // ClearAll runs only on success; when an exception is thrown, the expression
                // object is left as it is.
                me.ClearAll();
                return intermediateResult;
            }
            catch (NullReferenceException ex)
            {
                throw new ArgumentException(Properties.Resources.Evaluator_CannotCreateEvaluator, ex);
            }
            catch (EMtxVecException ex)
            {
                throw new ArgumentException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(ex.Message, ex);
            }
        }

        public static string Evaluate(ScalarDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            try
            {
                // The capacity is twice the count because each variable adds two names, its Name
                // and its QualityName.
                Dictionary<string, float> completeVariables = new Dictionary<string, float>(entity.Variables.Count * 2);

                foreach (ScalarVariable variable in entity.Variables)
                {
                    if (string.IsNullOrEmpty(variable.Name))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_EmptyVariableName, "entity");
                    }
                    // Only letters, digits and underscores pass, so "flow_1" is accepted and
                    // "flow-1" is rejected.
                    if (!(Regex.IsMatch(variable.Name, "^[A-Za-z0-9_]+$")))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_InvalidVariableName, "entity");
                    }
                    if (completeVariables.ContainsKey(variable.Name))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_DuplicatedVariableName, "entity");
                    }
                    // The name maps to the variable's TestValue.
                    completeVariables.Add(variable.Name, variable.TestValue);

                    if (string.IsNullOrEmpty(variable.QualityName))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_EmptyVariableName, "entity");
                    }
                    if (!(Regex.IsMatch(variable.QualityName, "^[A-Za-z0-9_]+$")))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_InvalidVariableName, "entity");
                    }
                    // The check runs against every name added so far, so a quality name equal to
                    // any variable's Name, including its own, is also rejected.
                    if (completeVariables.ContainsKey(variable.QualityName))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_DuplicatedVariableName, "entity");
                    }
                    // Every quality variable is fixed at 1 for test evaluation.
                    completeVariables.Add(variable.QualityName, 1f);
                }

                return new PhysicalValue(Evaluate(entity.MathExpression, completeVariables), entity.Unit, true).ToString();
            }
            catch (ArgumentException e)
            {
                return e.Message;
            }
        }

        public static PhysicalValue EvaluateMinFullDisplayValue(ScalarDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // For the minimum, a missing source minimum counts as 1 and a failed evaluation yields
            // 0.
            return EvaluateFullDisplayValue(entity, e => e.MinFullDisplayValue, 1f, 0f);
        }

        public static PhysicalValue EvaluateMaxFullDisplayValue(ScalarDataEntity entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // For the maximum, a missing source maximum counts as 1 and a failed evaluation yields
            // 1.
            return EvaluateFullDisplayValue(entity, e => e.MaxFullDisplayValue, 1f, 1f);
        }

        private static PhysicalValue EvaluateFullDisplayValue(ScalarDataEntity entity, Func<IStaticDataEntity, PhysicalValue> extractor, float defaultIntermediateValue, float defaultResultValue)
        {
            Dictionary<string, float> completeVariables = new Dictionary<string, float>(entity.Variables.Count);
            foreach (ScalarVariable variable in entity.Variables)
            {
                // Variables with no name or no source entity are skipped, and for a repeated name
                // only the first is kept. Quality names are not added here, unlike in
                // Evaluate(ScalarDataEntity).
                if (!string.IsNullOrEmpty(variable.Name) && variable.DataEntity != null && !completeVariables.ContainsKey(variable.Name))
                {
                    PhysicalValue sourcePv = extractor(variable.DataEntity);
                    if (sourcePv == null)
                    {
                        // The default is built in the reference unit of the source's quantity;
                        // only its numeric Value is used below, with no unit conversion.
                        sourcePv = new PhysicalValue(defaultIntermediateValue, variable.DataEntity.PhysicalQuantity.ReferenceUnit, true);
                    }
                    completeVariables.Add(variable.Name, sourcePv.Value);
                }
            }

            try
            {
                return new PhysicalValue(Evaluate(entity.MathExpression, completeVariables), entity.Unit, true);
            }
            catch (ArgumentException)
            {
                // The fallback uses the entity's DefaultUnit, while a successful result uses
                // entity.Unit.
                return new PhysicalValue(defaultResultValue, entity.DefaultUnit, true);
            }
        }
    }
}
