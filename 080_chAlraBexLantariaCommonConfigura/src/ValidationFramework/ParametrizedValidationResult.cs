/*
 * Builds a message by formatting the template with the arguments. For example, "{0} of {1}" with 3
 * and 5 gives "3 of 5".
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework
{
    public class ParametrizedValidationResult: IValidationResultMessage
    {
        public string FormattedMessage { get; }

        public ParametrizedValidationResult(string template, IEnumerable<object> args)
        {
            // string.Format throws FormatException if the template names an index beyond the
            // argument count.
            FormattedMessage = string.Format(template, args.ToArray());
        }
    }
}
