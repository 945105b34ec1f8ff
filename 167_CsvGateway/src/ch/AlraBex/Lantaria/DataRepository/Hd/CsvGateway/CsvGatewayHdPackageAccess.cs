/*
 * Registers the CSV gateway's two stored data kinds, scalar and vector, with the HD repository by
 * filling the lookup tables the base package access declares. The constructor builds all three
 * tables from the same two static file definitions, so the data-type listing, the reader lookup
 * and the writer lookup stay in step. A file's content-identifier Guid leads, through its data
 * type, to a reader builder, and a file definition leads to a writer factory. A new data kind
 * needs an entry in each of the three tables.
 */
using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.DataRepository.CsvGateway;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.VectorData;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway
{
	public class CsvGatewayHdPackageAccess : HdPackageAccess
	{
		#region Properties
		/// <summary>
		/// Two-level lookup from a file's content-identifier Guid, then its data type, to the
		/// builder that makes readers and counters; in this package each Guid maps to exactly one
		/// data type.
		/// </summary>
		protected override Dictionary<Guid, Dictionary<ch.AlraBex.Lantaria.Common.Configuration.DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }
		protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }
		#endregion Properties

		#region PackageInformation
		public override PackageIdentifier Package => CsvGatewayPackageGlobalProvider.PackageId;
		#endregion PackageInformation

		#region DataAccess
		public override Dictionary<ch.AlraBex.Lantaria.Common.Configuration.DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

		/// <summary>
		/// Empty list: this package supplies no repository updaters.
		/// </summary>
		public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new List<IHdDataRepositoryUpdater>();
		#endregion DataAccess

		public CsvGatewayHdPackageAccess()
		{
			AvailableDataFilesDefinitionByDataType = new Dictionary<ch.AlraBex.Lantaria.Common.Configuration.DataType, IEnumerable<IHdDataFileDefinition>>()
				{
					{ ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar, new []{ CsvGatewayScalarDataFileDefinition.FileDefinition } },
					{ ch.AlraBex.Lantaria.Common.Configuration.DataType.Vector, new []{ CsvGatewayVectorDataFileDefinition.FileDefinition } },
				};

			FileReaderBuilderByFileContentIdentifier = new()
			{
				{
					CsvGatewayScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new ()
					{
						{ ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar,new CsvGatewayScalarDataFilesReaderBuilder() },
					}
				},
				{
					CsvGatewayVectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
					new ()
					{
						{ ch.AlraBex.Lantaria.Common.Configuration.DataType.Vector,new CsvGatewayVectorDataFilesReaderBuilder() }
					}
				},
			};
			// Each factory lambda hands its seven arguments, in the same order, to the matching
			// writer's constructor, so the parameter order here must follow that constructor.
			FilesWriterByDataType = new()
			{
				{
					CsvGatewayScalarDataFileDefinition.FileDefinition,
					new ((files, _, mappings, group, id, options, g) => new CsvGatewayScalarDataFilesWriter(files, _, mappings, group, id, options, g))
				},
				{
					CsvGatewayVectorDataFileDefinition.FileDefinition,
					new ((files, _, mappings, group, id, options, g) => new CsvGatewayVectorDataFilesWriter(files, _, mappings, group, id, options, g))
				},
			};
		}
	}
}
