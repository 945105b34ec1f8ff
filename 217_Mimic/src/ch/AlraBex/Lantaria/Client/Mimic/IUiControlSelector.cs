using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public interface IUiControlSelector
    {
        event EventHandler<EventArgs<Control>> UiControlSelectionChanged;

        bool SelectControl(Guid id);
    }
}
