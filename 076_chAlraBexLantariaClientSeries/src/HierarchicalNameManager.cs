/*
 * Keeps a lock-guarded list of named configuration entries and builds display names for them from
 * their ancestor chains in the current configuration view. Whenever the entries, the view or the
 * display mode change, UpdateCommonAndSpecificPath recomputes, depending on the constructor flags,
 * a per-entry differentiation map and the last ancestor shared by all entries. It then raises
 * PathsChanged. Name queries format a node by walking parents up to that shared ancestor or to the
 * root, dropping hidden node types and appending optional suffixes. IsChannelOnlyMode decides
 * whether the walk may stop early at a point or processing block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public partial class HierarchicalNameManager
	{
		/// <summary>
		/// Raised after every recomputation of the common ancestor, even when nothing changed; the
		/// flag is true when the common node differs from the previous one, and always true when
		/// the previous one was null.
		/// </summary>
		public event EventHandler<bool> PathsChanged;


		/// <summary>
		/// Raised inside AddHierarchicalObject while the write lock is held, after the duplicate
		/// check and before the entry is appended.
		/// </summary>
		public event EventHandler<EventArgs<HierarchicalNamedNode>> AddingHierarchicalNamedNode;

		/// <summary>
		/// Templates for a joined path followed by one or two suffixes, e.g. "A/B @ x" or "A/B @ x
		/// y".
		/// </summary>
		private const string NAME_FORMAT_WITH_SUFFIX_1 = "{0} @ {1}";
		private const string NAME_FORMAT_WITH_SUFFIX_2 = "{0} @ {1} {2}";

		/// <summary>
		/// Setting an equal view is a no-op; any other value triggers a recomputation because
		/// parents are resolved per view.
		/// </summary>
		public ConfigurationView ConfigurationView
		{
			get
			{
				return ( this._configurationView );
			}
			set
			{
				if ( object.Equals( value, this._configurationView ) )
				{
					return;
				}
				this._configurationView = value;
				this.UpdateCommonAndSpecificPath();
			}
		}

		/// <summary>
		/// Returns a snapshot array taken under the read lock, so callers can enumerate it while
		/// entries are added or removed.
		/// </summary>
		public IEnumerable<HierarchicalNamedNode> ConfigurationNodeList
		{
			get
			{
				this._configurationNodesLock.EnterReadLock();
				try
				{
					return ( this._configurationNodes.ToArray() );
				}
				finally
				{
					this._configurationNodesLock.ExitReadLock();
				}
			}
		}


		/// <summary>
		/// Walks up from the last common node and collects visible nodes until the next visible
		/// parent is the root, then joins them root-first; the root itself is never included. It is
		/// empty when no common node exists.
		/// </summary>
		public string CommonPath
		{
			get
			{
				if ( this._lastCommonConfigurationNode == null )
				{
					return ( string.Empty );
				}
				List<IConfigurationNode> names = new List<IConfigurationNode>();
				IConfigurationNode configurationNode = this._lastCommonConfigurationNode;
				do
				{
					if ( !this.MustConfigurationNodeBeExcluded( configurationNode ) )
					{
						names.Add( configurationNode );
					}
					IConfigurationNode parent = this.GetApplicableParent( configurationNode );
					if ( parent != null )
					{
						Guid guid = parent.Id;
						IConfigurationRootNode cfgRoot = configurationNode.Root;
						// A missing root yields a null Guid?, which never equals a real parent id,
						// so the walk continues.
						if ( guid.Equals( ( cfgRoot != null ? (Guid?)cfgRoot.Id : null ) ) )
						{
							break;
						}
					}
					configurationNode = parent;
				}
				while ( configurationNode != null );
				names.Reverse();
				if ( names.Count == 0 )
				{
					return ( string.Empty );
				}
				return ( string.Join( this.Separator, names.Select( ( IConfigurationNode n ) => n.Name ) ) );
			}
		}


		public string Separator { get; }

		/// <summary>
		/// The new value is always stored, but a recomputation runs only when the value differs or
		/// the previous one was null.
		/// </summary>
		public ChannelIdentificationDisplayModeDefinition ChannelIdentificationDisplayModeDefinition
		{
			get
			{
				return ( this._channelIdentificationDisplayModeDefinition );
			}
			set
			{
				ChannelIdentificationDisplayModeDefinition oldChannelIdentificationDisplayModeDefinition = this._channelIdentificationDisplayModeDefinition;
				bool changed = oldChannelIdentificationDisplayModeDefinition == null || !oldChannelIdentificationDisplayModeDefinition.Equals( value );
				this._channelIdentificationDisplayModeDefinition = value;
				if ( changed )
				{
					this.UpdateCommonAndSpecificPath();
				}
			}
		}

		/// <summary>
		/// The separator must be non-null and non-empty because paths are later split on it; a null
		/// hidden-types list means nothing is hidden. No recomputation runs here; the entry list
		/// starts empty.
		/// </summary>
		public HierarchicalNameManager( ConfigurationView configurationView, string separator, IEnumerable<ConfigurationNodeType> hiddenConfigurationNodeTypes = null, bool updateDifferentiationPath = false, bool updateCommonAndSpecificPath = true )
		{
			if ( separator == null )
			{
				throw new ArgumentNullException( "separator" );
			}
			if ( separator.Equals( string.Empty ) )
			{
				throw new ArgumentException( Resources.EXC_VALUE_CANNOT_BE_EMPTY );
			}

			this._configurationView = configurationView ?? throw new ArgumentNullException( "configurationView" );
			this._hiddenConfigurationNodeTypes = hiddenConfigurationNodeTypes;
			this.Separator = separator;
			this._updateDifferentiationPath = updateDifferentiationPath;
			this._updateCommonAndSpecificPath = updateCommonAndSpecificPath;
		}

		/// <summary>
		/// Adds entries one by one; duplicates and null entries raise ArgumentException subclasses,
		/// which are logged and skipped so the rest still get added, then one recomputation runs
		/// for the whole batch.
		/// </summary>
		public void AddHierarchicalObjects( IEnumerable<HierarchicalNamedNode> hierarchicalNamedNodes )
		{
			if ( hierarchicalNamedNodes == null )
			{
				throw new ArgumentNullException( "hierarchicalNamedNodes" );
			}
			foreach ( HierarchicalNamedNode hierarchicalNamedNode in hierarchicalNamedNodes )
			{
				try
				{
					this.AddHierarchicalObject( hierarchicalNamedNode );
				}
				catch ( ArgumentException e )
				{
					HierarchicalNameManager._logger.Error( e );
				}
			}
			this.UpdateCommonAndSpecificPath();
		}
		/// <summary>
		/// Same as the overload above, but takes each series' named node.
		/// </summary>
		public void AddHierarchicalObjects( IEnumerable<ISeries> series )
		{
			if ( series == null )
			{
				throw new ArgumentNullException( "series" );
			}
			foreach ( ISeries singleSeries in series )
			{
				try
				{
					this.AddHierarchicalObject( singleSeries.HierarchicalNamedNode );
				}
				catch ( ArgumentException e )
				{
					HierarchicalNameManager._logger.Error( e );
				}
			}
			this.UpdateCommonAndSpecificPath();
		}

		/// <summary>
		/// Entries not currently registered are logged and skipped; one recomputation follows the
		/// whole batch.
		/// </summary>
		public void RemoveHierarchicalObjects( IEnumerable<ISeries> series )
		{
			if ( series == null )
			{
				throw new ArgumentNullException( "series" );
			}
			foreach ( ISeries singleSeries in series )
			{
				try
				{
					this.RemoveHierarchicalObject( singleSeries.HierarchicalNamedNode );
				}
				catch ( ArgumentException e )
				{
					HierarchicalNameManager._logger.Error( e );
				}
			}
			this.UpdateCommonAndSpecificPath();
		}

		public void RemoveAllHierarchicalObjects()
		{
			this._configurationNodesLock.EnterWriteLock();
			try
			{
				this._configurationNodes.Clear();
			}
			finally
			{
				this._configurationNodesLock.ExitWriteLock();
			}
			// Recomputation runs after the write lock is released; it takes the read lock itself.
			this.UpdateCommonAndSpecificPath();
		}

		/// <summary>
		/// Also reports the id of the node the name starts from, which differs from the entry's own
		/// node when PointOrProcessingBlock climbs to an ancestor.
		/// </summary>
		public string GetNameSpecificPart( HierarchicalNamedNode hierarchicalNamedNode, NamingOptions namingOptions, out Guid nodeId )
		{
			return ( this.GetNameSpecificPart( hierarchicalNamedNode.NodeToUseForNaming, hierarchicalNamedNode.Suffix1, hierarchicalNamedNode.Suffix2, namingOptions, out nodeId ) );
		}
		public string GetNameSpecificPart( HierarchicalNamedNode hierarchicalNamedNode, NamingOptions namingOptions )
		{
			return ( this.GetNameSpecificPart( hierarchicalNamedNode.NodeToUseForNaming, hierarchicalNamedNode.Suffix1, hierarchicalNamedNode.Suffix2, namingOptions, out _ ) );
		}

		/// <summary>
		/// Uses the differentiation map, which is only filled when the manager was built with
		/// updateDifferentiationPath. Unmapped entries get their full path without suffixes.
		/// </summary>
		public string GetDifferentiationPart( HierarchicalNamedNode hierarchicalNamedNode, NamingOptions namingOptions )
		{
			if ( this._differentiationPart.TryGetValue( hierarchicalNamedNode.NodeToUseForNaming, out IConfigurationNode value ) )
			{
				// If the starting node is or passes the common ancestor, only the starting node's
				// name is returned; otherwise the name runs from it up to the mapped
				// differentiating ancestor.
				IConfigurationNode namingStartingNode = this.SelectStartingNode( hierarchicalNamedNode.NodeToUseForNaming, namingOptions, out bool commonPathReached );
				if ( !commonPathReached )
				{
					return ( this.FormatName( namingStartingNode, value ) );
				}
				return ( this.FormatName( namingStartingNode, namingStartingNode ) );
			}
			return this.FormatName( hierarchicalNamedNode.NodeToUseForNaming );
		}





		/// <summary>
		/// With several entries, each name-specific part is split into segments and the leading
		/// segments shared by all are rejoined. For example, with separator "/", "A/B/C" and
		/// "A/B/D" give "A/B".
		/// </summary>
		public string GetCommonPathPart( IEnumerable<HierarchicalNamedNode> hierarchicalNamedNodes )
		{
			if ( !hierarchicalNamedNodes.Any() )
			{
				return ( string.Empty );
			}
			// A single entry returns its full path with its suffixes instead of a shared prefix.
			if ( hierarchicalNamedNodes.Count() == 1 )
			{
				HierarchicalNamedNode singleNode = hierarchicalNamedNodes.Single();
				return ( FormatName( singleNode.NodeToUseForNaming, null, singleNode.Suffix1, singleNode.Suffix2 ) );
			}
			string[][] parts = hierarchicalNamedNodes.Select( o => this.GetNameSpecificPart( o, NamingOptions.All ).Split( new string[] { this.Separator }, StringSplitOptions.RemoveEmptyEntries ) ).ToArray();
			int minimalNumberOfParts = parts.Min( p => p.Length );
			if ( minimalNumberOfParts == 0 )
			{
				return ( string.Empty );
			}
			StringBuilder commonNameBuilder = new StringBuilder();
			// The loop ends at the first index where any entry's segment differs from the first
			// entry's. Suffix text belongs to the last segment, so entries differing only in
			// suffix still share all earlier segments.
			for ( int i = 0; i < minimalNumberOfParts && parts.Select( p => p[i] ).All( p => p == parts[0][i] ); i++ )
			{
				if ( commonNameBuilder.Length > 0 )
				{
					commonNameBuilder.Append( this.Separator );
				}
				commonNameBuilder.Append( parts[0][i] );
			}
			return ( commonNameBuilder.ToString() );
		}

		/// <summary>
		/// No end node is passed, so the walk goes up to just below the root.
		/// </summary>
		public string GetNameWithFullPath( IConfigurationNode configurationNode, string suffix1, string suffix2 )
		{
			return ( FormatName( configurationNode, null, suffix1, suffix2 ) );
		}
		public string GetNameWithFullPath( HierarchicalNamedNode hierarchicalNamedNode )
		{
			return ( GetNameWithFullPath( hierarchicalNamedNode.NodeToUseForNaming, hierarchicalNamedNode.Suffix1, hierarchicalNamedNode.Suffix2 ) );
		}

		public void Update()
		{
			this.UpdateCommonAndSpecificPath();
		}


		/// <summary>
		/// In Auto mode it groups entries by their point or processing block name and returns false
		/// as soon as one name maps to two different node ids. Entries that are not data entities
		/// are ignored. FullPath is always false, OnlyProcessingBlock always true, and any other
		/// mode throws.
		/// </summary>
		public bool IsChannelOnlyMode()
		{
			if ( this.ChannelIdentificationDisplayModeDefinition.Equals( ChannelIdentificationDisplayModeDefinition.Auto ) )
			{
				List<HierarchicalNamedNode> configurationNodeList;
				lock ( this._configurationNodes )
				{
					// The snapshot is taken under a monitor lock on the list rather than through
					// _configurationNodesLock.
					configurationNodeList = new List<HierarchicalNamedNode>( this._configurationNodes );
				}
				Dictionary<string, List<IConfigurationNode>> configurationNodesPerProcessingBlock = new Dictionary<string, List<IConfigurationNode>>();
				configurationNodeList.ForEach( p =>
				{
					string processingBlockName = this.GetNameOfPointOrProcessingBlockForNode( p.NodeToUseForNaming );
					if ( processingBlockName != null )
					{
						if ( !configurationNodesPerProcessingBlock.TryGetValue( processingBlockName, out List<IConfigurationNode> configurationNodes ) )
						{
							configurationNodes = new List<IConfigurationNode>();
							configurationNodesPerProcessingBlock.Add( processingBlockName, configurationNodes );
						}

						configurationNodes.Add( p.NodeToUseForNaming );
					}
				} );

				// if we have duplicates of points or processing blocks, we can't use the channel only mode
				foreach ( List<IConfigurationNode> configurationNodes in configurationNodesPerProcessingBlock.Values )
				{
					if ( configurationNodes.Count > 1 )
					{
						Guid id = configurationNodes[0].Id;
						for ( int i = 1; i < configurationNodes.Count; i++ )
						{
							if ( id != configurationNodes[i].Id )
							{
								return false;
							}
						}
					}
				}
				return ( true );
			}
			if ( this.ChannelIdentificationDisplayModeDefinition.Equals( ChannelIdentificationDisplayModeDefinition.FullPath ) )
			{
				return false;
			}
			else if ( this.ChannelIdentificationDisplayModeDefinition.Equals( ChannelIdentificationDisplayModeDefinition.OnlyProcessingBlock ) )
			{
				return true;
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// Resolves the parent in the current view; unless hidden nodes are requested, it keeps
		/// climbing past nodes that must be excluded, so the result is the nearest visible ancestor
		/// or null.
		/// </summary>
		private IConfigurationNode GetApplicableParent( IConfigurationNode configurationNode, bool includeHiddenConfigurationNodes = false )
		{
			IConfigurationNode parent = configurationNode.GetParent( this.ConfigurationView );
			if ( this._hiddenConfigurationNodeTypes == null || includeHiddenConfigurationNodes )
			{
				return ( parent );
			}
			while ( ( parent != null ) && this.MustConfigurationNodeBeExcluded( parent ) )
			{
				parent = parent.GetParent( this.ConfigurationView );
			}
			return parent;
		}

		private IConfigurationNode GetApplicableParentIncludingConfigurationNodesToHide( IConfigurationNode configurationNode )
		{
			return ( GetApplicableParent( configurationNode, true ) );
		}

		/// <summary>
		/// The naming walk stops just below the common ancestor. If the starting node already is or
		/// passed that ancestor, start and end are the same node and only that node's name is
		/// produced.
		/// </summary>
		private string GetNameSpecificPart( IConfigurationNode configurationNode, string suffix1, string suffix2, NamingOptions namingOptions, out Guid nodeId )
		{
			IConfigurationNode namingStartingNode = this.SelectStartingNode( configurationNode, namingOptions, out bool commonPathReached );
			// PointOrProcessingBlock can climb off the top and return null; the input node is then
			// used for both the id and the name.
			nodeId = namingStartingNode != null ? namingStartingNode.Id : configurationNode.Id;

			if ( !commonPathReached )
			{
				return ( this.FormatName( namingStartingNode ?? configurationNode, this._lastCommonConfigurationNode, suffix1, suffix2 ) );
			}
			return ( this.FormatName( namingStartingNode ?? configurationNode , namingStartingNode ?? configurationNode, suffix1, suffix2 ) );
		}

		/// <summary>
		/// Collects nodes from startNode upward until endNode, which is not itself included unless
		/// it equals startNode. A null endNode matches no Guid, so the walk runs to just below the
		/// root. Names are then filtered, reversed to root-first order and joined; suffix2 is only
		/// used when suffix1 is present.
		/// </summary>
		private string FormatName( IConfigurationNode startNode, IConfigurationNode endNode = null, string suffix1 = null, string suffix2 = null )
		{
			if ( startNode == null )
			{
				return ( string.Empty );
			}
			List<IConfigurationNode> names = new List<IConfigurationNode>();
			IConfigurationNode node = startNode;
			if ( node.Id.Equals( endNode?.Id ) )
			{
				names.Add( startNode );
			}
			else
			{
				do
				{
					names.Add( startNode );
					// In channel-only mode the name stops at a point in the Machinery view or a
					// processing block in the Hardware view. IsChannelOnlyMode is re-evaluated on
					// every step.
					if ( this.IsChannelOnlyMode() && ( ( startNode is IPoint && this._configurationView.Equals( ConfigurationView.Machinery ) )
						|| ( startNode is ProcessingBlock && this._configurationView.Equals( ConfigurationView.Hardware ) ) ) )
					{
						break;
					}
					// Hidden parents are kept here so the walk can reach endNode even when endNode
					// is hidden; hidden names are removed afterwards by GetNodesToDisplay.
					IConfigurationNode parent = this.GetApplicableParentIncludingConfigurationNodesToHide( startNode );
					if ( parent != null )
					{
						Guid guid = parent.Id;
						IConfigurationRootNode cfgRoot = startNode.Root;
						// The root never becomes part of a name.
						if ( guid.Equals( ( cfgRoot != null ? (Guid?)cfgRoot.Id : null ) ) )
						{
							break;
						}
					}
					
					startNode = parent;
					if ( startNode == null )
					{
						break;
					}
					node = startNode;
				}
				while ( !node.Id.Equals( endNode?.Id ) );
			}
			names = new List<IConfigurationNode>( GetNodesToDisplay( names ) );
			names.Reverse();
			if ( names.Count == 0 )
			{
				return ( string.Empty );
			}
			if ( string.IsNullOrEmpty( suffix1 ) )
			{
				return ( string.Join( this.Separator, names.Select( ( IConfigurationNode n ) => n.Name ) ) );
			}
			if ( string.IsNullOrEmpty( suffix2 ) )
			{
				return ( string.Format( NAME_FORMAT_WITH_SUFFIX_1, string.Join( this.Separator, names.Select( ( IConfigurationNode n ) => n.Name ) ), suffix1 ) );
			}
			return ( string.Format( NAME_FORMAT_WITH_SUFFIX_2, string.Join( this.Separator, names.Select( ( IConfigurationNode n ) => n.Name ) ), suffix1, suffix2 ) );
		}

		/// <summary>
		/// Returns a new list, so the caller's reversal does not touch the input.
		/// </summary>
		private IList<IConfigurationNode> GetNodesToDisplay( IEnumerable<IConfigurationNode> configurationNodes )
		{
			return ( configurationNodes.Where( node => !( this.MustConfigurationNodeBeExcluded( node ) ) ).ToList() );
		}

		/// <summary>
		/// The flag is set if the input node or any ancestor visited while climbing is the last
		/// common node. PointOrProcessingBlock climbs through visible parents until a node reports
		/// IsHierarchicalEndPoint, possibly ending at null; All keeps the input node. Other options
		/// throw.
		/// </summary>
		private IConfigurationNode SelectStartingNode( IConfigurationNode configurationNode, NamingOptions namingOptions, out bool commonPathReached )
		{

			commonPathReached = false;
			IConfigurationNode namingStartingNode = configurationNode;
			Guid guid = namingStartingNode.Id;
			if ( guid.Equals( this._lastCommonConfigurationNode?.Id ) )
			{
				commonPathReached = true;
			}
			switch ( namingOptions )
			{
				case NamingOptions.PointOrProcessingBlock:
					while ( namingStartingNode != null && !namingStartingNode.IsHierarchicalEndPoint )
					{
						namingStartingNode = this.GetApplicableParent( namingStartingNode );
						if ( namingStartingNode != null )
						{
							guid = namingStartingNode.Id;
							if ( guid.Equals( this._lastCommonConfigurationNode?.Id ) )
							{
								commonPathReached = true;
							}
						}
					}
					break;
				case NamingOptions.All:
					break;
				default:
					throw new NotSupportedException();
			}

			return ( namingStartingNode );
		}

		/// <summary>
		/// The differentiation map is rebuilt before the common node; each step runs only if its
		/// constructor flag is set.
		/// </summary>
		private void UpdateCommonAndSpecificPath()
		{
			if ( this._updateDifferentiationPath )
			{
				this.UpdateDifferentiationPath();
			}
			if ( this._updateCommonAndSpecificPath )
			{
				this.UpdateCommonPath();
			}
		}

		/// <summary>
		/// The read lock is held for the whole computation and for the PathsChanged handlers it
		/// raises. A handler on this thread that adds or removes entries would request the write
		/// lock while holding the read lock, which ReaderWriterLockSlim rejects with
		/// LockRecursionException.
		/// </summary>
		private void UpdateCommonPath()
		{
			this._configurationNodesLock.EnterReadLock();
			try
			{
				this.UpdateLastCommonConfigurationNode();
			}
			finally
			{
				this._configurationNodesLock.ExitReadLock();
			}
		}

		/// <summary>
		/// Returns the chain from the topmost ancestor down to the node, hidden nodes and the root
		/// included, in root-first order.
		/// </summary>
		private List<IConfigurationNode> GetHierarchicalNodes( IConfigurationNode configurationNode )
		{
			List<IConfigurationNode> items = new List<IConfigurationNode>();
			for ( IConfigurationNode configurationNode2 = configurationNode; configurationNode2 != null; configurationNode2 = this.GetApplicableParentIncludingConfigurationNodesToHide( configurationNode2 ) )
			{
				items.Add( configurationNode2 );
			}
			items.Reverse();
			return ( items );
		}


		/// <summary>
		/// Finds the deepest level where all chains share the same node name and takes that node
		/// from the first chain. For example, R/A/B/X and R/A/C/Y share R and A, so A becomes the
		/// common node.
		/// </summary>
		private void UpdateLastCommonConfigurationNode()
		{
			IConfigurationNode oldLastCommonNode = this._lastCommonConfigurationNode;
			HierarchicalNamedNode[] configurationNodeList = this.ConfigurationNodeList.ToArray();
			switch ( configurationNodeList.Length )
			{
				case 0:
					this._lastCommonConfigurationNode = null;
					break;
				case 1:
					// A single entry's common node is its nearest visible parent, so its specific
					// name is just the node itself.
					this._lastCommonConfigurationNode = this.GetApplicableParent( configurationNodeList[0].NodeToUseForNaming );
					break;
				default:
					List<IConfigurationNode>[] nodes = new List<IConfigurationNode>[configurationNodeList.Length];
					for ( int n = 0; n < configurationNodeList.Length; n++ )
					{
						IConfigurationNode configurationNode = configurationNodeList[n].NodeToUseForNaming;
						nodes[n] = this.GetHierarchicalNodes( configurationNode );
					}
					// Comparison is by name at each depth, so different nodes with equal names at
					// the same depth count as shared.
					int min = nodes.Min( p => p.Count );
					int commonPartLength = 0;
					if ( min == 0 )
					{
						this._lastCommonConfigurationNode = null;
					}
					else
					{
						for ( int i = 0; i < min; i++ )
						{
							string name = nodes[0][i].Name;
							bool allEqual = true;
							for ( int j = 0; j < configurationNodeList.Length; j++ )
							{
								if ( name != nodes[j][i].Name )
								{
									allEqual = false;
									break;
								}
							}
							if ( !allEqual )
							{
								break;
							}
							commonPartLength++;
						}
						this._lastCommonConfigurationNode = commonPartLength > 0 ? nodes[0][commonPartLength - 1] : null;
					}
					break;
			}
			// last common is the root, so treat as no common
			if ( this._lastCommonConfigurationNode != null && this._lastCommonConfigurationNode.Id.Equals( this._lastCommonConfigurationNode.Root?.Id ) )
			{
				this._lastCommonConfigurationNode = null;
			}

			// A previous value of null always counts as a change, even if the new value is also
			// null.
			bool commonPathChanged = oldLastCommonNode == null || oldLastCommonNode.Id.Equals( ( this._lastCommonConfigurationNode?.Id ) ) != true;
			this.NotifyCommonPathChanged( commonPathChanged );
		}

		/// <summary>
		/// For each entry it walks its chain from the node upward, growing a tail until, at that
		/// distance from the leaf, every other chain is shorter or holds a different node id. The
		/// top of that tail is stored. Entries with different leaf nodes stop at the first step and
		/// map to themselves; two entries naming the same node never differ, so the tail reaches
		/// the chain's top.
		/// </summary>
		private void UpdateDifferentiationPath()
		{
			HierarchicalNamedNode[] configurationNodeList = this.ConfigurationNodeList.ToArray();
			// The map is rebuilt from scratch, so removed entries disappear from it.
			this._differentiationPart.Clear();
			int num = configurationNodeList.Length;
			if ( num != 0 )
			{
				if ( num == 1 )
				{
					IConfigurationNode node = configurationNodeList[0].NodeToUseForNaming;
					// A lone entry is its own differentiation point.
					this._differentiationPart.Add( node, node );
					return;
				}
				List<IConfigurationNode>[] nodes = new List<IConfigurationNode>[configurationNodeList.Length];
				for ( int i = 0; i < configurationNodeList.Length; i++ )
				{
					IConfigurationNode configurationNode = configurationNodeList[i].NodeToUseForNaming;
					nodes[i] = this.GetHierarchicalNodes( configurationNode );
				}
				for ( int i = 0; i < configurationNodeList.Length; i++ )
				{
					List<IConfigurationNode> parts = nodes[i];
					List<IConfigurationNode> differentiationPath = new List<IConfigurationNode>();
					for ( int j = parts.Count - 1; j >= 0; j-- )
					{
						differentiationPath.Insert( 0, parts[j] );
						// Other chains are aligned by distance from their leaf, not from the root,
						// so chains of different length are compared level by level from the
						// bottom.
						if ( nodes.Where( p => ( p != parts ) ).All( p => ( p.Count - parts.Count + j >= 0 && p[p.Count - parts.Count + j].Id.Equals( parts[j].Id ) != true ) ) )
						{
							break;
						}
					}
					// The indexer is used instead of Add because two entries can share the same
					// naming node.
					this._differentiationPart[configurationNodeList[i].NodeToUseForNaming] = differentiationPath.First();
				}
			}
		}

		/// <summary>
		/// Duplicates are detected with the list's Contains, i.e. by the entries' equality.
		/// Recursion support in the lock lets AddingHierarchicalNamedNode handlers read
		/// ConfigurationNodeList on this thread.
		/// </summary>
		private void AddHierarchicalObject( HierarchicalNamedNode hierarchicalNamedNode )
		{
			if ( hierarchicalNamedNode == null )
			{
				throw new ArgumentNullException( "hierarchicalNamedNode" );
			}
			this._configurationNodesLock.EnterWriteLock();
			try
			{
				if ( this._configurationNodes.Contains( hierarchicalNamedNode ) )
				{
					throw new ArgumentException( Resources.EXC_HIERARCHICAL_NODE_ALREADY_ADDED );
				}

				// The delegate is copied once so the null check and the call use the same
				// subscriber list.
				EventHandler<EventArgs<HierarchicalNamedNode>> substituteHierarchicalNamedNode = this.AddingHierarchicalNamedNode;
				if ( substituteHierarchicalNamedNode != null )
				{
					substituteHierarchicalNamedNode( this, new EventArgs<HierarchicalNamedNode>( hierarchicalNamedNode ) );
				}
				this._configurationNodes.Add( hierarchicalNamedNode );
			}
			finally
			{
				this._configurationNodesLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Throws ArgumentException when the entry is not registered; only the first equal entry is
		/// removed.
		/// </summary>
		private void RemoveHierarchicalObject( HierarchicalNamedNode hierarchicalNamedNode )
		{
			if ( hierarchicalNamedNode == null )
			{
				throw new ArgumentNullException( "hierarchicalNamedNode" );
			}
			this._configurationNodesLock.EnterWriteLock();
			try
			{
				if ( !this._configurationNodes.Contains( hierarchicalNamedNode ) )
				{
					throw new ArgumentException( Resources.EXC_HIERARCHICAL_NODE_DOESNT_EXIST );
				}
				this._configurationNodes.Remove( hierarchicalNamedNode );
			}
			finally
			{
				this._configurationNodesLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Returns the point name only in the Machinery view when the data entity has a point;
		/// otherwise it returns the processing block name. Returns null for nodes that are not data
		/// entities.
		/// </summary>
		private string GetNameOfPointOrProcessingBlockForNode( IConfigurationNode hierarchicalNamedNode )
		{
			if ( hierarchicalNamedNode is IDataEntity dataEntity )
			{
				if ( !( ConfigurationView.Equals( ConfigurationView.Machinery ) ) || dataEntity.Point == null )
				{
					return ( dataEntity.ProcessingBlock.Name );
				}
				else
				{
					return ( dataEntity.Point.Name );
				}
			}
			return ( null );
		}


		/// <summary>
		/// In the Machinery view points are always shown; any other node is hidden when its Type.Is
		/// matches one of the hidden types.
		/// </summary>
		private bool MustConfigurationNodeBeExcluded( IConfigurationNode configurationNode )
		{
			if ( this._configurationView.Equals( ConfigurationView.Machinery ) && configurationNode is IPoint )
			{
				return ( false );
			}

			return ( this._hiddenConfigurationNodeTypes != null && this._hiddenConfigurationNodeTypes.Any( nt => ( configurationNode.Type.Is( nt ) ) ) );
		}

		private void NotifyCommonPathChanged( bool commonPathChanged )
		{
			EventHandler<bool> substitutePointsDeleted = this.PathsChanged;
			if ( substitutePointsDeleted != null )
			{
				substitutePointsDeleted( this, commonPathChanged );
			}
		}



		private static readonly Logger _logger = LoggerProvider.GetLogger( "MeasurementList" );
		/// <summary>
		/// Registered entries in insertion order; guarded by _configurationNodesLock, except in
		/// IsChannelOnlyMode.
		/// </summary>
		private readonly List<HierarchicalNamedNode> _configurationNodes = new List<HierarchicalNamedNode>();
		private readonly IEnumerable<ConfigurationNodeType> _hiddenConfigurationNodeTypes;

		private ConfigurationView _configurationView;

		private readonly bool _updateDifferentiationPath;

		private readonly bool _updateCommonAndSpecificPath;

		/// <summary>
		/// Maps each entry's naming node to the topmost node of its distinguishing tail; filled
		/// only when _updateDifferentiationPath is set.
		/// </summary>
		private readonly Dictionary<IConfigurationNode, IConfigurationNode> _differentiationPart = new Dictionary<IConfigurationNode, IConfigurationNode>();

		/// <summary>
		/// Recursion is required because ConfigurationNodeList takes the read lock again inside
		/// UpdateCommonPath, and event handlers may reenter.
		/// </summary>
		private readonly ReaderWriterLockSlim _configurationNodesLock = new ReaderWriterLockSlim( LockRecursionPolicy.SupportsRecursion );

		private ChannelIdentificationDisplayModeDefinition _channelIdentificationDisplayModeDefinition = ChannelIdentificationDisplayModeDefinition.Auto;

		/// <summary>
		/// Null when there are no entries, no shared level, or when the shared level is the root.
		/// </summary>
		private IConfigurationNode _lastCommonConfigurationNode;




	}
}
