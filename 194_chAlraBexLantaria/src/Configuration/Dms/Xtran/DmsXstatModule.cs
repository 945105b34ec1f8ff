using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

// ReSharper disable ConvertClosureToMethodGroup

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// This type represents an XSTAT DMS module.
    /// </summary>
    public sealed class DmsXstatModule : DmsXtranModule
    {
        #region Public Fields

        /// <summary>
        /// Provides the persistance definition of the type.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXstatModule> PersistanceDefinition = new PersistedElementDefinition<DmsXstatModule>(
            nameof(DmsXstatModule),
            Array.Empty<IPropertyDefinition<DmsXstatModule>>(),
            id => new DmsXstatModule(id),
            DmsXtranModule.PersistanceDefinition,
            null
            );

        #endregion

        #region Public override Properties

        /// <summary>
        /// Gets the configuration tree node type of the node.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                // Returns the static definition, so every instance reports the same element
                // definition, which has no properties of its own and chains to
                // DmsXtranModule.PersistanceDefinition for the inherited ones.
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Gets the network node identifier where the definition can be discovered.
        /// </summary>
        public override Guid NetworkNodeIdentifier
        {
            get
            {
                // The same identifier for every instance, taken from the XSTAT discovery provider;
                // it does not depend on the instance's state.
                return XstatDmsModuleNetworkNodeProvider.Identifier;
            }
        }

        /// <summary>
        /// Gets the type of the node.
        /// </summary>
        protected override ConfigurationNodeType NodeType
        {
            get
            {
                // Fixed per type, so all instances share one configuration node type.
                return DmsConfigurationNodeTypeProvider.DmsXstatModule;
            }
        }

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXstatModule"/> class.
        /// </summary>
        public DmsXstatModule()
        { /* Required by serialization */ }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXstatModule"/> class.
        /// </summary>
        internal DmsXstatModule(Guid id)
            : base(id)
        { }

        #endregion

        #region Public override Methods and Operators

        /// <summary>
        /// Gets the dms channels which have influence on the behaviour of the module.
        /// </summary>
        public override IEnumerable<T> GetInputChannels<T>()
        {
            // This module type reports no input channels for any T, so callers get an empty
            // sequence, never null.
            return Enumerable.Empty<T>();
        }

        #endregion

        #region Protected override Methods and Operators

        /// <summary>
        /// Validates the current instance.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Runs the inherited checks first, so this rule adds to the results of DmsXtranModule
            // instead of replacing them.
            base.ValidateNode(results);

            // Adds an error-level result when any attached processing block is a
            // DmsXtranBbpProcessingBlock: the count of such blocks must equal 0. Other processing
            // block kinds are not counted, so a module with only non-BBP blocks passes this check.
            ConfigurationValidable.ValidateProperty(
                this,
                m => m.ProcessingBlocks,
                ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.XstatModuleDoesNotSupportBbpProcessingBlock,
                nameof(DmsValidationResultMessageProvider.XstatModuleDoesNotSupportBbpProcessingBlock),
                new CountValidator<DmsXstatModule, DmsXtranProcessingBlock>(
                    ComparisonOperator.Equal,
                    0,
                    pb => pb is DmsXtranBbpProcessingBlock),
                results);
        }

        #endregion
    }
}
