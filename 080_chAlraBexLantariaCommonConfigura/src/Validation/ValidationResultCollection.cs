using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public class ValidationResultCollection : List<ValidationResult>
    {
        public ValidationResultCollection()
        {
        }

        public ValidationResultCollection(int capacity)
            : base(capacity)
        {
        }

        public int WarningCount => this.Count(r => r != null && r.Level == ValidationResultLevel.Warning);

        public bool ContainsBlockingErrorForSaving()
        {
            return this.Any(r => r != null && r.Level == ValidationResultLevel.SavingError);
        }

        public bool ContainsBlockingErrorForActivation()
        {
            return this.Any(r => r != null && (r.Level == ValidationResultLevel.SavingError || r.Level == ValidationResultLevel.ActivationError));
        }
    }
}
