/*
 * Shows the license details of one bound host node in a read-only text box. Setting
 * SystemManagerNodes binds or clears the node. When the node changes, the pane detaches from the
 * old provider's LicenseStateChanged event and hands GetLicenseProvider to MonitoredTask with a
 * 5000 ms timeout. GetLicenseProvider fetches and subscribes to the new provider, then refreshes
 * the view. UpdateView chooses the text from the error, node and provider state and sets it on the
 * UI thread, so it can be called from background tasks and provider events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Host;

using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

public class HostLicenseInfoPane : SystemManagerNodePane
{
	/// <summary>
	/// Lazily created single descriptor that gives the pane its title and sort position 1, and
	/// builds new instances.
	/// </summary>
	internal class Descriptor : BasePaneDescriptor
	{
		private static Descriptor m_instance;

		public static Descriptor Instance => m_instance ?? (m_instance = new Descriptor());

		public override int SortIndex => 1;

		private Descriptor()
			: base(EmbeddedStrings.Get(9755))
		{
		}

		public override SystemManagerNodePane CreateInstance()
		{
			return new HostLicenseInfoPane();
		}
	}

	/// <summary>
	/// Static, so one lock guards node changes across every instance of this pane.
	/// </summary>
	private static readonly object m_lock = new object();

	private HostNode m_hostNode;

	private ILicensingProvider m_provider;

	private readonly CancellationTokenSource m_cancellationTokenSource = new CancellationTokenSource();

	private IContainer components;

	private TextBoxHideCaret m_txtLicenseInfo;

	public override IPaneDescriptor PaneType => Descriptor.Instance;

	public override ISystemManagerNode[] SystemManagerNodes
	{
		get
		{
			lock (m_lock)
			{
				// Returns a fresh array each call: one element when a host is bound, otherwise
				// empty.
				return (m_hostNode != null) ? new ISystemManagerNode[1] { m_hostNode } : new ISystemManagerNode[0];
			}
		}
		set
		{
			// More than one node is rejected before the lock is taken.
			if (value.Length > 1)
			{
				throw new ArgumentException();
			}
			lock (m_lock)
			{
				if (value.Length == 0)
				{
					// Clearing when nothing is bound does nothing; otherwise UpdateView runs with
					// no node and the text box is set to null.
					if (m_hostNode != null)
					{
						m_provider = null;
						m_hostNode = null;
						UpdateView();
					}
					return;
				}
				// A node that is not a HostNode becomes null; if a host was bound, that counts as
				// a change and the lookup runs with no node.
				HostNode hostNode = value[0] as HostNode;
				if (m_hostNode != hostNode)
				{
					if (m_hostNode != null && m_provider != null)
					{
						m_provider.LicenseStateChanged -= OnLicenseStateChanged;
						m_provider = null;
					}
					m_hostNode = hostNode;
					m_cancellationTokenSource.Cancel();
					MonitoredTask.ExecuteTaskWithTimeout(GetLicenseProvider, 5000, null, EmbeddedStrings.Get(10066), false);
				}
			}
		}
	}

	public HostLicenseInfoPane()
	{
		InitializeComponent();
	}

	/// <summary>
	/// If there is no client or no provider, m_provider stays null and UpdateView shows the generic
	/// error; an exception thrown during lookup shows the same message.
	/// </summary>
	private void GetLicenseProvider()
	{
		Exception ex = null;
		if (m_hostNode != null)
		{
			try
			{
				m_provider = m_hostNode.HostServiceClient?.LicensingProvider;
				if (m_provider != null)
				{
					m_provider.LicenseStateChanged += OnLicenseStateChanged;
				}
			}
			catch (Exception ex2)
			{
				ex = ex2;
			}
		}
		UpdateView(ex);
	}

	public override void UpdateContent()
	{
		UpdateView();
	}

	/// <summary>
	/// Text chosen: an exception gives the generic error; a bound node with a provider gives
	/// GetLicenseDetails, or the comms error if that throws; a node without a provider gives the
	/// generic error; no node gives null.
	/// </summary>
	private void UpdateView(Exception licenseEx = null)
	{
		string licenseInfo = null;
		if (licenseEx != null)
		{
			licenseInfo = Resources.GetLicenseDetailsRemoteGenericErrorMsg;
		}
		else if (m_hostNode != null)
		{
			if (m_provider != null)
			{
				try
				{
					licenseInfo = m_provider.GetLicenseDetails();
				}
				catch (Exception)
				{
					licenseInfo = Resources.GetLicenseDetailsRemoteCommsErrorMsg;
				}
			}
			else
			{
				licenseInfo = Resources.GetLicenseDetailsRemoteGenericErrorMsg;
			}
		}
		this.InvokeIfRequired(delegate
		{
			m_txtLicenseInfo.Text = licenseInfo;
		});
	}

	/// <summary>
	/// Raised by the provider, so the details are read again.
	/// </summary>
	private void OnLicenseStateChanged(object sender, EventArgs e)
	{
		UpdateView();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		m_txtLicenseInfo = new TextBoxHideCaret();
		SuspendLayout();
		m_txtLicenseInfo.BackColor = Color.White;
		m_txtLicenseInfo.Dock = DockStyle.Fill;
		m_txtLicenseInfo.Location = new Point(12, 12);
		m_txtLicenseInfo.IsCaretVisible = false;
		m_txtLicenseInfo.Multiline = true;
		m_txtLicenseInfo.Name = EmbeddedStrings.Get(9958);
		m_txtLicenseInfo.ReadOnly = true;
		m_txtLicenseInfo.Size = new Size(659, 520);
		m_txtLicenseInfo.TabIndex = 0;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_txtLicenseInfo);
		Name = EmbeddedStrings.Get(9443);
		Padding = new Padding(12);
		Size = new Size(683, 544);
		Text = EmbeddedStrings.Get(11784);
		ResumeLayout(false);
	}
}
