/*
 * Serves as the base for objects attached below a configuration node. The Parent link is a stored
 * value, tracking follows the root reached through that parent, and a change to one particular
 * property calls HandleParentChainChanged, which does nothing unless overridden.
 */
using ch.AlraBex.Lantaria.UndoRedo;
#pragma warning disable CS1591
namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public abstract class ConfigurationNodeChild : UndoableBase, IConfigurationNodeChild
    {
        public sealed override bool MustBeTracked
        {
            // Tracked only when a parent exists, it has a root, and that root is tracked. A null
            // anywhere along the way means false.
            get => Parent?.Root?.MustBeTracked == true;
        }

        #region IConfigurationNodeChild

        public IConfigurationNode Parent
        {
            get { return GetValue<IConfigurationNode>(ResourceStrings.Get(35997)); }
            set { SetValue(value, ResourceStrings.Get(36685)); }
        }

        public virtual void HandleParentChainChanged()
        {
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == ResourceStrings.Get(36771))
            {
                HandleParentChainChanged();
            }
        }

        protected override bool ShouldPropertyBeRegistered<T>(string propertyName, T previousValue, T newValue)
        {
            // One named property is always withheld from registration, whatever the base class
            // would decide.
            return propertyName != ResourceStrings.Get(36793)
                && base.ShouldPropertyBeRegistered(propertyName, previousValue, newValue);
        }

        #endregion 
    }
}
