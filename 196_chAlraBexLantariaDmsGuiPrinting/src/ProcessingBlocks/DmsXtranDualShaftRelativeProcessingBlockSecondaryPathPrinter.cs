/*
 * Prints the secondary path section of a dual-shaft relative block as a four-column table: a title
 * row, then two rows for each active entity in four lists in turn, namely orbit data, filtered
 * orbit data, shaft centerline data and full spectrum data. One row counter runs through all four
 * lists, so each list's rows follow directly after the previous list's, and a list with no active
 * entries adds nothing. The first row of each entity pairs its name with its enabled or disabled
 * state, and the second names its X and Y sources. Two static helpers turn a node into its state
 * text and into its name, allowing for a missing source.
 */
using System;
using System.Linq;
using DevExpress.XtraPrinting;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.ProcessingBlocks
{
	public class DmsXtranDualShaftRelativeProcessingBlockSecondaryPathPrinter : ConfigurationNodePrinter
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranDualShaftRelativeProcessingBlockSecondaryPathPrinter));

		private readonly DmsXtranDualShaftRelativeProcessingBlock _processingBlock;

		public DmsXtranDualShaftRelativeProcessingBlockSecondaryPathPrinter( DmsXtranDualShaftRelativeProcessingBlock processingBlock )
		{
			_processingBlock = processingBlock;
		}

		public override void DrawTable( BrickGraphics graph )
		{
			_logger.Trace("DrawTable - Enter");
			
			// A client width of 800 gives four columns of 200 each.
			float columnWidth = graph.ClientPageSize.Width / 4f;
			
			SetColumnWidths( columnWidth, columnWidth, columnWidth, columnWidth );

			// Ten automatic heights are set; with one active entity in each of the four lists, the
			// rows used run from 0 to 8.
			SetRowHeights( AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight, AutoRowHeight );

			int currentRowIndex = 0;
			
			// Row 0 holds the title, placed across the columns by the overload with two column
			// arguments.
			DrawString( graph, 0, 4, currentRowIndex, "Secondary Path", PrintTextType.TableTitle );

			// Entities are filtered by IsActive, while the State cell reads IsDisabled, so an
			// active entity can still print as Disabled.
			if (_processingBlock.OrbitDataEntities.Any(e => e.IsActive))
			{
				foreach (DmsXtranOrbitDataEntity orbitDataEntity in _processingBlock.OrbitDataEntities.Where(e => e.IsActive))
				{
					// Two rows per entity: with two active orbit entities this loop fills rows 1
					// to 4, and the first filtered orbit entity starts at row 5.
					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "Orbit Data Entity", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, orbitDataEntity.Name, PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "State", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetStateValue(orbitDataEntity), PrintTextType.FieldValue);

					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "X-Waveform", PrintTextType.FieldName);
					// Unassigned waveforms go through GetName and print an empty string.
					DrawString(graph, 1, currentRowIndex, GetName(orbitDataEntity.XWaveform), PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "Y-Waveform", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetName(orbitDataEntity.YWaveform), PrintTextType.FieldValue);
				}
			}

			if (_processingBlock.FilteredOrbitDataEntities.Any(e => e.IsActive))
			{
				foreach (DmsXtranFilteredOrbitDataEntity filteredOrbitDataEntity in _processingBlock.FilteredOrbitDataEntities.Where(e => e.IsActive))
				{
					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "Filtered Orbit Data Entity", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, filteredOrbitDataEntity.Name, PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "State", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetStateValue(filteredOrbitDataEntity), PrintTextType.FieldValue);

					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "X-Vector", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, GetName(filteredOrbitDataEntity.XVector), PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "Y-Vector", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetName(filteredOrbitDataEntity.YVector), PrintTextType.FieldValue);
				}
			}

			var shaftCenterlineDataEntities = _processingBlock.ShaftCenterlineDataEntities;
			// Any active entity enables this block, and the loop then prints only the active
			// centerline entities.
			if (shaftCenterlineDataEntities.Any(e => e.IsActive))
			{
				// Row numbering continues from wherever the orbit sections stopped.
				foreach (DmsXtranShaftCenterlineDataEntity shaftCenterlineDataEntity in shaftCenterlineDataEntities.Where(e => e.IsActive))
				{
					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "Shaft Centerline Data Entity", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, shaftCenterlineDataEntity.Name, PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "State", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetStateValue(shaftCenterlineDataEntity), PrintTextType.FieldValue);

					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "X-Gap", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, GetName(shaftCenterlineDataEntity.XGap), PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "Y-Gap", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetName(shaftCenterlineDataEntity.YGap), PrintTextType.FieldValue);
				}
			}

			var fullSpectrumDataEntities = _processingBlock.FullSpectrumDataEntities;
			// As with the centerline entities, only active full spectrum entities
			// print.
			if (fullSpectrumDataEntities.Any(e => e.IsActive))
			{
				// These rows come last in the table, after all the other lists.
				foreach (DmsXtranFullSpectrumDataEntity fullSpectrumDataEntity in fullSpectrumDataEntities.Where(e => e.IsActive))
				{
					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "Full Spectrum Data Entity", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, fullSpectrumDataEntity.Name, PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "State", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetStateValue(fullSpectrumDataEntity), PrintTextType.FieldValue);

					++currentRowIndex;
					DrawString(graph, 0, currentRowIndex, "X-Spectrum", PrintTextType.FieldName);
					DrawString(graph, 1, currentRowIndex, GetName(fullSpectrumDataEntity.XSpectrum), PrintTextType.FieldValue);
					DrawString(graph, 2, currentRowIndex, "Y-Spectrum", PrintTextType.FieldName);
					DrawString(graph, 3, currentRowIndex, GetName(fullSpectrumDataEntity.YSpectrum), PrintTextType.FieldValue);
				}
			}
			_logger.Trace("DrawTable - Exit");
		}

		/// <summary>
		/// Shared by all four entity types through IConfigurationNode; it does not check for null,
		/// and its callers pass entities already read by the IsActive filter.
		/// </summary>
		private static string GetStateValue(IConfigurationNode configurationNode)
		{
			return configurationNode.IsDisabled ? "Disabled" : "Enabled";
		}

		/// <summary>
		/// Maps a missing source reference to an empty string, so its cell gets no text instead of
		/// throwing.
		/// </summary>
		private static string GetName(IConfigurationNode configurationNode)
		{
			return configurationNode == null ? String.Empty : configurationNode.Name;
		}
	}
}
