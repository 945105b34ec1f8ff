/*
 * Registers a fixed set of custom functions on a JalraVik expression for processing, evaluation,
 * help or validation. Each purpose wires a different function method into DefineFunction. Every
 * registration call creates fresh function instances and appends them to a per-object list, and
 * PrepareExecution and FinishExecution later iterate that whole list. All registrations except
 * help end by letting each kept function rewrite the context expression in turn.
 */
using JalraVik;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    #region LantariaJalraVikFunctions

    public class LantariaJalraVikFunctions
    {
        private readonly List<IJalraVikFunction> _functions = new List<IJalraVikFunction>();

        /// <summary>
        /// Holds factories rather than instances, so each registration call gets new function
        /// objects with their own state.
        /// </summary>
        private static readonly List<Func<IJalraVikFunction>> _functionGetters = new List<Func<IJalraVikFunction>>
        {
            () => new TagdiffFunction(),
            () => new TagminFunction(),
            () => new TagmaxFunction(),
            () => new TagavgFunction(),
            () => new TagstdFunction(),
            () => new TagvalFunction(),
            () => new CacheValueFunction()
        };

        public void RegisterFunctionsForProcessing(TMtxExpression expression, TExprContext context,
            Dictionary<string, ValueCache> valueCaches)
        {
            // The Execute delegate is bound here, which makes this the registration that computes
            // real results.
            foreach (Func<IJalraVikFunction> func in _functionGetters)
            {
                var function = func();

                _functions.Add(function);

                expression.DefineFunction(function.FunctionName, function.Execute, function.FunctionArgNumber);
            }

            // Preprocessing must follow registration because it iterates the functions that
            // registration just added.
            PreprocessExpression(context, valueCaches);
        }


        public void RegisterFunctionsForEvaluation(TMtxExpression expression, TExprContext context,
            Dictionary<string, ValueCache> valueCaches)
        {
            foreach (Func<IJalraVikFunction> func in _functionGetters)
            {
                var function = func();

                _functions.Add(function);

                expression.DefineFunction(function.FunctionName, function.Evaluate, function.FunctionArgNumber);
            }

            PreprocessExpression(context, valueCaches);
        }

        public void RegisterFunctionsForHelp(TMtxExpression expression,
            out Dictionary<string, string> functionsDescription)
        {
            // Dictionary.Add throws if two functions report the same FunctionName. This
            // registration skips preprocessing and uses the help argument count.
            functionsDescription = new(_functionGetters.Count);

            foreach (Func<IJalraVikFunction> func in _functionGetters)
            {
                var function = func();

                functionsDescription.Add(function.FunctionName, function.FunctionDescription);

                _functions.Add(function);

                expression.DefineFunction(function.FunctionName, function.Evaluate, function.FunctionArgNumberForHelp);
            }
        }

        public void RegisterFunctionsForValidation(TMtxExpression expression, TExprContext context,
            Dictionary<string, ValueCache> valueCaches)
        {
            foreach (Func<IJalraVikFunction> func in _functionGetters)
            {
                var function = func();

                _functions.Add(function);

                // Binds the Validate delegate so that argument checks run without computing
                // values.
                expression.DefineFunction(function.FunctionName, function.Validate, function.FunctionArgNumber);
            }

            PreprocessExpression(context, valueCaches);
        }

        /// <summary>
        /// Hands the same timestamp to every registered function, including any kept from earlier
        /// registration calls.
        /// </summary>
        public void PrepareExecution(DateTime timestamp)
        {
            foreach (IJalraVikFunction function in _functions)
            {
                function.PrepareExecution(timestamp);
            }
        }

        public DataFlags? FinishExecution()
        {
            // Starts at None and ORs in every non-null flag a function returns. For example, one
            // None and one NotEnoughDataToBeComputed give NotEnoughDataToBeComputed.
            DataFlags? additionalFlags = DataFlags.None;

            foreach (IJalraVikFunction function in _functions)
            {
                DataFlags? functionFlags = function.FinishExecution();

                if (functionFlags.HasValue)
                {
                    if (additionalFlags.HasValue)
                    {
                        additionalFlags |= functionFlags;
                    }
                    else
                    {
                        additionalFlags = functionFlags;
                    }


                }
            }

            return additionalFlags;
        }

        /// <summary>
        /// Preprocess the expression:
        /// - generate unique var names for the Tag*(tag, val, duration) function, based on the given tag
        /// </summary>
        private void PreprocessExpression(TExprContext context, Dictionary<string, ValueCache> valueCaches)
        {
            int counter = 0;

            // Collects the names of the context's named variables once, so every function sees the
            // same list while rewriting.
            var varName = context.Variables.OfType<TNamedVariable>().Select(v => v.VarName).ToArray();
            
            foreach (IJalraVikFunction function in _functions)
            {
                // The counter is passed by ref and shared across all functions, so names generated
                // for different calls do not collide. Each rewrite sees the previous function's
                // output.
                context.Expression = function.PreprocessExpression(
                    context.Expression,
                    ref counter,
                    varName,
                    valueCaches
                    );

            }
        }
    }
    
    #endregion
}
