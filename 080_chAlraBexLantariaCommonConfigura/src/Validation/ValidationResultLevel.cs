namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    /// <summary>
    /// Listed from most to least severe; the numbers are implicit, so the order matters.
    /// </summary>
    public enum ValidationResultLevel
    {
        SavingError,

        ActivationError,

        Warning,

        Information,

        Error = ActivationError,

        CriticalError = SavingError,

        Critical = SavingError,

        Blocking = SavingError,

        Fatal = SavingError,

        ActivationWarning = Warning,

        WarningEmptyProperty = Warning,

        Diagnostic = Information,

        Info = Information,

        ImportantInfo = Information,

        OptionalRequirement = Information
    }
}
