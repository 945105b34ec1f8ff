using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class ValidatedNotNullAttribute : Attribute
    {
    }
}
