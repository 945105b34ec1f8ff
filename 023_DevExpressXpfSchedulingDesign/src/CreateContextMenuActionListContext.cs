/*
 * Offers a smart-tag list of three context-menu kinds: appointment, cell and time ruler. Each
 * item's command calls the matching method on one ContextMenuGenerator, built over the current
 * model item whenever the items are created. The items act only through their own commands, so
 * selecting an item runs nothing extra.
 */
using System.Collections.Generic;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core.Design;
namespace DevExpress.Xpf.Scheduling.Design {
	public class CreateContextMenuActionListContext : ViewActionListPropertyLineContextBase {
		public CreateContextMenuActionListContext(FrameworkElementSmartTagPropertiesViewModel context) : base(context) { }
		protected override IEnumerable<MenuItemInfo> CreateMenuItems() {
			ContextMenuGenerator generator = new ContextMenuGenerator(Context.ModelItem);
			return new List<MenuItemInfo>() {
				new MenuItemInfo() { Caption = "Appointment Context Menu", Command = new DelegateCommand(generator.CreateAppointmentContextMenu) },
				new MenuItemInfo() { Caption = "Cell Context Menu", Command = new DelegateCommand(generator.CreateCellContextMenu) },
				new MenuItemInfo() { Caption = "Time Ruler Context Menu", Command = new DelegateCommand(generator.CreateTimeRulerContextMenu) }
			};
		}
		protected override void OnSelectedItemExecute(MenuItemInfo item) { }
	}
}
