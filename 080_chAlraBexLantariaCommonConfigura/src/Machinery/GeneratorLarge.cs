using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery {
    /// <summary>
    ///   This class represents a large generator.
    /// </summary>
    public class GeneratorLarge : DescribedMachineComponent, IAirGapMachineComponent {
        #region Members

        #region Public Members

        /// <summary>
        ///   This is the schema definition for this object.
        /// </summary>
        public new static readonly PersistedElementDefinition<GeneratorLarge> PersistanceDefinition =
            new PersistedElementDefinition<GeneratorLarge>(
                "2ADF4555-4730-445D-A848-7025D75E2A35",
                new IPropertyDefinition<GeneratorLarge>[0],
                id => new GeneratorLarge(id), DescribedMachineComponent.PersistanceDefinition, null);

        /// <summary>
        ///   This is the persistance definition describing the configuration persistance schema that is needed to persist one
        ///   instance of this class to the configuration XML.
        /// </summary>
        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition {
            get {
                return PersistanceDefinition;
            }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        ///   This constructor has been defined to support full compatibility with IConfigurable Constraints.
        /// </summary>
        public GeneratorLarge()
            : base(MachineComponentProviders.GeneratorLarge) {
        }

        /// <summary>
        /// This constructor is used by the persistence factory when loading a stored instance with
        /// a known id.
        /// </summary>
        public GeneratorLarge(Guid id)
            : base(id) {
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        ///   This function returns all children of a node, taking the current view into account.
        /// </summary>
        /// <param name = "child">The child.</param>
        /// <param name = "subChildren">The subchildren that are built by the child.</param>
        /// <param name = "view">The view for which the call is being made.</param>
        public override void FilterChildren(IConfigurationNode child, List<IConfigurationNode> subChildren, ConfigurationView view) {
            // The base filtering runs first; the machinery-view step below only removes further
            // entries and never adds any.
            base.FilterChildren(child, subChildren, view);
            // Single points are hidden only in the machinery view; other views still show every
            // point.
            if (view.Equals(ConfigurationView.Machinery)) {
                var hostingLocation = child as MachineComponentPointLocation;
                // Only point locations owned by this generator are filtered, so locations of other
                // components keep their points.
                if (hostingLocation != null && this.PointLocations.Contains(hostingLocation)) {
                    // The single points that make up a multi-point are removed from the list, so
                    // in this view a grouped point shows only as its multi-point. Points missing
                    // from the list are skipped.
                    foreach (var singlePoint in hostingLocation.Points.OfType<IMultiPoint>().SelectMany(hl => hl.SinglePoints)) {
                        if (subChildren.Contains(singlePoint)) {
                            subChildren.Remove(singlePoint);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
