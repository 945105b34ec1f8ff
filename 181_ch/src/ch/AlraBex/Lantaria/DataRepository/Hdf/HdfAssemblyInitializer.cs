/*
 * Assembly initialization hook whose only step registers serialization subtypes through
 * ProtoSerializationRegister.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using ch.AlraBex.Lantaria.Initialization;

    /// <summary>
    /// Class HdfAssemblyInitializer.
    /// </summary>
    internal class HdfAssemblyInitializer : IAssemblyInitializer
    {
        #region IAssembly

        /// <summary>
        /// Initializes the assembly.
        /// </summary>
        public void InitializeAssembly()
        {
            ProtoSerializationRegister.RegisterSubTypes();
        }

        #endregion
    }
}
