/*
 * Limitation raised when a load change would exceed the allowed performance load. It is flagged as
 * only a warning and takes its message from the localized resources.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.Properties;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class PerformanceLoadExceedingLimitationException : LimitationException
{
    public override bool IsOnlyWarning => true;

    public PerformanceLoadExceedingLimitationException()
        : base(Properties.Resources.PerformanceLoadToHighMessage)
    {
    }
}
