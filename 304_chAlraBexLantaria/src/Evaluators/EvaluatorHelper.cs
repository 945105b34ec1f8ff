/*
 * Evaluates a boolean formula over numbered rule outcomes with the Flee expression library. Each
 * dictionary entry becomes a variable named ruleResult plus its key, so key 3 is referenced as
 * ruleResult3.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Properties;
using Flee.PublicTypes;

namespace ch.AlraBex.Lantaria.Evaluators
{
    public static class EvaluatorHelper
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(Properties.Resources.Evaluators_Logger);

        public static bool EvaluateLogicalExpression(this string formula, Dictionary<int, bool> ruleResult)
        {
            var pattern = @"(\^|\ or\ |\ and\ |<|>|=|!=|>=|<=|!<|!>|(?:\d?\.?\d+)+(?:\da-zA-Z)*)";

            // Adds a space after each operator and number: "ruleResult1 and ruleResult2" becomes
            // "ruleResult1  and  ruleResult2 ".
            formula = Regex.Replace(formula, pattern, "$1 ");

            var context = new ExpressionContext();
            var variables = context.Variables;

            foreach (var rule in ruleResult)
            {
                variables.Add("ruleResult" + rule.Key, rule.Value);
            }

            bool result = false;

            try
            {
                result = context.CompileGeneric<bool>(formula).Evaluate();
            }
            catch (Exception e)
            {
                // Compile and evaluation errors are only logged, so a broken formula returns false
                // just like a false one.
                _logger.Information(e, Properties.Resources.Evaluators_LogMessage_FailedEvaluateLogicalExpression + formula + Properties.Resources.Evaluators_LogMessage_LogicalExpression, Array.Empty<object>());
            }

            return result;
        }
    }

}
