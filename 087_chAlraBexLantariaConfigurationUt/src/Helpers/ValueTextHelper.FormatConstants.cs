namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

public static partial class ValueTextHelper
{
    public const string UnitSeparator = @" ";

    public const string FLOAT_FORMAT_CHARACTER = @"F";
}
