/*
 * Reads default values from the LantariaSetting attributes of singleton settings classes by
 * reflection. GetDefaultSeriesDimensionType builds on GetDefaultValue to turn a GUID-valued
 * default into a SeriesDimensionType. The plot settings getters use it when a stored X axis id is
 * not among their allowed types.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings;

public static class PlotSettingsExtensions 
{
    /// <summary>
    /// Reads the DefaultValue of the first LantariaSetting attribute on the named property. A null or
    /// empty name throws ArgumentException.
    /// </summary>
    public static string GetDefaultValue<T>(this LantariaSingletonSettingsBase<T> lantariaSingleTonSettingsBase, string propertyName) where T : LantariaSingletonSettingsBase<T>
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            throw new ArgumentException("GetDefaultValue invalid argument: propertyName");
        }

        // Searches only non-public instance properties, which suits the private
        // XAxisDimensionTypeId properties. Inherited attributes are included, and when several are
        // present the first one's DefaultValue is used.
        var attributes =
            lantariaSingleTonSettingsBase.GetType().GetProperty(propertyName, 
                System.Reflection.BindingFlags.Instance|
                System.Reflection.BindingFlags.NonPublic)
            .GetCustomAttributes(typeof(LantariaSettingAttribute), true)
                .Cast<LantariaSettingAttribute>().ToArray();

        if (attributes.Length > 0)
        {
            return attributes[0].DefaultValue;
        }

        // Reached when the property exists but carries no LantariaSetting attribute.
        throw new Exception($"Could not get default value for attribute {propertyName}");
    }

    /// <summary>
    /// Fetches the default text through GetDefaultValue and resolves it as a GUID. A default that
    /// does not parse, such as "true", throws "Invalid default value true".
    /// </summary>
    public static SeriesDimensionType GetDefaultSeriesDimensionType<T>(
        this LantariaSingletonSettingsBase<T> lantariaSingleTonSettingsBase, 
        string propertyName) where T : LantariaSingletonSettingsBase<T>
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            throw new ArgumentException("GetDefaultSeriesDimensionType invalid argument: propertyName");
        }

        string defaultValue = lantariaSingleTonSettingsBase.GetDefaultValue<T>(propertyName);
        bool isGuid = Guid.TryParse(defaultValue, out var id);

        if (isGuid)
        {
            return SeriesDimensionType.GetSeriesDimensionType(new Guid(defaultValue));
        }

        throw new Exception($"Invalid default value {defaultValue}");
    }
}
