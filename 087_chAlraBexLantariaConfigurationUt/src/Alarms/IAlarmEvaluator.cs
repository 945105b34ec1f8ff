using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    /// <summary>Interface for alarm evaluator type.</summary>
    [PublicAPI]
    public interface IAlarmEvaluator
    {
        /// <summary>Evaluate the highest severity level of an item.</summary>
        /// <param name="item"><see cref="ILantariaDataItem"/> item to evaluate.</param>
        /// <returns>Computed severity level.</returns>
        SeverityLevel EvaluateSeverity(ILantariaDataItem item);
    }
}
