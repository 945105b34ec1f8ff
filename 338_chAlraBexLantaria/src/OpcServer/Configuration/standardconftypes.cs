using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using System.Resources;

namespace ch.AlraBex.Lantaria.OpcServer.Configuration
{
    #region ConfigurationNode
    /// <summary>
    /// Definition of a configuration node that belongs to a certain configuration.
    /// </summary>
    [Serializable]
    public abstract class ConfigurationNode : ConfigurationNodeBase
    {
        #region Serialization

        /// <summary>
        /// Contains the definition required to persist this instance on all platforms
        /// </summary>
        public new static readonly PersistedElementDefinition<ConfigurationNode> PersistanceDefinition = new PersistedElementDefinition<ConfigurationNode>(
            "ConfigurationNode",
            new IPropertyDefinition<ConfigurationNode>[]
                    {
                        new ObjectDefinition<ConfigurationNode, string>(nameof(Name), conf => conf.Name, (conf, o) => conf.Name = o, true),
                        new ObjectDefinition<ConfigurationNode, string>(nameof(Description), conf => conf.Description, (conf, o) => conf.Description = o, true),
                        new ObjectDefinition<ConfigurationNode, bool>(nameof(IsDisabled), conf => conf.IsDisabled, (conf, o) => conf.IsDisabled = o, true)                        
                    },
            ConfigurationNodeBase.PersistanceDefinition,
            null);

        #endregion

        /// <summary>
    	/// To be implemented by derived classes to keep references to a removed child object consistent.
    	/// This method should invoke the RemoveReference() method of child objects of the implementing object.
    	/// Therefore references can be removed recursively through the configuration tree.
    	/// </summary>
    	/// <param name="objectToRemove">The object that should be removed from the references.</param>
        /// <param name="modifiedObjects">List of objects the references to the <paramref name="objectToRemove"/> have been removed from.</param>
        protected abstract void RemoveReference(ConfigurationNode objectToRemove, List<IConfigurationNode> modifiedObjects);

        /// <summary>
        /// Gets whether changes to this node must be tracked, as decided by the root node.
        /// </summary>
        public override bool MustBeTracked
        {
            // A node with no root, or a root that is not ITrackable, is reported as not tracked,
            // so detached subtrees never record changes.
            get { return ((ITrackable)GetRootNode())?.MustBeTracked ?? false; }
        }

        #region IConfigurationNodeBase Members

        /// <summary>
        /// Gets the IElementDefinition for this instance.
        /// </summary>
        /// <returns></returns>
        public override IElementDefinition ElementDefinition
        {
            // Returns the static definition of this class even for derived types, so a subclass
            // that persists more fields must override this property.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets or sets the name of this object.
        /// </summary>
        public override String Name
        {
            get
            {
                // A stored null yields an empty string and surrounding spaces are dropped, so the
                // getter may not return exactly what was set.
                return GetValue<string>("Name")?.Trim() ?? string.Empty;
            }
            set
            {
                SetValue(value, "Name");
            }
        }

        /// <summary>
        /// Gets or sets the description of this object.
        /// </summary>
        public override String Description
        {
            get
            {
                // Unlike Name, no trimming or null substitution is applied here, so callers must
                // accept null.
                return GetValue<string>("Description");
            }            
            set
            {
                SetValue(value, "Description");
            }
        }

        /// <summary>
        /// Gets the activation state of this object.
        /// </summary>
        public override ActivationState ActivationState {
            get {                
                // Only two states are produced, and the choice rests entirely on IsDisabled.
                return IsDisabled ? ActivationState.Disabled : ActivationState.Active;
            } 
        }

        /// <summary>
        /// Determines if this object is currently active
        /// </summary>
        public override bool IsActive {
            get {
                // Tests the Enabled flag bitwise, so a combined state that includes Enabled still
                // counts as active.
                return (ActivationState & ActivationState.Active) == ActivationState.Active;
            }
        }

        /// <summary>
        /// Gets or sets whether the node is disabled.
        /// </summary>
        public override bool IsDisabled {
            get {
                return GetValue<bool>("IsDisabled");
            }
            set {
                SetValue(value, "IsDisabled");
            }
        }

        /// <summary>
        /// Gets the URI pointing to the image representing this object
        /// </summary>
        public override Uri Image {
            get {
                return null;
            }
        }

        /// <summary>
        /// Gets the parent of this object whenever the configuration is in the given view.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public override IConfigurationNode GetParent(ConfigurationView view) {
            // The view is ignored; every view sees the same single parent.
            return Parent;
        }

