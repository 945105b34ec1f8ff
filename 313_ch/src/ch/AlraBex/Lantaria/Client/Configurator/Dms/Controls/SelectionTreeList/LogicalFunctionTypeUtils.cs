using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    internal static class LogicalFunctionTypeUtils
    {
        public static string ToLocalizedString(LogicalFunctionType logicalFunctionType)
        {
            switch (logicalFunctionType)
            {
                case LogicalFunctionType.BasicLogicalFunctions:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.LogicalFunctionType_BasicLogicalFunctions;
                case LogicalFunctionType.AdvancedLogicalFunctions:
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.LogicalFunctionType_AdvancedLogicalFunctions;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
