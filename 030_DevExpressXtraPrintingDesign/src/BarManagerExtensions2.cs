/*
 * Extension methods that check a BarManager for printing items and dispose item links. Each lookup
 * finds an item by status panel ID or printing command and treats a null result as missing.
 * Callers can then decide whether a toolbar needs items added or tooltips replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting.Preview.Native;
namespace DevExpress.XtraPrinting.Design {
	static class BarManagerExtensions2 {
		/// <summary>
		/// Returns true at the first panel ID with no bar item; if no IDs are passed, it returns
		/// false.
		/// </summary>
		public static bool NeedsUpdating (this BarManager manager, params StatusPanelID[] ids) {
			foreach (var id in ids)
				if (manager.GetBarItemByPanelID (id) == null)
					return true;
			return false;
		}
		public static bool NeedsUpdating (this BarManager barManager, params PrintingSystemCommand[] commands) {
			foreach (var command in commands)
				if (barManager.Items.GetBarItemByCommand (command) == null)
					return true;
			return false;
		}
		/// <summary>
		/// Keeps a command only when its bar item has a super tip whose title item text equals the
		/// dictionary value; commands with no item or no super tip are skipped.
		/// </summary>
		public static PrintingSystemCommand[] GetCommandsWithObsoleteTooltip (this BarManager barManager, Dictionary<PrintingSystemCommand, string> commandsWithTooltip) {
			List<PrintingSystemCommand> commands = 
				new List<PrintingSystemCommand> (commandsWithTooltip.Count);
			foreach (var commandWithTooltip in commandsWithTooltip) {
				var barItem = barManager.Items.GetBarItemByCommand (commandWithTooltip.Key);
				if (barItem != null && barItem.SuperTip != null)
					if (barItem.SuperTip.Items.OfType<ToolTipTitleItem> ().Any (x => x.Text == commandWithTooltip.Value))
						commands.Add (commandWithTooltip.Key);
			}
			return commands.ToArray ();
		}
		public static PrintingSystemCommand[] GetMissingCommands (this BarManager barManager, params PrintingSystemCommand[] commands) {
			var missingCommands = new List<PrintingSystemCommand> (commands.Length);
			foreach (var command in commands)
				if (barManager.Items.GetBarItemByCommand (command) == null)
					missingCommands.Add (command);
			return missingCommands.ToArray ();
		}
		public static void DisposeItems (this BarItemLinkCollection itemLinks) {
			// Iterates over a copy because disposing a link may remove it from the live
			// collection, which would break the enumeration.
			var itemLinksClone = new System.Collections.ArrayList (itemLinks);
			foreach (BarItemLink itemLink in itemLinksClone) {
				var editItem = itemLink.Item as BarEditItem;
				if (editItem != null && editItem.Edit != null) 
					editItem.Edit.Dispose ();
				if (itemLink.Item != null)
					itemLink.Item.Dispose ();
				itemLink.Dispose ();
			}
		}	
	}
}
