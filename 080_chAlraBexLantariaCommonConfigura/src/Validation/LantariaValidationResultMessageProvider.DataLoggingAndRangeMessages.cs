using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static partial class LantariaValidationResultMessageProvider
    {
        public static readonly Guid DataLoggingRuleDurationSetTime = new Guid("17da86b4-4694-45fb-b02e-2a012588b32f");

        public static readonly Guid DataLoggingRuleMaxDurationSetTime = new Guid("b6c1ad74-f30d-4baa-ab67-736e505e6424");

        public static readonly Guid ValueNotInIntegralRangeMessage = new Guid("3f2be438-a274-42c5-b916-e4b209f2ada7");
    }
}
