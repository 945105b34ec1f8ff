/*
 * Abstract base for Hd access; subclasses implement mapping reset and on-demand initialization.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd {
    public abstract class HdAccessBase : IHdAccess {
        public abstract void ResetAndInitializeFileMappings();

        protected abstract void InitializeFileMappingsIfNeeded();
    }
}
