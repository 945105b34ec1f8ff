using System;

namespace ch.AlraBex.Lantaria.Server.Common;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class ConfigurationEditorAttribute : Attribute
{
    public int Index { get; }

    public ConfigurationEditorAttribute(int index)
    {
        Index = index;
    }
}
