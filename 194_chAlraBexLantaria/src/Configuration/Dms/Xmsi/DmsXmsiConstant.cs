/*
 * Abstract base for constants that sit below a DMS module. It adds no persisted properties of its
 * own, only chains its definition to the configuration node definition. It takes its active state
 * from the owning module and reports no children, so constants are always leaves of the
 * configuration tree.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Base class for constants.
    /// 
    /// Does not implement <see cref="IPublishableHardwareElement"/> because access to the constant is only
    /// allowed within the DMS.
    /// </summary>
    public abstract class DmsXmsiConstant : ConfigurationNode
    {
        #region public Properties

        /// <summary>
        /// Read through GetValue under the key "Module"; the attribute ties the value to the Parent
        /// property.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DmsXmsiModule Module
        {
            get { return GetValue<DmsXmsiModule>("Module"); }
        }

        #endregion

        #region constructors

        protected DmsXmsiConstant()
        {
        }

        protected DmsXmsiConstant(Guid id) : base(id)
        {
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// The property list is empty; derived constants chain their own definitions to this one to
        /// inherit the base node properties.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiConstant> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiConstant>("DmsXmsiConstant",
                                                                                            new IPropertyDefinition<DmsXmsiConstant>[]
                                                                                            {
                                                                                            },
                                                                                            ConfigurationNode.PersistanceDefinition);
        #endregion

        #region override public properties

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override bool IsActive
        {
            // There is no separate flag for a constant: it is active exactly when its module is,
            // so Module must be set before this is read.
            get { return Module.IsActive; }
        }

        #endregion override public properties

        #region abstract Methods

        /// <summary>
        /// Leaves the list untouched because a constant has no child nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            //does nothing
        }

        #endregion abstract methods
    }
}
