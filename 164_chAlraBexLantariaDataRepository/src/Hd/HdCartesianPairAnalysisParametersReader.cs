/*
 * Turns one cartesian-pair row into a CartesianPairAnalysisParameterItem within the shared
 * HdAnalysisParametersFileReader. The base class supplies the already decoded node id, definition
 * id and timestamp, plus CurrentBinaryReader. This class reads the rest of the row, then looks up
 * the units and rectifiers in the variable-size file for the same fileIndex.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
	using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

	internal class HdCartesianPairAnalysisParametersReader : HdAnalysisParametersFileReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("AlraBex.Lantaria.DataRepository.Hd.HdCartesianPairAnalysisParametersFilesAccess");

		/// <summary>
		/// Ties the base reader to the 56-byte cartesian-pair row length.
		/// </summary>
		protected override Int32 RowSize => HdCartesianPairAnalysisParametersFile.ROW_SIZE;

		public HdCartesianPairAnalysisParametersReader(IHdFileMapping fileMapping,
		                                               IFilesArchive          filesArchive,
		                                               IFilesLock             filesLock,
		                                               Guid?                  configurationNodeId,
		                                               Guid?                  definitionId)
		: base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
		{
		}

		protected override Boolean TryParse(Guid configurationNodeId,
		                                    Guid definitionId,
		                                    DateTime timeStamp,
		                                    Int32    fileIndex,
		                                    out IAnalysisParameterItem analysisParameterItem)
		{
			if (!HdCartesianPairAnalysisParametersFile.TryParseRow(CurrentBinaryReader,
			                                                       out Single xValue,
			                                                       out Single yValue,
			                                                       out Int64 positionInVariableSizeDataStream))
			{
				LogRowParseError(_logger, timeStamp, fileIndex);
				analysisParameterItem = null;
				return false; 
			}

			// Advances the base class's position by the 16 bytes just read: the 8-byte offset plus
			// x and y. This must follow a successful parse and must change if the row layout
			// changes.
			PositionInFile += HdCartesianPairAnalysisParametersFile.PARSE_ROW_NUMBER_OF_BYTES_READ;
			
			// A negative offset or a missing variable-size reader means no units are available.
			// Then no item is produced and false is returned, even though the row itself parsed.
			if (positionInVariableSizeDataStream > -1)
			{
				var variableSizeDataBinaryReader = GetVariableSizeDataBinaryReader(fileIndex);

				if (variableSizeDataBinaryReader != null)
				{
					if (!HdCartesianPairAnalysisParametersFile.TryParseVariableSizeDataRow(variableSizeDataBinaryReader,
					                                                                       positionInVariableSizeDataStream,
					                                                                       out Unit    xUnit,
					                                                                       out Rectifier xRectifier,
					                                                                       out Unit    yUnit,
					                                                                       out Rectifier yRectifier))
					{
						analysisParameterItem = null;
						return false;
					}

					// A null unit yields a null XValue or YValue, so the number is dropped rather
					// than kept without a unit.
					analysisParameterItem = new CartesianPairAnalysisParameterItem(configurationNodeId, definitionId, timeStamp)
					{
						XValue     = xUnit == null ? null : new PhysicalValue(xValue, xUnit, true),
						XRectifier = xRectifier,
						YValue     = yUnit == null ? null : new PhysicalValue(yValue, yUnit, true),
						YRectifier = yRectifier,
					};

					return true;
				}
			}

			analysisParameterItem = null;
			return false;
		}
	}
}