        /// <summary>
        /// Gets the revision of this configuration node
        /// </summary>
        public override int Revision { get; protected set; }

        /// <summary>
        /// Gets the key of this configuration node
        /// </summary>
        public override GuidKey Key {
            get { 
                // The key pairs Id with Revision, so two revisions of the same node give different
                // keys.
                return new GuidKey(this.Id, ((IConfigurationNode)this).Revision);
            }
        }

        /// <summary>
        /// Gets the event entities of the event configuration node.
        /// </summary>
        public override IEnumerable<ILantariaEventEntity> EventEntities
        {
            get { return Enumerable.Empty<ILantariaEventEntity>(); }
        }

        /// <summary>
        /// Gets the status entities of the configuration node.
        /// </summary>
        public override IEnumerable<ILantariaStatusEntity> StatusEntities
        {
            get { return Enumerable.Empty<ILantariaStatusEntity>(); }
        }

        /// <summary>
        /// Gets the command entities linked to the configuration node
        /// </summary>
        public override IEnumerable<ICommandEntity> CommandEntities
        {
            // A new empty list is built on every read, so each caller gets its own read-only
            // instance.
            get { return new List<ICommandEntity>().AsReadOnly(); }
        }

        /// <summary>
        /// Gets the list of analysis parameters for the configuration node
        /// </summary>
        public override IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity> AnalysisParameterEntities {
            // Each read returns a fresh, writable but unattached dictionary; adding to it changes
            // nothing on the node.
            get { return new Dictionary<AnalysisParameterDefinition, IAnalysisParameterEntity>(); }
            
        }

        /// <summary>
        /// returns a display identifier, that is consistent by serialization/deserialization
        /// </summary>
        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> hierarchy;
                // Uses the hardware view so the identifier does not depend on the view a caller is
                // using; the hierarchy output is discarded.
                return this.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out hierarchy);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has parents left.
        /// </summary>
        public override bool IsHierarchicalEndPoint { get; }

