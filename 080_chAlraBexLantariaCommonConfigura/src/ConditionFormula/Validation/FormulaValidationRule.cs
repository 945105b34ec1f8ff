/*
 * Validates a condition by evaluating its expression against the inputs of its condition formula.
 * Any exception thrown by the evaluation makes the rule fail. The exception message is kept in a
 * field so that message building, which runs later, can put it into the default error text.
 * Validate therefore has to run before PopulateErrorMessageArgument for the message to be current.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation
{
    public class FormulaValidationRule<T> : ValidationRule<T, Condition> where T : Condition
    {
        private readonly Func<T, string>? _errorTemplate;


        /// <summary>
        /// Passes a null template to the base; the real template is chosen later in
        /// PopulateErrorMessageArgument.
        /// </summary>
        public FormulaValidationRule(ValidationResultLevel level,Expression<Func<T, Condition>> valueGetter,Func<T, string>? errorTemplate = null,Func<T, bool>? isApplicable = null,	Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, null, valueGetter, isApplicable, propertyChainGetterOverride)
        {
            _errorTemplate = errorTemplate;
        }
        /// <summary>
        /// Shared between the two methods: Validate writes the latest evaluation error here just
        /// before GenerateResult, and the default template reads it.
        /// </summary>
        string _evaluationErrorMessage;
        public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
        {
            Condition condition = ValueGetter.Invoke(validable);

            try
            {
                // The evaluation result is discarded; only whether it throws matters.
                FormulaHelper.Evaluate(condition.Expression, condition.ConditionFormula.Inputs);
            }
            catch (Exception e)
            {
                _evaluationErrorMessage = e.Message;
                error = GenerateResult(validable);
                return false;
            }

            error = null;
            return true;
        }

        protected override void PopulateErrorMessageArgument(T validable, ValidationResultSource validationSource, ValidationResultSource valueSource, List<object> errorMessageArguments)
        {
            base.PopulateErrorMessageArgument(validable, validationSource, valueSource, errorMessageArguments);

            // A caller-supplied template takes precedence, and the evaluation message is then not
            // used.
            if (_errorTemplate != null)
            {
                ErrorTemplate = _errorTemplate;
                return;
            }
            // Default text: the localized FormulaInvalid format with the exception message as its
            // argument.
            ErrorTemplate = (T _) => string.Format(DiagnosticRule.FormulaInvalid, _evaluationErrorMessage);
        }
    }
}
