namespace ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.Evaluators
{
    /// <summary>
    /// Custom MachineStateConditionEvaluator 
    /// </summary>
    public interface ICustomMachineStateConditionEvaluator
    {
        /// <summary>
        /// Verify if condition filter settings are matching for the given lantaria item
        /// </summary>
        /// <param name="filterRuleSettings">ConditionFilter settings</param>
        /// <param name="item">LANTARIA item configuration</param>
        /// <returns>Is matching</returns>
        bool IsMatching(Lantaria.Common.Configuration.ConfigurationFilter.FilterRuleSettings filterRuleSettings, Lantaria.Common.Configuration.Items.ILantariaItem item);
    }
}
