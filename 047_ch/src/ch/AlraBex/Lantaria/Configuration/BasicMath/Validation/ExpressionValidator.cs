/*
 * Validates a math expression string. It defines each variable name supplied by the getter as a
 * double with the value 1, registers the Lantaria validation functions, then compiles and
 * evaluates the expression once. An empty expression or any exception gives false, and the same
 * check is run again to supply the error text as the message argument.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using JalraVik;
using ch.AlraBex.Lantaria.Data.BasicMath;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath.Validation
{
    /// <summary>
    /// Validate the mathmatical expression property
    /// </summary>
    public class ExpressionValidator<TValidable> : ConfigurationValidatorBase<TValidable, string>
    {

        /// <summary>
        /// Supplies the variable names that the expression may use; a null getter is rejected in
        /// the constructor.
        /// </summary>
        private readonly Func<TValidable, IEnumerable<string>> _variableNameGetter;

        public ExpressionValidator(Func<TValidable, IEnumerable<string>> variableNameGetter) {
            _variableNameGetter = variableNameGetter ?? throw new ArgumentNullException("variableNameGetter");
        }

        public override Guid DefaultResultMessageId {
            get { return new Guid("0F287B00-2D8D-4D2A-9AA5-B0C179BA2192"); }
        }

        /// <summary>
        /// Discards the error text and keeps only the pass or fail result.
        /// </summary>
        public override bool IsValid(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationValidationSession validationSession) {
            string errorMessage;
            return IsValid(validable, propertyGetter, out errorMessage);
        }

        /// <summary>
        /// Repeats the whole compile and evaluate step to recover the error text; a passing
        /// expression yields an empty string.
        /// </summary>
        protected override IEnumerable<object> GetSpecificMessageArguments(TValidable validable, Func<TValidable, string> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession) {
            string errorMessage;
            IsValid(validable, propertyGetter, out errorMessage);
            return new[] { errorMessage };
        }

        private bool IsValid(TValidable validable, Func<TValidable, string> propertyGetter, out string errorMessage) {
            var expression = propertyGetter(validable);
            // Null and empty expressions fail before any parsing, with the resource message for an
            // empty expression.
            if (string.IsNullOrEmpty(expression)) {
                errorMessage = Properties.Resources.MathEpression_EmptyExpression;
                return false;
            }

            var context = new TExprContext();
            context.Expression = expression;
            var variableNames = _variableNameGetter(validable);
            foreach (var variableName in variableNames) {
                // Empty names are skipped, and a name that is already defined is not added twice.
                if (!string.IsNullOrEmpty(variableName) && context.Variables.FindByName(variableName) == null) {
                    var v = context.Variables.Add(variableName);
                    // A value of 1 lets the expression be evaluated, not only parsed.
                    v.Value.DoubleValue = 1;
                    v.Value.DefineDouble();
                }
            }



            try {

                var mtxExpression = new TMtxExpression();
                var lantariaFunctions = new LantariaJalraVikFunctions();
                var dictionary = new Dictionary<string, ValueCache>();
                // The dictionary is a fresh cache that is used only for this single validation
                // run.
                lantariaFunctions.RegisterFunctionsForValidation(mtxExpression, context, dictionary);

                mtxExpression.LoadContext(context);                

                mtxExpression.Compile();
                // Evaluating after compiling catches errors that appear only at run time; ClearAll
                // runs only when both steps succeed.
                mtxExpression.EvaluateCompiled();
                mtxExpression.ClearAll();
                
                errorMessage = string.Empty;
                return true;
            }
            catch (ArgumentException ex) {
                errorMessage = ex.Message;
                return false;
            }
            catch (EMtxParseError ex) {
                errorMessage = ex.Message;
                return false;
            }
            catch (Exception ex) {
                errorMessage = ex.Message;
                return false;
            }
        }

    }
}
