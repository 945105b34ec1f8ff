/*
 * Declares the partial CmGlobalProvider's static get-only Instance property, which can be assigned
 * only during type initialization.
 */
namespace ch.AlraBex.Lantaria
{
    using Ch.Alrabex.Lantaria.CM.Efg.Common.ConnectionsManager;
    using global::System;

    public partial class CmGlobalProvider : GlobalProvider
    {
        public static CmGlobalProvider Instance { get; }
    }
}
