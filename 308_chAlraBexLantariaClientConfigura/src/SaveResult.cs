/*
 * Lists the outcomes of saving a configuration; the four basic outcomes each have a silent
 * counterpart, alongside several special results for partial or unsupported saves.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Result of saving a configuration.
    /// </summary>
    public enum SaveResult
    {
        Success,

        NoChangeToSave,

        Cancelled,

        Error,

        SilentSuccess,

        SilentNoChangeToSave,

        SilentCancelled,

        SilentError,

        Partial,

        WrongSourceType,

        RenamingNotSupported,

        NotProvidingConfigurationHistory,

        IgnoredDueToInternalError
    }
}
