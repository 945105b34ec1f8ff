/*
 * Prints a relays table with ID, name, input, energized and description columns, one row for each
 * active relay, closed by a separator line. Row heights are reserved before drawing: the title and
 * header rows, one row for each relay in the sequence, and a final row of height 1 that holds the
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Dms.Gui.Printing.Relays
{
	internal class DmsXtranRelaysPrinter : ConfigurationNodePrinter
	{
		private readonly IEnumerable<DmsXtranRelay> m_relays;

		static readonly Logger _logger = LoggerProvider.GetLogger("YBRTPPUMLW");

		public DmsXtranRelaysPrinter(IEnumerable<DmsXtranRelay> relays)
		{
			m_relays = relays;
		}

		public override void DrawTable(BrickGraphics graph)
		{
			_logger.Trace("Enter", Array.Empty<object>());

			int columns = 5;
			float columnSize = graph.ClientPageSize.Width/columns;
			var rowHeights = new List<float> {-1, -1};
			// A row is reserved for every relay, active or not; for example, three relays give
			// heights {-1, -1, -1, -1, -1, 1}, which is six rows.
			m_relays.ToList().ForEach(m => rowHeights.Add(-1));
			rowHeights.Add(1);

			SetColumnWidths(columnSize, columnSize, columnSize, columnSize, columnSize);
			SetRowHeights(rowHeights.ToArray());

			int currentRow = 0;
			DrawString(graph, 0, columns, currentRow, "Relays", PrintTextType.SubSection);
			currentRow++;

			DrawString(graph, 0, currentRow, "ID", PrintTextType.Header);
			DrawString(graph, 1, currentRow, "Name", PrintTextType.Header);
			DrawString(graph, 2, currentRow, "Input", PrintTextType.Header);
			DrawString(graph, 3, currentRow, "Energized", PrintTextType.Header);
			DrawString(graph, 4, currentRow, "Description", PrintTextType.Header);

			foreach (DmsXtranRelay relay in m_relays)
			{
				if (relay.ActivationState == ActivationState.Active)
				{
					currentRow++;
					DrawString(graph, 0, currentRow, relay.RelayId, PrintTextType.Parameter);
					DrawString(graph, 1, currentRow, relay.Name, PrintTextType.Parameter);
					// A relay without an input prints an empty cell.
					DrawString(graph, 2, currentRow, relay.Input == null ? string.Empty : relay.Input.Name, PrintTextType.Parameter);
					DrawString(graph, 3, currentRow, relay.Energized, PrintTextType.Parameter);
					DrawString(graph, 4, currentRow, relay.Description, PrintTextType.Parameter);
				}
			}

			// The separator is drawn on the last reserved row, index Count - 1, however many
			// relays were active; with three relays that is row 5.
			DrawSeparator(graph, 0, columns, rowHeights.Count-1);

			_logger.Trace("Exit", Array.Empty<object>());
		}
	}
}
