/*
 * Models the root data-logging node of a configuration tree, which holds top-level storage
 * folders, visible data groups and hidden data groups. The static persistence definition gives the
 * persistence layer a getter plus add and remove delegates for each of the three collections, and
 * both constructors create empty collections through Initialize. GetChildren, RemoveReference and
 * CopyFrom work on folders and visible groups: they report them for tree walks, drop a removed
 * node and flag this node as modified, and fill a copy with clones from the clone manager.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

public class DataLogging : ConfigurationNode, IDataStorageParent, IDataStorageGroupParent
{
	/// <summary>
	/// The add and remove delegates act on the live collections, so those collections must already
	/// exist when persistence uses them, which Initialize guarantees in both constructors.
	/// </summary>
	public static readonly PersistedElementDefinition<DataLogging> PersistanceDefinition = new PersistedElementDefinition<DataLogging>("ch.AlraBex.Lantaria.COM.DataStorage.DataLogging.DataLogging", new IPropertyDefinition<DataLogging>[3]
	{
		new CollectionDefinition<DataLogging, DataStorageFolder>("8B0755C590B181A3F5DA55ECFB07CB0B", (DataLogging n) => n.Folders, delegate(DataLogging n, DataStorageFolder v)
		{
			n.Folders.Add(v);
		}, delegate(DataLogging n, DataStorageFolder v)
		{
			n.Folders.Remove(v);
		}, performDynamicCasting: true),
		new CollectionDefinition<DataLogging, DataStorageGroup>("B7BB942368BB9A50BD21676298CCE2AF", (DataLogging n) => n.DataGroups, delegate(DataLogging n, DataStorageGroup v)
		{
			n.DataGroups.Add(v);
		}, delegate(DataLogging n, DataStorageGroup v)
		{
			n.DataGroups.Remove(v);
		}, performDynamicCasting: true),
		new CollectionDefinition<DataLogging, HiddenDataStorageGroup>("429857E444CCDBCF8BD21CD6188B0705", (DataLogging n) => n.HiddenDataGroups, delegate(DataLogging n, HiddenDataStorageGroup v)
		{
			n.HiddenDataGroups.Add(v);
		}, delegate(DataLogging n, HiddenDataStorageGroup v)
		{
			n.HiddenDataGroups.Remove(v);
		}, performDynamicCasting: true)
	}, (Guid id) => new DataLogging(id), ConfigurationNode.PersistanceDefinition, new string[2] { "Folders", "DataGroups" });

	protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.DataLogging;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	[DependsOnProperty("Parent")]
	public LantariaConfiguration Configuration => GetValue<LantariaConfiguration>("DA409D979D38FBD2AC64864B0FF66E29");

	/// <summary>
	/// Name and Description are read from resource strings of the system-defined data-logging node,
	/// and their setters discard the value, so assigning either has no effect.
	/// </summary>
	public override string Name
	{
		get
		{
			return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.DataLogging, "5CDC0F6FC688C4EBE049F5F9AE902B04");
		}
		set
		{
		}
	}

	public override string Description
	{
		get
		{
			return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.DataLogging, "0DC4C39ED0AA8557923B8F28702BCBFE");
		}
		set
		{
		}
	}

	public virtual ItemCollection<DataStorageFolder> Folders
	{
		get
		{
			return GetValue<ItemCollection<DataStorageFolder>>("88AF50F8F4F4DCCAF5E5205CDE2A6B93");
		}
		private set
		{
			SetValue(value, "E807F4E0F27C8D8E395F0754E0B0CDC7");
		}
	}

	public virtual ItemCollection<DataStorageGroup> DataGroups
	{
		get
		{
			return GetValue<ItemCollection<DataStorageGroup>>("E353FC9640A3FBFDF086336451C7FE78");
		}
		private set
		{
			SetValue(value, "66DF1F02DA2A9A7F498A8146948060EC");
		}
	}

	public ItemCollection<HiddenDataStorageGroup> HiddenDataGroups
	{
		get
		{
			return GetValue<ItemCollection<HiddenDataStorageGroup>>("858D725AFAE7B6990D27A2C0981A0C41");
		}
		private set
		{
			SetValue(value, "EF1881B06DE5F18821E2C60B4895A878");
		}
	}

	/// <summary>
	/// Computed again on every read by the GetAllRootDataGroups extension, so the result reflects
	/// the collections as they are at that moment.
	/// </summary>
	public IEnumerable<DataStorageGroupBase> AllRootDataGroups => this.GetAllRootDataGroups();

	public DataLogging()
	{
		Initialize();
	}

	public DataLogging(Guid id)
		: base(id)
	{
		Initialize();
	}

	/// <summary>
	/// The DataStorage view is added only if it is absent, so repeated calls over a tree leave a
	/// single entry; the base class then adds its own views.
	/// </summary>
	public override void GetViews(List<ConfigurationView> views)
	{
		if (!views.Contains(ConfigurationView.DataStorage))
		{
			views.Add(ConfigurationView.DataStorage);
		}
		base.GetViews(views);
	}

	/// <summary>
	/// Only direct children are checked: a folder is matched by Id in Folders, and a group in
	/// DataGroups. This node joins modifiedObjects at most once, and only if something was removed.
	/// For example, removing a group held by a nested folder changes nothing here. The base call
	/// runs in every case.
	/// </summary>
	public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
	{
		bool flag = false;
		if (objToRemove is DataStorageFolder dataStorageFolder)
		{
			if (Folders.Contains(objToRemove.Id))
			{
				Folders.Remove(dataStorageFolder);
				flag = true;
			}
		}
		else if (objToRemove is DataStorageGroup dataStorageGroup && DataGroups.Contains(objToRemove.Id))
		{
			DataGroups.Remove(dataStorageGroup);
			flag = true;
		}
		if (flag && !modifiedObjects.Contains(this))
		{
			modifiedObjects.Add(this);
		}
		base.RemoveReference(objToRemove, modifiedObjects);
	}

	/// <summary>
	/// Folders come first and visible groups after them, so callers walking the tree see that
	/// order.
	/// </summary>
	protected override void GetChildren(List<IConfigurationNode> children)
	{
		children.AddRange(Folders);
		children.AddRange(DataGroups);
	}

	protected override bool IsInView(ConfigurationView view)
	{
		if (view.Equals(ConfigurationView.DataStorage))
		{
			return true;
		}
		return base.IsInView(view);
	}

	/// <summary>
	/// The base copy runs first. Each child is then added as whatever cloneManager.GetClone returns
	/// for it, so the copy's collections hold the manager's clones rather than the source's own
	/// folders and groups.
	/// </summary>
	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);
		if (sourceNode is DataLogging dataLogging)
		{
			foreach (DataStorageFolder folder in dataLogging.Folders)
			{
				Folders.Add(cloneManager.GetClone(folder));
			}
			foreach (DataStorageGroup dataGroup in dataLogging.DataGroups)
			{
				DataGroups.Add(cloneManager.GetClone(dataGroup));
			}
		}
	}

	/// <summary>
	/// Assigning through the private setters stores each new collection with SetValue under its
	/// property key.
	/// </summary>
	private void Initialize()
	{
		Folders = new ItemCollection<DataStorageFolder>();
		DataGroups = new ItemCollection<DataStorageGroup>();
		HiddenDataGroups = new ItemCollection<HiddenDataStorageGroup>();
	}
}
