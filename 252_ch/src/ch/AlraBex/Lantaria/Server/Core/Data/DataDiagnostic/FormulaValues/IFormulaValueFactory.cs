namespace ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic.FormulaValues
{
    /// <summary>
    /// Interface for FormulaValue factory
    /// </summary>
    public interface IFormulaValueFactory
    {
        /// <summary>
        /// Priority of the factory
        /// </summary>
        public int Priority { get; }

        /// <summary>
        /// Verify if the factory is matching for the given data
        /// </summary>
        /// <param name="formulaInputSettingsType">Formula input</param>
        /// <param name="item">Configuration lantaria item</param>
        /// <returns>Statement</returns>
        public bool IsApplicable(Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType.FormulaInputSettingsType formulaInputSettingsType, Lantaria.Common.Configuration.Items.ILantariaItem item);

        /// <summary>
        /// Create a formula value
        /// </summary>
        /// <param name="formulaInput">Formula input</param>
        /// <param name="formulaVariable">Formula variable</param>
        /// <param name="item">Configuration lantaria item</param>
        /// <returns>Formula value</returns>
        public Mathematical.Formula.IFormulaValue CreateFormulaValue(Lantaria.Common.Configuration.ConditionFormula.FormulaInput formulaInput, Mathematical.Formula.IFormulaVariable formulaVariable, Lantaria.Common.Configuration.Items.ILantariaItem item);
    }
}
