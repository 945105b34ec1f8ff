using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public interface IMimicContextMenuHandler : IDisposable
    {
        NContextMenu ContextMenu { get; }

        IMimicComponent CurrentComponent { get; set; }

        void ShowContextMenu(IMimicComponent component, Point location, MimicDocumentArea area);
    }
}
