/*
 * Base for an OPC server controller bound to one application GUID. The constructor looks that GUID
 * up in the shared system configuration from OpcServersUtils and exposes the matching server
 * entry's names and ids. Construction fails if the configuration or the entry is missing. A static
 * helper groups the measurement nodes of an OPC tree by their configuration node id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using ch.AlraBex.Lantaria.OpcServer.Utils.Models;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	public abstract class OpcServerControllerBase
	{
		#region Properties

		public Guid ApplicationId { get; }

		public Guid ServerId => ServerSystemConfiguration.ServerId;

		public string ServerName => ServerSystemConfiguration.ServerNameWithDataAccessTypeSuffix;

		public string CompanyName => _globalSystemConfiguration.CompanyName;

		public string ApplicationName => ServerSystemConfiguration.ApplicationNameWithDataAccessTypeSuffix;

		public OpcServerSystemConfiguration ServerSystemConfiguration { get; private set; }

		/// <summary>
		/// Returns a new 10-second span on each read.
		/// </summary>
		protected TimeSpan MonitoringCheckRate => TimeSpan.FromSeconds(10);

		#endregion

		#region Constructors

		protected OpcServerControllerBase(Guid applicationId)
		{
			// An empty GUID could never identify a configured server, so it is rejected before the
			// configuration is loaded.
			if (Equals(applicationId, Guid.Empty))
			{
				throw new ArgumentException("ApplicationId must not be empty");
			}

			ApplicationId = applicationId;
			LoadSystemConfigurations();
		}

		#endregion

		#region Members

		/// <summary>
		/// Walks the tree depth-first and also descends through non-measurement nodes. Tree nodes
		/// that share one configuration node end up in the same list: two measurement nodes with Id
		/// A give one entry A holding both nodes. Existing entries in the caller's dictionary are
		/// appended to.
		/// </summary>
		protected static void FindMeasurementOpcTreeNodes(OpcTreeNode opcTreeNode,
			Dictionary<Guid, List<OpcTreeNode>> measurementOpcTreeNodes)
		{
			if (opcTreeNode.IsMeasurement)
			{
				if (!measurementOpcTreeNodes.TryGetValue(opcTreeNode.ConfigurationNode.Id, out var opcTreeNodes))
				{
					opcTreeNodes = new List<OpcTreeNode>();
					measurementOpcTreeNodes.Add(opcTreeNode.ConfigurationNode.Id, opcTreeNodes);
				}

				opcTreeNodes.Add(opcTreeNode);
			}

			foreach (var child in opcTreeNode.Children)
			{
				FindMeasurementOpcTreeNodes(child, measurementOpcTreeNodes);
			}
		}

		private void LoadSystemConfigurations()
		{
			_globalSystemConfiguration = OpcServersUtils.GetConfiguration();

			if (_globalSystemConfiguration is null)
			{
				_logger.Error("OpcServer.Server systemConfiguration not found");
				throw new FileNotFoundException("OpcServer.Server systemConfiguration not found");
			}

			// The first server whose ApplicationId equals this controller's id wins; later
			// duplicates are ignored.
			ServerSystemConfiguration = _globalSystemConfiguration.Servers.FirstOrDefault(s =>
				s.ApplicationId.Equals(ApplicationId));

			if (ServerSystemConfiguration is null)
			{
				_logger.Error("No server information for application identifier from command line");
				throw new KeyNotFoundException("No server information for application identifier from command line");
			}
		}

		#endregion

		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServerControllerBase));

		private OpcServersSystemConfiguration _globalSystemConfiguration;

		#endregion
	}
}
