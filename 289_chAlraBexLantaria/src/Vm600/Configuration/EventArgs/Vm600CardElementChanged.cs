/*
 * Event data that carries the card whose element changed, for handlers of that change.
 */
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Configuration.EventArgs;

public class Vm600CardElementChanged : System.EventArgs
{
    public IVm600Card Card { get; }

    public Vm600CardElementChanged(IVm600Card card)
    {
        Card = card;
    }
}
