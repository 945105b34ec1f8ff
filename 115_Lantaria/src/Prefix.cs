using System.Reflection;

[assembly: AssemblyVersion("4.1.2.*")]
