using System;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Operation status extension
    /// </summary>
    public static class OperationStatusExtension
    {
        /// <summary>
        /// Converts the status to localized string.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>Localized status.</returns>
        /// <exception cref="System.NotSupportedException">When state is not supported.</exception>
        public static string ToLocalizedString(this OperationStatus status)
        {
            // Text comes from the Resources class, so it follows that class's culture setting.
            switch (status)
            {
                case OperationStatus.Waiting:
                    return Properties.Resources.OperationStatus_Waiting;

                case OperationStatus.InProgress:
                    return Properties.Resources.OperationStatus_InProgress;

                case OperationStatus.Finished:
                    return Properties.Resources.OperationStatus_Finished;

                case OperationStatus.Error:
                    return Properties.Resources.OperationStatus_Error;

                default:
                    // Any other value, including a newly added status or a cast integer, throws.
                    // Extend the switch along with the enum.
                    throw new NotSupportedException();
            }
        }
    }
}
