using System;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal static class DataValidation
    {
        public static readonly Guid CompatibilityIssue = new Guid("7a47067b-a740-4222-ac2b-bb1ac800c1f9");
    }
}
