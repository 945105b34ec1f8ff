/*
 * Base for relay view models, which stores the relay passed to the constructor as the Model.
 */
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views
{
    public abstract class Vm600RelayViewModel<T> : LantariaViewModelWithDependencies<T> where T : Vm600Relay
    {
        /// <summary>
        /// Sealed so subclasses cannot change how the model is stored.
        /// </summary>
        public sealed override T Model
        {
            get => GetValue<T>();
            set => SetValue(value);
        }

        protected Vm600RelayViewModel(T relay)
        {
            Model = relay;
        }
    }
}
