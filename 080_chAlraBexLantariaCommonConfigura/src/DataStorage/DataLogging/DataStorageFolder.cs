/*
 * Models a storage folder that can hold further folders as well as visible and hidden data groups,
 * which lets the data-storage tree nest. Its persistence definition, constructors, child
 * reporting, reference removal and cloning follow the same pattern as the DataLogging root. Its
 * folder collection holds DataStorageFolder itself, so nesting has no fixed depth. Unlike the
 * root, a folder carries an enabled state: CheckState reports it, and CopyFrom copies it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Validation;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

public class DataStorageFolder : ConfigurationNode, IDataStorageParent, IDataStorageGroupParent
{
	/// <summary>
	/// The first collection's element type is this class itself, which is how persistence handles
	/// folders inside folders. The last argument is null here, whereas the root passes a string
	/// array.
	/// </summary>
	public static readonly PersistedElementDefinition<DataStorageFolder> PersistanceDefinition = new PersistedElementDefinition<DataStorageFolder>("ch.AlraBex.Lantaria.COM.DataStorage.DataStorageFolder", new IPropertyDefinition<DataStorageFolder>[3]
	{
		new CollectionDefinition<DataStorageFolder, DataStorageFolder>("0441E1208B7BBD2CA3EBC191780DF3A9", (DataStorageFolder n) => n.Folders, delegate(DataStorageFolder n, DataStorageFolder v)
		{
			n.Folders.Add(v);
		}, delegate(DataStorageFolder n, DataStorageFolder v)
		{
			n.Folders.Remove(v);
		}, performDynamicCasting: true),
		new CollectionDefinition<DataStorageFolder, DataStorageGroup>("061BA2D4C337D5BA66F55E1BA1B89727", (DataStorageFolder n) => n.DataGroups, delegate(DataStorageFolder n, DataStorageGroup v)
		{
			n.DataGroups.Add(v);
		}, delegate(DataStorageFolder n, DataStorageGroup v)
		{
			n.DataGroups.Remove(v);
		}, performDynamicCasting: true),
		new CollectionDefinition<DataStorageFolder, HiddenDataStorageGroup>("E279477D2CD82593635AAB08839D3927", (DataStorageFolder n) => n.HiddenDataGroups, delegate(DataStorageFolder n, HiddenDataStorageGroup v)
		{
			n.HiddenDataGroups.Add(v);
		}, delegate(DataStorageFolder n, HiddenDataStorageGroup v)
		{
			n.HiddenDataGroups.Remove(v);
		}, performDynamicCasting: true)
	}, (Guid id) => new DataStorageFolder(id), ConfigurationNode.PersistanceDefinition, null);

	protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.DataStorageFolder;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	/// <summary>
	/// DataLogging and DataStorageFolder both implement IDataStorageParent, so this parent may be
	/// either the root or an enclosing folder.
	/// </summary>
	[DependsOnProperty("Parent")]
	public IDataStorageParent ConcreteParent => GetValue<IDataStorageParent>("FACA0CA25264AFD0B4C0E95C2B6C1051");

	public ItemCollection<DataStorageFolder> Folders
	{
		get
		{
			return GetValue<ItemCollection<DataStorageFolder>>("2F836BA917C9365C5C182A33DAF7AE3C");
		}
		private set
		{
			SetValue(value, "A622EBBECD796766E795F24462235F5C");
		}
	}

	public ItemCollection<DataStorageGroup> DataGroups
	{
		get
		{
			return GetValue<ItemCollection<DataStorageGroup>>("CBEC76361DF5C7E8EE63BF681366DFAE");
		}
		private set
		{
			SetValue(value, "DF88C157E5E637099F3F339C6D1B5C58");
		}
	}

	public IEnumerable<DataStorageGroupBase> AllRootDataGroups => this.GetAllRootDataGroups();

	public ItemCollection<HiddenDataStorageGroup> HiddenDataGroups
	{
		get
		{
			return GetValue<ItemCollection<HiddenDataStorageGroup>>("FB49D3041930C316569A9A35C684F7C5");
		}
		private set
		{
			SetValue(value, "043CC62C517C640015E4CA87D7BD886E");
		}
	}

	/// <summary>
	/// Only two states are produced: an enabled folder gives Checked and a disabled one gives
	/// NotChecked.
	/// </summary>
	public CheckState CheckState
	{
		get
		{
			if (!IsDisabled)
			{
				return CheckState.Checked;
			}
			return CheckState.NotChecked;
		}
	}

	public DataStorageFolder()
	{
		Initialize();
	}

	public DataStorageFolder(Guid id)
		: base(id)
	{
		Initialize();
	}

	public override void GetViews(List<ConfigurationView> views)
	{
		if (!views.Contains(ConfigurationView.DataStorage))
		{
			views.Add(ConfigurationView.DataStorage);
		}
		base.GetViews(views);
	}

	/// <summary>
	/// Only direct children are looked up by Id: a nested folder's own children are not searched.
	/// This folder joins modifiedObjects at most once, and only when it removed something. The base
	/// call always follows.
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
		else if (objToRemove is DataStorageGroup dataStorageGroup && DataGroups.Contains(dataStorageGroup.Id))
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
	/// Nested folders are reported before visible groups.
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
	/// IsDisabled is copied explicitly after the base copy, so a disabled source yields a disabled
	/// copy whose CheckState is NotChecked. Child folders and groups are then added as clones taken
	/// from cloneManager.
	/// </summary>
	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);
		if (sourceNode is DataStorageFolder dataStorageFolder)
		{
			base.IsDisabled = dataStorageFolder.IsDisabled;
			foreach (DataStorageFolder folder in dataStorageFolder.Folders)
			{
				Folders.Add(cloneManager.GetClone(folder));
			}
			foreach (DataStorageGroup dataGroup in dataStorageFolder.DataGroups)
			{
				DataGroups.Add(cloneManager.GetClone(dataGroup));
			}
		}
	}

	/// <summary>
	/// Both constructors call this, so a folder never has null collections when persistence,
	/// GetChildren or CopyFrom reach them.
	/// </summary>
	private void Initialize()
	{
		Folders = new ItemCollection<DataStorageFolder>();
		DataGroups = new ItemCollection<DataStorageGroup>();
		HiddenDataGroups = new ItemCollection<HiddenDataStorageGroup>();
	}
}
