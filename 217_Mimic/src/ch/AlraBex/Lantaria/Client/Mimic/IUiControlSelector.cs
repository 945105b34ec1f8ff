using System;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public interface IUiControlSelector
    {
        bool SelectControl(Guid id);
    }
}
