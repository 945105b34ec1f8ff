/*
 * Registers the scalar basic-math format with the Hd repository for this package. The constructor
 * fills three lookup tables, each with only the scalar entry: the available definitions by data
 * type, the reader builder by content identifier and data type, and a writer factory by file
 * definition that builds a scalar files writer. Updaters hold a single step that moves scalar data
 * files from version 1.0 to 2.0, which matches the file version declared by the row reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.BasicMath;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd.BasicMath;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
#pragma warning disable 1591
	internal class BasicMathHdPackageAccess : HdPackageAccess
	{
		protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }

		protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

		public override PackageIdentifier Package
		{
			get
			{
				return GlobalProvider.PackageId;
			}
		}

		public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

		public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new List<IHdDataRepositoryUpdater>()
		{
			new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
				new Version(1, 0),
				new Version(2, 0),
				BasicMathScalarDataFileDefinition.FileDefinition.FileContentIdentifier
			),
		};

		public BasicMathHdPackageAccess()
		{
			this.AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>()
			{
				{
					DataType.Scalar,
					new IHdDataFileDefinition[]
					{
						BasicMathScalarDataFileDefinition.FileDefinition
					}
				},
			};

			// Keyed first by the Guid inside the content identifier and then by data type, so a
			// lookup with any other identifier or type finds no entry.
			this.FileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>
			{
				{
					BasicMathScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
					{
						{
							DataType.Scalar, new BasicMathScalarDataFilesReaderBuilder()
						}
					}
				},
			};

			this.FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>
			{
				{
					BasicMathScalarDataFileDefinition.FileDefinition,
					new HdDataFilesWriterBuilder(
						(a, l, m, c, id, o, ng) => new BasicMathScalarDataFilesWriter(a, l, m, c, id, o, ng)
					)
				}
			};
		}
	}
#pragma warning restore 1591
}
