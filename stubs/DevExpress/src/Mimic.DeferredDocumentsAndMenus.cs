// Stand-in for DevExpress WinForms (docking documents): the tabbed view's deferred document controls (a document
// added by caption asks for its control when it is shown) and the view's document menu, as the Mimic's main form
// uses them
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking2010.Views
{
	public class QueryControlEventArgs : DocumentEventArgs
	{
		public QueryControlEventArgs(BaseDocument document)
			: base(document)
		{
		}

		public Control Control { get; set; }
	}

	public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);

	public class DeferredControlLoadEventArgs : DocumentEventArgs
	{
		public DeferredControlLoadEventArgs(BaseDocument document)
			: base(document)
		{
		}

		public Control Control => Document.Control;
	}

	public delegate void DeferredControlLoadEventHandler(object sender, DeferredControlLoadEventArgs e);

	public class ControlReleasingEventArgs : DocumentEventArgs
	{
		public ControlReleasingEventArgs(BaseDocument document)
			: base(document)
		{
		}

		public Control Control => Document.Control;

		public bool KeepControl { get; set; } = true;
	}

	public delegate void ControlReleasingEventHandler(object sender, ControlReleasingEventArgs e);

	public enum BaseViewControllerCommand
	{
		Close,
		CloseAll,
		CloseAllButThis,
		Float,
		Dock
	}

	public class BaseViewControllerMenu : DXPopupMenu
	{
		public DXMenuItem Find(BaseViewControllerCommand command)
		{
			return Items.Cast<DXMenuItem>().FirstOrDefault(i => i.Tag is BaseViewControllerCommand c && c == command);
		}
	}

	public abstract partial class BaseView
	{
		public event QueryControlEventHandler QueryControl;

		public event DeferredControlLoadEventHandler ControlShown;

		public event ControlReleasingEventHandler ControlReleasing;

		public BaseDocument AddDocument(string caption, string controlName)
		{
			BaseDocument document = CreateDocument(null);
			document.Caption = caption;
			document.IsDeferredLoad = true;
			Documents.Add(document);
			DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
			Control host = Manager?.Host;
			if (host != null && host.IsHandleCreated)
			{
				host.BeginInvoke(new System.Action(() => LoadDeferredControl(document)));
			}
			return document;
		}

		internal void LoadDeferredControl(BaseDocument document)
		{
			if (document.Control != null || !Documents.Contains(document))
			{
				return;
			}
			QueryControlEventArgs e = new QueryControlEventArgs(document);
			QueryControl?.Invoke(this, e);
			if (e.Control == null)
			{
				return;
			}
			document.Control = e.Control;
			ShowDocument(document);
			ControlShown?.Invoke(this, new DeferredControlLoadEventArgs(document));
		}

		internal bool ReleaseDeferredControl(BaseDocument document)
		{
			if (!document.IsDeferredLoad || document.Control == null)
			{
				return true;
			}
			ControlReleasingEventArgs e = new ControlReleasingEventArgs(document);
			ControlReleasing?.Invoke(this, e);
			return e.KeepControl;
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	public class DocumentPropertiesBase
	{
		public DevExpress.Utils.DefaultBoolean AllowClose { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
	}

	public partial class BaseDocument
	{
		public DocumentPropertiesBase Properties { get; } = new DocumentPropertiesBase();

		internal bool IsDeferredLoad { get; set; }

		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}
	}

	public abstract partial class BaseView
	{
		public void RemoveDocument(Control control)
		{
			BaseDocument document = Documents.Concat(FloatDocuments).FirstOrDefault(d => d.Control == control);
			if (document != null)
			{
				Controller.Close(document);
			}
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	public enum DocumentGroupPageHeaderMode
	{
		Auto,
		Never,
		Always
	}

	public partial class DocumentGroup
	{
		public DocumentGroupPageHeaderMode GroupPageHeaderMode { get; set; }
	}
}

namespace DevExpress.XtraBars.Docking
{
	public class DockPanelOptions
	{
		public bool AllowDockAsTabbedDocument { get; set; } = true;
	}

	public partial class DockPanel
	{
		public DockPanelOptions Options { get; } = new DockPanelOptions();
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarSubItem
	{
		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}
	}

	public partial class BarItemLink
	{
		public bool Enabled
		{
			get
			{
				return Item.Enabled;
			}
			set
			{
				Item.Enabled = value;
			}
		}
	}

	public partial class Bar
	{
		public int Offset { get; set; }
	}
}

namespace DevExpress.XtraBars.Alerter
{
	public class AlertFormLoadEventArgs : EventArgs
	{
		public AlertFormLoadEventArgs(AlertForm alertForm)
		{
			AlertForm = alertForm;
		}

		public AlertForm AlertForm { get; }
	}

	public delegate void AlertFormLoadEventHandler(object sender, AlertFormLoadEventArgs e);

	public partial class AlertControl
	{
		public event AlertFormLoadEventHandler FormLoad;

		internal void RaiseFormLoad(AlertForm alertForm)
		{
			FormLoad?.Invoke(this, new AlertFormLoadEventArgs(alertForm));
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class CustomDrawEventArgs
	{
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public partial class ColumnViewOptionsSelection
	{
		public int CheckBoxSelectorColumnWidth { get; set; }

		public DevExpress.Utils.DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public bool IsEmpty => RowCount == 0;
	}
}
