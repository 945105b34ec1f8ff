using ch.AlraBex.Lantaria.Actions;

namespace ch.AlraBex.Lantaria.Utility;

public static class LantariaHelp
{
    public static void HandleOnHelpActionAsked(HelpAction helpAction)
    {
        Old.LantariaHelp.ShowHelp(null, helpAction.FilePath);
    }
}
