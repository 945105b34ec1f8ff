/*
 * Converts a configuration node bound to a grid cell into a string describing its place in the
 * hardware-view hierarchy. Any other value becomes an empty string.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    public class ConfigurationNodeHierarchyAdapter : DocumentGridAdapter
    {
        #region Constructors

        public ConfigurationNodeHierarchyAdapter(IBindable bindedControl)
            : base(bindedControl)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The source type is ignored and string is always reported, so the cell shows text
        /// whatever the declared type of the bound property.
        /// </summary>
        protected override Type AdaptType(Type sourceType)
        {
            return typeof(string);
        }

        protected override object AdaptValue(object value)
        {
            if (value is IConfigurationNode)
            {
                IEnumerable<IConfigurationNode> nodes;

                // The flags and nulls are handed to GetStringHierarchy as they stand. The node
                // list returned through the out parameter is discarded.
                return ((IConfigurationNode)value).GetStringHierarchy(ConfigurationView.Hardware, true, true, false, out nodes, false, null, null);
            }

            return string.Empty;
        }

        #endregion
    }
}
