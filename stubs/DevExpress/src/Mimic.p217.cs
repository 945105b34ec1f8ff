// Stand-in for DevExpress WinForms (docking documents): the tabbed view's deferred document controls (a document
// added by caption asks for its control when it is shown, and is told when its control is released) and the
// view's document menu, as the Mimic's main form uses them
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

		public bool DisposeControl { get; set; } = true;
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

		public bool ReleaseDeferredLoadControl(BaseDocument document)
		{
			ControlReleasingEventArgs e = new ControlReleasingEventArgs(document);
			ControlReleasing?.Invoke(this, e);
			return !e.KeepControl;
		}
	}
}
