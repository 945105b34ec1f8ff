/*
 * Contract for a disposable view that exposes a Windows Forms control, applies or clears access
 * rights, and binds or unbinds graph nodes.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    interface ILantariaConfigView : IDisposable
    {
        Control Control { get; }

        void ApplyAccessRights();
        void ClearAccessRights();

        void Bind(IConfiguratorGraphNode o);
        void Unbind(IConfiguratorGraphNode o);
    }
}
