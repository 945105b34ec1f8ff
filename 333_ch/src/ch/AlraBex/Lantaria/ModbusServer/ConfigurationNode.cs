using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <summary>
    /// Defines the basic implementation of the 
    /// <see cref="IConfigurationNode"/> interface
    /// for ModbusServer tree nodes.
    /// These tree nodes will constitute the ModbusServer LANTARIA configuration tree.
    /// </summary>    
    public abstract class ConfigurationNode : ConfigurationNodeBase
    {
        #region Persistance

        /// <summary>
        /// Name, Description and IsDisabled are persisted under the "ModbusServer" element on top
        /// of the base definition; renaming these keys breaks loading saved configurations.
        /// </summary>
        public static readonly PersistedElementDefinition<ConfigurationNode> PersistanceDefinition =
            new PersistedElementDefinition<ConfigurationNode>(
                "ModbusServer",
                new IPropertyDefinition<ConfigurationNode>[]
                {
                    new ObjectDefinition<ConfigurationNode, string>(
                        "Name",
                        configurationNode => configurationNode.Name,
                        (configurationNode, name) => configurationNode.Name = name,
                        true),

                    new ObjectDefinition<ConfigurationNode, string>(
                        "Description",
                        configurationNode => configurationNode.Description,
                        (configurationNode, description) => configurationNode.Description = description,
                        true),

                    new ObjectDefinition<ConfigurationNode, bool>(
                        "IsDisabled",
                        configurationNode => configurationNode.IsDisabled,
                        (configurationNode, isDisabled) => configurationNode.IsDisabled = isDisabled,
                        true)
                },
                ConfigurationNodeBase.PersistanceDefinition);

        #endregion

        /// <summary>
        /// The name of the node.
        /// This can be set by the user through the LANTARIA.
        /// </summary>
        private string _name;

        /// <summary>
        /// Returns the name of the node.
        /// </summary>
        public override string Name 
        {
            get
            {
                // Whitespace around the stored name is never returned, and a null name reads as an
                // empty string; the raw value is kept unchanged.
                return _name?.Trim() ?? string.Empty;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// The description of the node.
        /// This can be set by the user through the LANTARIA.
        /// </summary>
        public override string Description
        {
            get;
            set;
        } 

        /// <summary>
        /// Gets a value indicating whether [must be tracked].
        /// </summary>
        /// <value><c>true</c> if [must be tracked]; otherwise, <c>false</c>.</value>
        public override bool MustBeTracked => ((ITrackable)GetRootNode())?.MustBeTracked ?? false;

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// A disabled node reports ModificationByUser, otherwise EntityLevelActivation; IsActive
        /// depends on these two being the only outcomes.
        /// </summary>
        public override ActivationState ActivationState
        {
            get
            {
                return IsDisabled ? ActivationState.Disabled : ActivationState.Active;
            }
        }

        public override bool IsActive
        {
            // Flag test rather than equality, so any state carrying the EntityLevelActivation bit
            // counts as active.
            get { return (ActivationState & ActivationState.Active) == ActivationState.Active; }
        }

        /// <summary>
        /// Returns the status of the node.
        /// </summary>
        public override bool IsDisabled
        {
            get
            {
                // Stored through GetValue/SetValue under the key "IsDisabled" rather than a field,
                // so the key must match the persistence definition name.
                return GetValue<bool>("IsDisabled");
            }
            set
            {
                SetValue(value, "IsDisabled");
            }
        }

        /// <summary>
        /// Returns a string containing the hierarchy description of the node.
        /// This string is only meant to be serialized, as it is not controlled
        /// by the server event handling mechanism.
        /// </summary>
        public override string SerializationDisplayedIdentifier
        {
            // Built from the Hardware view; the out list of elements is discarded.
            get { IEnumerable<IConfigurationNode> descriptionElements;return this.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out descriptionElements); }
        }

        /// <summary>
        /// Returns the image associated to the node.
        /// </summary>
        public override Uri Image
        {
            get { return null; }
        }  

        /// <summary>
        /// Returns the revision number of the node.
        /// This number is incremented when node is changed.
        /// This is required by client applications to track web service communications.
        /// </summary>
        public override int Revision { get; protected set; }

        /// <summary>
        /// Sets or gets the primary key of the entity.
        /// Potentially compound.
        /// </summary>
        public override GuidKey Key
        {
            // The key combines Id and Revision, so every revision change yields a different key
            // for the same node.
            get { return new GuidKey(Id, Revision); }
        }


        /// <summary>
        /// Gets LANTARIA event entities containing <see cref="ILantariaEvent"/>s.
        /// <see cref="ILantariaEvent"/>s are set of information to be specifically notified.
        /// <see cref="ILantariaEvent"/>s are intended for client applications.
        /// </summary>
        /// <returns>
        /// <see cref="IEnumerable{ILantariaEventEntity}"/>
        /// </returns>
        public override IEnumerable<ILantariaEventEntity> EventEntities
        {
            get { return Enumerable.Empty<ILantariaEventEntity>(); }
        }

        /// <summary>
        /// Gets the status entities.
        /// </summary>
        /// <value>
        /// The status entities.
        /// </value>
        public override IEnumerable<ILantariaStatusEntity> StatusEntities
        {
            get { return Enumerable.Empty<ILantariaStatusEntity>(); }
        }

        public override IEnumerable<ICommandEntity> CommandEntities
        {
            get { return new ICommandEntity[0]; }
        }

        public override System.Collections.Generic.IDictionary<Common.Configuration.AnalysisParameter.AnalysisParameterDefinition, Common.Configuration.AnalysisParameter.IAnalysisParameterEntity> AnalysisParameterEntities
        {
            get { return new System.Collections.Generic.Dictionary<Common.Configuration.AnalysisParameter.AnalysisParameterDefinition, Common.Configuration.AnalysisParameter.IAnalysisParameterEntity>(); }
        }

        /// <summary>
        /// Getter-only with no initializer, so this is always false unless a derived constructor
        /// assigns it.
        /// </summary>
        public override bool IsHierarchicalEndPoint { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is auto naming.
        /// From instance, without the ability to set its value. 
        /// </summary>
        public override bool IsAutoNaming
        {
            get
            {
                return false;
            }
            set
            {
                // Auto naming is fixed off; any attempt to set it throws.
                throw new NotSupportedException();
            }
        }

        protected ConfigurationNode()
        { }

        protected ConfigurationNode(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Returns the name of the node.
        /// </summary>
        /// <param name="configurationView">The configuration view.</param>
        /// <returns></returns>
        public override string GetName(ConfigurationView configurationView)
        {
            return Name;
        }

        /// <summary>
        /// Gets the validation rules of the node.
        /// </summary>
        /// <returns>The collection of validation rules.</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            return new ValidationRuleSet(GetType(), new IValidationRule[0], null);
        }

        /// <summary>
        /// Returns a list of the points of the children nodes.
        ///  This is build recursively.
        /// </summary>
        /// <returns></returns>
        public override List<IPoint> GetPoints()
        {
            return new List<IPoint>();
        }

        /// <summary>
        /// Generate new Guids for this node and all its children.
        /// </summary>
        public override void RenewIds()
        {
            // Base renews this node's own id first, then each child recurses, so the whole subtree
            // gets new ids. Every child must implement IRenewIdAble or the cast throws.
            base.RenewIds();

            foreach (var child in GetChildren())
            {
                child.RenewIds();
            }
        }

        /// <summary>
        /// Returns the parent node.
        /// </summary>
        /// <returns></returns>
        public override ReadOnlyCollection<IConfigurationNode> GetParents()
        {
            return Parent != null ? 
                new List<IConfigurationNode>(new[] {Parent}).AsReadOnly() : 
                new List<IConfigurationNode>(0).AsReadOnly();
        }

        /// <summary>
        /// Returns the direct parent of this node in this view.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            return Parent;
        }

        /// <summary>
        /// Returns the children nodes of this node.
        /// </summary>
        /// <returns></returns>
        public override ReadOnlyCollection<IConfigurationNode> GetChildren()
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            return children.AsReadOnly();
        }

        /// <summary>
        /// Returns the children nodes of this node, created for a special configuration view.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view)
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            // Children are filtered by the parent, not by this node; a root without a parent
            // returns them unfiltered.
            Parent?.FilterChildren(this, children, view);

            return children.AsReadOnly();
        }

        /// <summary>
        /// Returns the user side children nodes of this node, created for a special configuration view.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public override ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view, params DeviceType[] hardwareTypes)
        {
            var children = new List<IConfigurationNode>();
            GetChildren(children);
            // hardwareTypes is not used; the result is the same as the view-only overload.
            Parent?.FilterChildren(this, children, view);

            return children.AsReadOnly();
        }

        /// <summary>
        /// Gets the owned children nodes.
        /// </summary>
        /// <param name="view">Define the view.</param>
        /// <returns>A read only list of Configuration node.</returns>
        public override ReadOnlyCollection<IConfigurationNode> GetOwnedChildren(ConfigurationView view)
        {
            // Called through the interface so a derived override of GetChildren(view) is used.
            return ((IConfigurationNode)this).GetChildren(view);
        }

        /// <summary>
        /// Get the data entities.
        /// </summary>
        /// <returns>The data entities.</returns>
        public override IEnumerable<IDataEntity> GetDataEntities()
        {
            return Enumerable.Empty<IDataEntity>();
        }

        /// <summary>
        /// Gets the event entities.
        /// </summary>
        /// <returns>The event entities.</returns>
        public override IEnumerable<ILantariaEventEntity> GetEventEntities()
        {
            return Enumerable.Empty<ILantariaEventEntity>();
        }

        /// <summary>
        /// Gets the state entities.
        /// </summary>
        /// <returns>The state entities.</returns>
        public override IEnumerable<ILantariaStateEntity> GetStateEntities()
        {
            return Enumerable.Empty<ILantariaStateEntity>();
        }

        /// <summary>
        /// Gets the status entities.
        /// </summary>
        /// <returns>The status entities.</returns>
        public override IEnumerable<ILantariaStatusEntity> GetStatusEntities()
        {
            return Enumerable.Empty<ILantariaStatusEntity>();
        }

        /// <summary>
        /// Determines whether [is hidden] [the specified view].
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns><c>true</c> if [is hidden] [the specified view]; otherwise, <c>false</c>.</returns>
        public override bool IsHidden(ConfigurationView view)
        {
            return false;
        }

        /// <summary>
        /// Returns a clone instance of the node.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone is delegated to the clone manager keyed by this node's Type.
            return Clone(new Common.Configuration.CloneManager.ConfigCloneManager(Type));
        }

        /// <summary>
        /// To get the default name for this specific element.
        /// Used to preinitialize the elements name in the UI.
        /// </summary>
        /// <returns>Default name</returns>
        public override string GetDefaultName()
        {
            // Has no default name; callers asking for one get an exception.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies the basic ConfigurationNode properties 
        /// to the equivalent properties of the copy.
        /// </summary>
        /// <param name="copy">The <see cref="ConfigurationNode"/> copy.</param>
        protected virtual void CopyTo(ConfigurationNode copy)
        {
            // Id is copied too, so the copy shares this node's identity until RenewIds is called.
            copy.Id = Id;
            copy.Name = Name;
            copy.IsDisabled = IsDisabled;
            copy.Description = Description;
        }

        /// <summary>
        /// Removes any reference to the specified object in child nodes.
        /// </summary>
        /// <param name="objectToRemove">The object to remove.</param>
        protected abstract void RemoveReference(ConfigurationNode objectToRemove, List<IConfigurationNode> modifiedObjects);

        /// <summary>
        /// Removes any reference to the specified object in child nodes.
        /// </summary>
        /// <typeparam name="T">The <see cref="ConfigurationNode"/> collection which contains objects to remove.</typeparam>
        /// <param name="objectToRemove">The object to remove.</param>
        /// <param name="collection">The <see cref="ItemCollection{ConfigurationNode}"/> collection which contains objects to remove.</param>
        protected void RemoveReference<T>(ConfigurationNode objectToRemove, ItemCollection<T> collection, List<IConfigurationNode> modifiedObjects) where T : ConfigurationNode
        {
            //if collection contains object, remove it from the collection
            var nodeToRemove = objectToRemove as T;
            // Removing at this level adds this node to modifiedObjects; the loop below then still
            // walks the remaining items so nested references are removed as well.
            if (nodeToRemove != null && collection.Contains(nodeToRemove))
            {
                collection.Remove(nodeToRemove);
                modifiedObjects.Add(this);
            }

            //else, recursively inspect children nodes
            foreach (var node in collection)
            {
                node.RemoveReference(objectToRemove, modifiedObjects);
            }
        }

        /// <summary>
        /// Write attributes to the specified XML writer.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        protected virtual void WriteAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("name", Name);
            // WriteAttributeString takes a string, so Id must convert to one implicitly or through
            // an overload here.
            writer.WriteAttributeString("id", Id);
            writer.WriteAttributeString("description", Description);
        }

        /// <summary>
        /// Gets the root node of the configuration tree.
        /// </summary>
        /// <returns>Returns root object of the request hierarchy</returns>
        protected override IConfigurationRootNode GetRootNode()
        {
            IConfigurationNode parent = Parent;

            // Walks up until a root node is found. Every non-root ancestor must implement
            // IConfigurationNodeChild or the cast throws; if no root exists the result is null,
            // which MustBeTracked treats as not tracked.
            while (parent != null && !(parent is IConfigurationRootNode))
            {                
                parent = parent.Parent;
            }

            return parent as IConfigurationRootNode;
        }

        /// <summary>
        /// Gets the user id.
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public override string GetUserId(ConfigurationView view)
        {
            return string.Empty;
        }
    }
}
