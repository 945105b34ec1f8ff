using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    public static class DmsDeviceConfigurationBase
    {
        private static readonly Random _random = new Random();

        public static int GenerateRandomConfigId()
        {
            int configId;
            do
            {
                configId = _random.Next();
            }
            while (configId == 0);
            return configId;
        }

        public static bool Validate(XDocument document, out IEnumerable<string> validationResults, int step, string schema)
        {
            LantariaXmlSchemaValidator validator = new LantariaXmlSchemaValidator(typeof(DmsDeviceConfigurationBase).Assembly, schema);
            bool valid = validator.Validate(document);
            validationResults = validator.ValidationResults.Select(r => r.Message).ToList();
            return valid;
        }
    }
}
