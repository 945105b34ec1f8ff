using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

/// <summary>
/// A pattern for a control registered in a controls manager.
/// </summary>
internal interface IControlRegistration : IDisposable
{
    Control Control { get; }

    void ApplyAccessRights();

    void ClearAccessRights();

    /// <summary>
    /// Bind and Unbind take the same graph node and are meant to be used as a pair.
    /// </summary>
    void Bind(IConfiguratorGraphNode node);

    void Unbind(IConfiguratorGraphNode node);
}
