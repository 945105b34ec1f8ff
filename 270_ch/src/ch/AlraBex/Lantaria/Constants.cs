/*
 * Holds the post-processing component's identifier, built once per process from a fixed prefix,
 * the build's git commit hash and the component name resource.
 */
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.PostProcessing.Hydro.Properties;

namespace ch.AlraBex.Lantaria
{
  internal static class Constants
  {
    public static readonly ComponentIdentifier ComponentId = new ComponentIdentifier(
      new System.Guid($"{{$59F170BC-54AA-48C7-88B0-{ThisAssembly.Git.Sha}}}"),
      ComponentIdentifierProvider.PostProcessing,
      Resources.Component_Name,
      true
    );
  }
}
