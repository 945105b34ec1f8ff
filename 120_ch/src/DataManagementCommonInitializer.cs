/*
 * Implements IAssemblyInitializer so assembly initialization runs
 * ProtoSerializationRegister.RegisterSubTypes, its only step.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Initialization;

internal class DataManagementCommonInitializer : IAssemblyInitializer {
    public void InitializeAssembly() {
        ProtoSerializationRegister.RegisterSubTypes();
    }
}
