/*
 * A hook that performs setup work for an assembly.
 */
namespace ch.AlraBex.Lantaria.Initialization
{
    public interface IAssemblyInitializer
    {
        void InitializeAssembly();
    }
}
