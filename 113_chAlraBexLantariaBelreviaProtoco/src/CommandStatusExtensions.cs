/*
 * Turns a CommandStatus into display text. Three error statuses map to localized resource strings,
 * and every other value, Success included, falls back to its integer value written as decimal
 * text.
 */
namespace ch.AlraBex.Lantaria.Belrevia.Protocol
{
    //--------------------------------------------------------------------------------
    public static class CommandStatusExtensions
    {
        //--------------------------------------------------------------------------------
        public static string ToLocalizedString(this CommandStatus commandStatus)
        {
            switch (commandStatus)
            {
                case CommandStatus.ParsingError:
                    return Properties.Resources.CommandStatus_ParsingError;
                case CommandStatus.CpuLocked:
                    return Properties.Resources.CommandStatus_CpuLocked;
                case CommandStatus.CardNotFound:
                    return Properties.Resources.CommandStatus_CardNotFound;
                default:
                    // The cast to int makes the fallback show the number rather than the enum
                    // member name.
                    return ((int) commandStatus).ToString();
            }
        }
    }
}
