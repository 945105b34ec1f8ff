/*
 * Static queries over the configuration node graph: data entities or nodes of a type below a start
 * node, typed parents above an entity, and an entity's counterpart in the active configuration.
 * The tree walks use an explicit stack and test only the descendants of the start node. A node
 * that matches the sought type is collected and not expanded, and any other node is expanded
 * later. A linear Contains check keeps their results free of duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public class DataEntityHelper
	{
		/// <summary>
		/// Allows every DataType but Undefined and every DataDomain, and rebuilds both lists on
		/// each call.
		/// </summary>
		public static List<IDataEntity> GetDataEntities(IConfigurationNode configurationNode)
		{
			List<DataType> list = new List<DataType>();
			DataType[] array = (DataType[])Enum.GetValues(typeof(DataType));
			foreach (DataType dataType in array)
			{
				if (dataType != DataType.Undefined)
				{
					list.Add(dataType);
				}
			}
			List<DataDomain> list2 = new List<DataDomain>();
			DataDomain[] array2 = (DataDomain[])Enum.GetValues(typeof(DataDomain));
			foreach (DataDomain item in array2)
			{
				list2.Add(item);
			}
			return GetDataEntities(configurationNode, list, list2);
		}

		/// <summary>
		/// A null start node gives an empty list. Entities nested under another entity are not
		/// found. For example, a Spectrum entity is dropped when dataTypes holds only Waveform.
		/// </summary>
		public static List<IDataEntity> GetDataEntities(IConfigurationNode configurationNode, ICollection<DataType> dataTypes, ICollection<DataDomain> dataDomains)
		{
			List<IDataEntity> list = new List<IDataEntity>();
			if (configurationNode != null)
			{
				Stack<IConfigurationNode> stack = new Stack<IConfigurationNode>();
				stack.Push(configurationNode);
				while (stack.Count > 0)
				{
					// No visited set is kept, so a node reached through two parents is scanned
					// twice; Contains keeps the entity in the result once.
					IConfigurationNode[] array = stack.Pop().GetChildren().ToArray();
					foreach (IConfigurationNode configurationNode2 in array)
					{
						if (configurationNode2.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
						{
							IDataEntity item = configurationNode2 as IDataEntity;
							if (item.DataType != DataType.Undefined && dataTypes.Contains(item.DataType) && dataDomains.Contains(item.DataDomain) && !list.Contains(item))
							{
								list.Add(item);
							}
						}
						else
						{
							stack.Push(configurationNode2);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Works in two passes: the first finds processing blocks whose Id is in channelIds, and
		/// the second collects filtered entities below them. Entities outside any listed block are
		/// never returned.
		/// </summary>
		public static List<IDataEntity> GetDataEntitiesInChannels(IConfigurationNode configurationNode, IList<Guid> channelIds, ICollection<DataType> dataTypes, ICollection<DataDomain> dataDomains)
		{
			List<IDataEntity> list = new List<IDataEntity>();
			if (configurationNode != null)
			{
				Stack<IConfigurationNode> stack = new Stack<IConfigurationNode>();
				stack.Push(configurationNode);
				Stack<IConfigurationNode> stack2 = new Stack<IConfigurationNode>();
				while (stack.Count > 0)
				{
					IConfigurationNode[] array = stack.Pop().GetChildren().ToArray();
					foreach (IConfigurationNode configurationNode2 in array)
					{
						// A listed block is kept for the second pass and not expanded here. An
						// unlisted block is expanded, so listed blocks nested inside it are still
						// found.
						if (configurationNode2.Type.Is(ConfigurationNodeTypeProvider.ProcessingBlock) && channelIds.Contains(configurationNode2.Id))
						{
							stack2.Push(configurationNode2);
						}
						else if (!configurationNode2.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
						{
							// Data entities are neither collected nor expanded in this pass.
							stack.Push(configurationNode2);
						}
					}
				}
				// Below a listed block, nested processing blocks are expanded whatever their Id.
				while (stack2.Count > 0)
				{
					IConfigurationNode[] array = stack2.Pop().GetChildren().ToArray();
					foreach (IConfigurationNode configurationNode3 in array)
					{
						if (configurationNode3.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
						{
							IDataEntity item = configurationNode3 as IDataEntity;
							if (item.DataType != DataType.Undefined && dataTypes.Contains(item.DataType) && dataDomains.Contains(item.DataDomain) && !list.Contains(item))
							{
								list.Add(item);
							}
						}
						else
						{
							stack2.Push(configurationNode3);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// A null train gives an empty list. Entities are not filtered by type or domain, nor
		/// checked for duplicates.
		/// </summary>
		public static List<IDataEntity> GetDataEntitiesInMachine(MachineTrain machineTrain)
		{
			List<IDataEntity> list = new List<IDataEntity>();
			if (machineTrain != null)
			{
				foreach (IPoint value in machineTrain.GetAssociatedPoints(FacilityPointFilter.All).Values)
				{
					list.AddRange(value.GetEntities<IDataEntity>().Values);
				}
			}
			return list;
		}

		/// <summary>
		/// A match is not expanded: if a node and its child both match, only the node is returned.
		/// </summary>
		public static List<IConfigurationNode> GetConfigurationNodes(IConfigurationNode configurationNode, ConfigurationNodeType nodeType)
		{
			List<IConfigurationNode> list = new List<IConfigurationNode>();
			if (configurationNode != null)
			{
				Stack<IConfigurationNode> stack = new Stack<IConfigurationNode>();
				stack.Push(configurationNode);
				while (stack.Count > 0)
				{
					IConfigurationNode[] array = stack.Pop().GetChildren().ToArray();
					foreach (IConfigurationNode configurationNode2 in array)
					{
						if (configurationNode2.Type.Is(nodeType))
						{
							if (!list.Contains(configurationNode2))
							{
								list.Add(configurationNode2);
							}
						}
						else
						{
							stack.Push(configurationNode2);
						}
					}
				}
			}
			return list;
		}

		public static List<IConfigurationNode> GetConfigurationNodes(IConfigurationNode configurationNode, ConfigurationNodeType nodeType, ConfigurationView view)
		{
			List<IConfigurationNode> list = new List<IConfigurationNode>();
			if (configurationNode != null)
			{
				// Deleted nodes are skipped only when searching for data entities; for other types
				// they are returned.
				bool flag = nodeType.Is(ConfigurationNodeTypeProvider.DataEntity);
				Stack<IConfigurationNode> stack = new Stack<IConfigurationNode>();
				stack.Push(configurationNode);
				while (stack.Count > 0)
				{
					IConfigurationNode[] array = stack.Pop().GetChildren(view).ToArray();
					foreach (IConfigurationNode configurationNode2 in array)
					{
						if (configurationNode2.Type.Is(nodeType))
						{
							// A deleted entity still matches the type, so its children are not
							// searched either.
							if ((!flag || (configurationNode2.ActivationState & ActivationState.Deleted) != ActivationState.Deleted) && !list.Contains(configurationNode2))
							{
								list.Add(configurationNode2);
							}
						}
						else
						{
							stack.Push(configurationNode2);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// With equal Revision the given entity is already the active one and is returned as is;
		/// otherwise it is looked up by Id. A null argument gives false and a null result.
		/// </summary>
		public static bool FindDataEntityInActiveConfiguration(LantariaConfiguration activeConfiguration, IDataEntity dataEntity, out IDataEntity activeDataEntity)
		{
			bool result = false;
			if (dataEntity != null && activeConfiguration != null)
			{
				if (dataEntity.Revision == activeConfiguration.Revision)
				{
					activeDataEntity = dataEntity;
					result = true;
				}
				else
				{
					return FindDataEntityInActiveConfiguration(activeConfiguration, dataEntity.Id, out activeDataEntity);
				}
			}
			else
			{
				activeDataEntity = null;
			}
			return result;
		}

		public static bool FindDataEntityInActiveConfiguration(LantariaConfiguration activeConfiguration, Guid dataEntityId, out IDataEntity activeDataEntity)
		{
			// On a missing Id, TryGetValue returns false and sets activeDataEntity to null.
			return activeConfiguration.GetEntities<IDataEntity>().TryGetValue(dataEntityId, out activeDataEntity);
		}

		/// <summary>
		/// Each requested type gets a list up front, so every key is present even when its list
		/// stays empty; a type listed twice makes Dictionary.Add throw. Each upward path stops at
		/// its first matching ancestor.
		/// </summary>
		public static Dictionary<ConfigurationNodeType, List<IConfigurationNode>> GetParentNodes(IDataEntity entity, List<ConfigurationNodeType> parentNodeTypes)
		{
			Dictionary<ConfigurationNodeType, List<IConfigurationNode>> dictionary = new Dictionary<ConfigurationNodeType, List<IConfigurationNode>>();
			foreach (ConfigurationNodeType parentNodeType in parentNodeTypes)
			{
				dictionary.Add(parentNodeType, new List<IConfigurationNode>());
			}
			if (entity != null)
			{
				Stack<IConfigurationNode> stack = new Stack<IConfigurationNode>();
				stack.Push(entity);
				while (stack.Count > 0)
				{
					foreach (IConfigurationNode parent in stack.Pop().GetParents())
					{
						if (parentNodeTypes.Exists(nodeType => parent.Type.Is(nodeType)))
						{
							// An exact type key wins. Otherwise the parent is filed under the
							// first requested type, in list order, that its type Is.
							List<IConfigurationNode> parentList = dictionary.ContainsKey(parent.Type) ? dictionary[parent.Type] : dictionary[parentNodeTypes.Find(nodeType => parent.Type.Is(nodeType))];
							if (!parentList.Contains(parent))
							{
								parentList.Add(parent);
							}
						}
						else
						{
							stack.Push(parent);
						}
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Only the first path from GetObjectHierarchy is used, named from its last element back to
		/// the first, with each name followed by the separator: path [A, B, C] with "/" gives
		/// "C/B/A/". A null entity or view, or no path, gives an empty string.
		/// </summary>
		public static string GetDataEntityHierarchy(IDataEntity entity, ConfigurationView view, string separator)
		{
			string result = string.Empty;
			if (entity != null && view != null)
			{
				List<IConfigurationNode> list = entity.GetObjectHierarchy(view, true, true, true, null).ElementAtOrDefault(0);
				if (list != null)
				{
					StringBuilder stringBuilder = new StringBuilder();
					for (int num = list.Count - 1; num >= 0; num--)
					{
						stringBuilder.Append(list[num].GetName(view));
						stringBuilder.Append(separator);
					}
					result = stringBuilder.ToString();
				}
			}
			return result;
		}
	}
}
