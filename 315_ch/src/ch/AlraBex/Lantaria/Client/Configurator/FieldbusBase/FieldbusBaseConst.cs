namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    internal static class FieldbusBaseConst
    {
        public const string UiLantariaPointName = "Name";

        public const string UiLantariaPointTypeName = "DataType";
    }
}
