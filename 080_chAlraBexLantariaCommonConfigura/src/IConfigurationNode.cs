using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface IConfigurationNode : ILantariaCloneable, Validation.IConfigurationValidable, ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, IConfigurationNodeChild, ICopyableObject, IRenewIdAble
    {
        event NotifyCollectionChangedEventHandler ChildrenCollectionChanged;

        IConfigurationRootNode Root { get; }

        int Revision { get; }

        new string Name { get; set; }

        string Description { get; set; }

        ConfigurationNodeType Type { get; }

        GuidKey Key { get; }

        ActivationState ActivationState { get; }

        bool IsDisabled { get; set; }

        IEnumerable<ILantariaEventEntity> EventEntities { get; }

        IEnumerable<ILantariaStatusEntity> StatusEntities { get; }

        IEnumerable<ICommandEntity> CommandEntities { get; }

        IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity> AnalysisParameterEntities { get; }

        bool IsHierarchicalEndPoint { get; }

        new ReadOnlyCollection<IConfigurationNode> GetChildren();

        ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view);

        ReadOnlyCollection<IConfigurationNode> GetOwnedChildren(ConfigurationView view);

        ReadOnlyCollection<IConfigurationNode> GetChildren(ConfigurationView view, params DeviceType[] hardwareTypes);

        List<IPoint> GetPoints();

        bool AddChild(IConfigurationNode childObj);

        string GetUserId(ConfigurationView view);

        IEnumerable<IDataEntity> GetDataEntities();

        IEnumerable<ILantariaEventEntity> GetEventEntities();

        IEnumerable<ILantariaStateEntity> GetStateEntities();

        IEnumerable<ILantariaStatusEntity> GetStatusEntities();

        ILantariaStateEntity GetStateEntity(Guid definitionId);

        ILantariaStatusEntity GetStatusEntity(Guid definitionId);

        bool IsHidden(ConfigurationView view);

        IConfigurationNode GetParent(ConfigurationView view);

        string GetName(ConfigurationView configurationView);

        ReadOnlyCollection<IConfigurationNode> GetParents();

        void FilterChildren(IConfigurationNode child, List<IConfigurationNode> subChildren, ConfigurationView view);

        void GetViews(List<ConfigurationView> views);

        bool IsInvolvedInDevice(params DeviceType[] devices);
    }
}
