using System.Reflection;
using System.Runtime.InteropServices;

// Les informations générales relatives à un assembly dépendent de 
// l'ensemble d'attributs suivant. Changez les valeurs de ces attributs pour modifier les informations
// associées à un assembly.

[assembly: AssemblyTitle("LantariaConfiguratorCommon")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("LantariaConfiguratorCommon")]
[assembly: AssemblyCopyright("Copyright © Example Corp 2019")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("7.6.0.17307")]
[assembly: AssemblyFileVersion("7.6.0.17307")]
