/*
 * Evaluates a math expression against named test variables and turns the result into display text.
 * The extension Evaluate on a scalar data entity validates each variable and builds a list holding
 * the variable's test value plus a companion entry under its quality name fixed at 1. It then
 * calls the string-based Evaluate, which copies each value into a JalraVik expression context as a
 * real or complex number, compiles and evaluates the expression, and rethrows evaluation failures
 * as ArgumentException. The entity overload catches ArgumentException and returns its message, so
 * callers get either a formatted physical value or an error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Data.BasicMath;
using JalraVik;
using ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    internal static class Evaluator
    {
        /// <summary>
        /// Evaluates the provided mathematical expression with the provided named variables.
        /// </summary>
        /// <param name="expression">The mathematical expression.</param>
        /// <param name="variables">The named variables.</param>
        /// <returns>The result of the evaluation.</returns>
        public static float Evaluate(string expression, IList<NamedVariableValue> variables)
        {
            if (expression == null) { throw new ArgumentNullException("expression", Properties.Resources.Evaluator_Error_ExpressionIsNull); }
            var context = new TExprContext { Expression = expression };

            // Duplicates are detected against the names already added to the context, so a
            // repeated name fails before any evaluation starts.
            foreach (var variable in variables)
            {
                if (string.IsNullOrEmpty(variable.VariableName))
                {
                    throw new ArgumentException(Properties.Resources.Evaluator_Error_EmptyVariableName, "variables");
                }

                if (context.Variables.FindByName(variable.VariableName) != null)
                {
                    throw new ArgumentException(Properties.Resources.Evaluator_Error_DuplicatedVariableName, "variables");
                }

                var zalveriaVariable = context.Variables.Add(variable.VariableName);
                // An amplitude becomes a real double, and a complex value is passed as its
                // precomputed real and imaginary parts.
                switch (variable)
                {
                    case AmplitudeVariableValue scalar:
                        zalveriaVariable.Value.DefineDouble();
                        zalveriaVariable.Value.DoubleValue = scalar.Value;
                        break;
                    case ComplexVariableValue vector:
                        zalveriaVariable.Value.DefineComplex();
                        zalveriaVariable.Value.ComplexValue = new TCplx { Re = vector.RealPart, Im = vector.IrealPart };
                        break;
                }
            }

            try
            {
                var me = new TMtxExpression();
                var functions = new LantariaJalraVikFunctions();
                var valueCache = new Dictionary<string, ValueCache>();
                // Custom functions are registered against this expression and context before the
                // context is loaded and compiled; the value cache is created on each call, so
                // nothing carries over between evaluations.
                functions.RegisterFunctionsForEvaluation(me, context, valueCache);
                me.LoadContext(context);
                me.Compile();
                var result = me.EvaluateCompiled().DoubleValue;
                me.ClearAll();
                return (float)result;
            }
            catch (NullReferenceException ex)
            {
                // A NullReferenceException is reported with a fixed resource message rather than
                // its own text, but it is still chained as the inner exception.
                throw new ArgumentException(Properties.Resources.Evaluator_CannotCreateEvaluator, ex);
            }catch(EMtxVecException ex)
            {
                throw new ArgumentException(ex.Message, ex);
            }catch(Exception ex)
            {
                // Any other failure keeps its own message, so the entity overload can show it
                // directly to the user.
                throw new ArgumentException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Evaluates the provided math scalar data entity.
        /// </summary>
        /// <param name="entity">The scalar data entity.</param>
        /// <returns>The result of the evaluation.</returns>
        public static string Evaluate(this ScalarDataEntity entity)
        {
            if (entity == null) { throw new ArgumentNullException("entity"); }
            try
            {
                // The capacity is twice the count because each entity variable contributes two
                // entries: its own value and its quality name.
                var variables = new List<NamedVariableValue>(entity.Variables.Count * 2);
                foreach (var variable in entity.Variables)
                {
                    if (string.IsNullOrEmpty(variable.Name))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_EmptyVariableName, "entity");
                    }

                    // Names must start with a letter or underscore, followed only by letters,
                    // digits or underscores; for example "U_1" passes and "1U" fails.
                    if (!Regex.IsMatch(variable.Name, "^[a-zA-Z_][a-zA-Z0-9_]*$", RegexOptions.Compiled))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_InvalidVariableName, "entity");
                    }

                    // The comparison is case-sensitive and covers every entry added so far, so a
                    // name equal to an earlier variable's quality name is also rejected.
                    if (variables.Any(v => v.VariableName.Equals(variable.Name)))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_DuplicatedVariableName, "entity");
                    }

                    variables.Add(CreateVariableValue(variable));

                    if (string.IsNullOrEmpty(variable.QualityName))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_EmptyVariableName, "entity");
                    }

                    if (!Regex.IsMatch(variable.QualityName, "^[a-zA-Z_][a-zA-Z0-9_]*$", RegexOptions.Compiled))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_InvalidVariableName, "entity");
                    }

                    if (variables.Any(v => v.VariableName.Equals(variable.QualityName)))
                    {
                        throw new ArgumentException(Properties.Resources.Evaluator_Error_DuplicatedVariableName, "entity");
                    }

                    // The quality name becomes a scalar with value 1.
                    variables.Add(new AmplitudeVariableValue(variable.QualityName, 1F));
                }

                return new PhysicalValue(Evaluate(entity.TrimmedMathExpression, variables), entity.Unit, true).ToString();
            }
            catch (ArgumentException ex)
            {
                // Validation and evaluation errors come back as message text instead of
                // propagating.
                return ex.Message;
            }
        }

        /// <summary>
        /// Maps a configured variable to an evaluator value; other types throw
        /// ArgumentOutOfRangeException, which the entity overload catches as an ArgumentException.
        /// </summary>
        private static NamedVariableValue CreateVariableValue(StaticVariable variable)
        {
            switch (variable)
            {
                case VectorVariable vectorVariable:
                    // The angle is used in radians by Math.Cos and Math.Sin; for example amplitude
                    // 2 and angle 0 give real part 2 and imaginary part 0.
                    return new ComplexVariableValue(variable.Name, vectorVariable.TestValue, vectorVariable.TestAngleValue);
                case ScalarVariable scalarVariable:
                    return new AmplitudeVariableValue(variable.Name, scalarVariable.TestValue);
                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
