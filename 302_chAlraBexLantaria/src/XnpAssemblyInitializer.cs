namespace ch.AlraBex.Lantaria;

using Initialization;

using Xnp;

using Configuration.Events;

/// <summary>
/// This assembly will automatically be loaded with the next access of a XnpXxx related class
///  -> All assembly related code can be initialized here.
/// </summary>
// ReSharper disable once UnusedType.Global
internal class XnpAssemblyInitializer : IAssemblyInitializer
{
   /// <summary>
   /// Called automatically when this assembly is loaded.
   /// </summary>
   public void InitializeAssembly()
   {
      // Both socket factories are registered each time the assembly is initialized, so the
      // provider knows both socket kinds.
      XnpSocketsProvider.RegisterXnpSocketFactory(
         XnpPrimarySocketFactory.Instance);

       XnpSocketsProvider.RegisterXnpSocketFactory(
           XnpSecondarySocketFactory.Instance);
      
      // Empty call whose only effect is running the static constructor that registers the event
      // resource provider.
      XnpEventDefinitionsProvider.Register();
   }
}
