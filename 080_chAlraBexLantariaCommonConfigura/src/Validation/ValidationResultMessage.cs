using System;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public class ValidationResultMessage : IValidationResultMessage
    {
        private const string RESOURCE_TYPE = "Lantaria.Resources.ConfigurationGuids.Validation";

        private const string MESSAGE_RESOURCE_KEY = "Message";

        public Guid Id { get; }

        public object[] Arguments { get; }

        public string FormattedMessage
        {
            get
            {
                LantariaValidationResultMessageProvider.Register();
                string template = LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_TYPE, Id, MESSAGE_RESOURCE_KEY));
                if (template == null)
                {
                    return Id.ToString();
                }
                return string.Format(template, Arguments);
            }
        }

        public ValidationResultMessage(Guid id, params object[] arguments)
        {
            Id = id;
            Arguments = arguments ?? new object[0];
        }

        public override string ToString()
        {
            return FormattedMessage;
        }
    }
}
