using System.Drawing;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources;

/// <summary>
/// Interface for managers that can localize text/image if ressource provider has
/// been registered with specified objects.
/// </summary>
public partial interface ILantariaResourceHelper
{
}
