namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaVariables
{
    /// <summary>
    /// Interface for FormulaVariable factory
    /// </summary>
    public interface IFormulaVariableFactory
    {
        /// <summary>
        /// Priority of the factory
        /// </summary>
        public int Priority { get; }

        /// <summary>
        /// Verify if the factory is matching for the given data
        /// </summary>
        /// <param name="formulaInputSettingsType">Formula input</param>
        /// <param name="entity">Configuration lantaria entity</param>
        /// <returns>Statement</returns>
        public bool IsApplicable(Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType.FormulaInputSettingsType formulaInputSettingsType, Lantaria.Common.Configuration.Items.ILantariaEntity entity);

        /// <summary>
        /// Create a formula variable
        /// </summary>
        /// <param name="formulaInput">Formula input</param>
        /// <param name="entity">Configuration lantaria entity</param>
        /// <returns>Formula variable</returns>
        public Mathematical.Formula.IFormulaVariable CreateFormulaVariable(Lantaria.Common.Configuration.ConditionFormula.FormulaInput formulaInput, Lantaria.Common.Configuration.Items.ILantariaEntity entity);
    }
}