        /// <summary>
        /// Auto-naming is always off for these nodes, and setting it throws, so callers must not
        /// try to enable it.
        /// </summary>
        public override bool IsAutoNaming
        {
            get { return false; }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationNode"/> class.
        /// </summary>
        protected ConfigurationNode()
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationNode"/> class with the specified guid.
        /// </summary>
        /// <param name="id">Id of the new object</param>        
        protected ConfigurationNode(Guid id)
            : base(id)
        {            
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the given configuration view can display the node
        /// </summary>
        /// <param name="view">The view to check</param>
        /// <returns>false when the view can display the node, true otherwise</returns>
        public override bool IsHidden(ConfigurationView view)
        {            
            // No view hides a node of this base type.
            return false;
        }

        /// <summary>
        /// Get the name of the node in the specified view
        /// </summary>
        /// <param name="configurationView">The configuration view to retrieve the name for</param>
        /// <returns>the name</returns>
        public override string GetName(ConfigurationView configurationView)
        {
            return Name;
        }

        /// <summary>
        /// Returns all points of this configuration node
        /// </summary>
        public override List<IPoint> GetPoints()
        {
            return new List<IPoint>();
        }

        /// <summary>
        /// Renew all ids inside this configuration node (hierarchical)
        /// </summary>
        public override void RenewIds()
        {
            // The node's own id is renewed before recursing, and every child must implement
            // IRenewIdAble or the cast throws.
            base.RenewIds();

            foreach (var child in GetChildren())
            {
                child.RenewIds();
            }
        }

        /// <summary>
        /// Gets direct parents
        /// </summary>
        /// <returns></returns>
        public override ReadOnlyCollection<IConfigurationNode> GetParents()
        {
            if (this.Parent != null)
            {
                // At most one parent exists here, so the collection holds zero or one element.
                return new List<IConfigurationNode>() { this.Parent }.AsReadOnly();
            }
            else
            {
                return new List<IConfigurationNode>(0).AsReadOnly();
            }
        }

        /// <summary>
        /// Gets and checks the children of this node in a certain configuration view.
        /// </summary>
        /// <returns>Read-only collection of children</returns>
        public override ReadOnlyCollection<IConfigurationNode> GetChildren()
        {
            var children = new List<IConfigurationNode>();
            // Fills the list through the overload supplied by the base or derived class; no view
            // filtering is applied in this overload.
            GetChildren(children);
            return children.AsReadOnly();
        }

        /// <summary>
        /// Gets and checks the children of this node in a certain configuration view.
        /// </summary>
        /// <param name="view">The view to be checked</param>
        /// <returns>Filtered and read-only collection of children</returns>
        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view)
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            // Filtering is delegated to the parent, so a node with no parent returns its children
            // unfiltered.
            if(this.Parent != null)
            {
                this.Parent.FilterChildren(this, children, view);
            }
            return children.AsReadOnly();
        }
        /// <summary>
        /// Gets and checks the children of this node in a certain configuration view.
        /// </summary>
        /// <param name="view">The view to be checked</param>
        /// <param name="hardwareTypes">Hardware types to look for</param>
        /// <returns>Filtered and read-only collection of children</returns>
        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view, params DeviceType[] hardwareTypes)
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            // The hardware types are not used; the result matches the view-only overload.
            if (this.Parent != null)
            {
                this.Parent.FilterChildren(this, children, view);
            }
            return children.AsReadOnly();
        }

        /// <summary>
        /// Get the owned children in a certain configuration view.
        /// </summary>
        /// <param name="view">The view to be checked</param>
        /// <returns>Filtered and read-only collection of owned children</returns>
        public override ReadOnlyCollection<IConfigurationNode> GetOwnedChildren(ConfigurationView view)
        {
            // Goes through the interface so an override of GetChildren(view) in a derived class is
            // the one invoked.
            return ((IConfigurationNode)this).GetChildren(view);
        }

        /// <summary>
        /// Gets the user id if this node is a user node, <code>null</code> otherwise
        /// </summary>
        /// <param name="view">the configuration view to check for. When in this view the given user node does not exist, then this methods returns <code>null</code></param>
        /// <returns>when this node belongs to a user (the view is filtered), then the id of this user node, otherwise <code>null</code></returns>
        public override string GetUserId(ConfigurationView view)
        {
            // Plain configuration nodes never belong to a user.
            return null;
        }

        /// <summary>
        /// Gets all active data entities of this configuration instance
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IDataEntity> GetDataEntities()
        {
            return Enumerable.Empty<IDataEntity>();
        }

        /// <summary>
        /// Gets all event entities of the configuration instance and all of its owned children
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<ILantariaEventEntity> GetEventEntities()
        {
            return Enumerable.Empty<ILantariaEventEntity>();
        }

        /// <summary>
        /// Gets all state entities of the configuration instance and all of its owned children
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<ILantariaStateEntity> GetStateEntities()
        {
            return Enumerable.Empty<ILantariaStateEntity>();
        }

        /// <summary>
        /// Gets all status entities of the configuration instance and all of its owned children
        /// </summary>
        public override IEnumerable<ILantariaStatusEntity> GetStatusEntities()
        {
            return Enumerable.Empty<ILantariaStatusEntity>();
        }
                
        /// <summary>
        /// Gets the validation rules for this instance
        /// </summary>
        /// <returns>Creates a new instance of the validation rule set</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            // The rule set is keyed by the runtime type, so derived classes get their own rules
            // without overriding this.
            return new ValidationRuleSet(this.GetType());
        }

        /// <summary>
        /// Creates a deep clone of this instance using a specific clone manager
        /// </summary>        
        /// <returns>Cloned instance</returns>
        public override object Clone()
        {
            // A new clone manager is created per call, keyed by this node's Type, so each
            // top-level clone gets its own manager.
            return Clone(new ConfigCloneManager(this.Type));
        }

        /// <summary>
        /// Throws for every node of this base type; derived classes that support default names must
        /// override it.
        /// </summary>
        public override string GetDefaultName()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Method to be overridden by implementers to copy all data from this instance into <paramref name="copy"/>.
        /// </summary>
        /// <param name="copy">Copy of this instance that needs to be filled with data</param>
        protected virtual void CopyTo(ConfigurationNode copy)
        {
            // The Id is copied rather than regenerated, so the copy keeps the same identity until
            // RenewIds is called.
            copy.Id = this.Id;
            copy.Name = this.Name;
            copy.IsDisabled = this.IsDisabled;
            copy.Description = Description;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Removes the reference to the child object from the collection in case the object is contained and
        /// informs each child object to remove the reference of it's child objects.
        /// The parent objects are informed through the property <see cref="IConfigurationNodeChild.ParentChanged"/>.
        /// Should not be used with collections dealing with <see cref="CrossLink{T}"/> items!
        /// </summary>
        /// <typeparam name="T">Type of the collection</typeparam>
        /// <param name="objectToRemove">Reference to the object to be removed from collection</param>
        /// <param name="collection">Collection that may contain the reference</param>
        /// <param name="modifiedObjects">Objects the child has been removed from</param>
        protected void RemoveReference<T>(ConfigurationNode objectToRemove, ItemCollection<T> collection, List<IConfigurationNode> modifiedObjects) where T : ConfigurationNode
        {
            // A removed object of another type is not looked for in this collection, but the
            // recursion into children below still runs.
            var itemToRemove = objectToRemove as T;

            if (itemToRemove != null)
            {
                if (collection.Contains(itemToRemove))
                {
                    collection.Remove(itemToRemove);
                    // This node is added once for each removal, so it can appear in the list
                    // several times if called for several collections.
                    modifiedObjects.Add(this);
                }
            }

            // Recursion visits every remaining child, so nested references anywhere below are
            // removed too; each child must be a ConfigurationNode or the cast throws.
            foreach (var child in collection)
            {
                child.RemoveReference(objectToRemove, modifiedObjects);
            }
        }

        /// <summary>
        /// Gets the root of the configuration
        /// </summary>
        /// <returns>the root, otherwise <code>null</code></returns>
        protected override IConfigurationRootNode GetRootNode()
        {
            // The walk starts at the parent, so a root node calling this on itself gets null
            // unless it overrides the method.
            IConfigurationNode current = Parent;

            while (current != null && !(current is IConfigurationRootNode))
            {
                // Every ancestor that is not a root must implement IConfigurationNodeChild,
                // otherwise the cast throws.
                current = current.Parent;
            }

            // Returns null when the chain ends without reaching a root, as for detached nodes.
            return current as IConfigurationRootNode;
        }

        #endregion
    }

    #endregion

    #region ConfigurationNodeTypeProvider
    /// <summary>
    /// Provides the definitions for the available configuration node types.
    /// </summary>
    internal static class ConfigurationNodeTypeProvider
    {
        #region Fields

        /// <summary>
        /// Root configuration node.
        /// </summary>
        public static readonly ConfigurationNodeType Root;

        /// <summary>
        /// Server node
        /// </summary>
        public static readonly ConfigurationNodeType RootServer;

        #endregion

        #region Constructor

        /// <summary>
        /// Both types are declared with no allowed child types.
        /// </summary>
        static ConfigurationNodeTypeProvider()
        {
            Root = new ConfigurationNodeType("Root",
                                                  Array.Empty<ConfigurationNodeType>());

            RootServer = new ConfigurationNodeType("RootServer",
                                                  Array.Empty<ConfigurationNodeType>());
            
            // Registers the resources under a fixed name, so display texts for these node types
            // are looked up through that name.
            LantariaResourceHelper.RegisterResourceProvider("ch.AlraBex.NetCore.Lantaria.OpcServer.Configuration.CommonResources.ConfigurationNodeTypeResource", new ResourceManager(typeof(ConfigurationNodeTypeProvider)));
        }

        /// <summary>
        /// Calling this forces the static constructor to run, so the types and resources are
        /// registered before the first object needs them.
        /// </summary>
        internal static void Register()
        {
            // dont remove
            // nessesary because the properties are not setted in order. So the first time an object is used we force the registration of the cache
            ;
        }

        #endregion
    }
    #endregion
}
