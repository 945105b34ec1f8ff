/*
 * A WinForms pane that holds at most one CPU device node, given through the SystemManagerNodes
 * setter and read back as an array of zero or one element. The setter hands the node to
 * SetDeviceInformation, which stores it inside a MonitoredTask under the lock that the getter also
 * takes. A nested descriptor names the pane and creates its instances.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Cpu.Nodes;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Cpu.Panes
{
	public class CpuDeviceOverviewPane : SystemManagerNodePane
	{
		private CpuDeviceNode _deviceNode;
		private IContainer components;

		public override IPaneDescriptor PaneType
		{
			get { return Descriptor.Instance; }
		}

		public override ISystemManagerNode[] SystemManagerNodes
		{
			get
			{
				lock (_lock)
				{
					if (_deviceNode == null)
						return new ISystemManagerNode[0];

					return new ISystemManagerNode[] { _deviceNode };
				}
			}

			set
			{
				// An empty array, or a first element that is not a CpuDeviceNode, clears the node
				// because the as cast yields null.
				if (value.Length > 1)
					throw new ArgumentException();

				var deviceNode = value.Any() ? value[0] as CpuDeviceNode : null;

				SetDeviceInformation(deviceNode);
			}
		}

		#region internal class Descriptor

		internal class Descriptor : BasePaneDescriptor
		{
			private static Descriptor _instance;

			public static Descriptor Instance
			{
				// Created on first access and then reused.
				get { return _instance ?? (_instance = new Descriptor()); }
			}

			public override int SortIndex
			{
				get { return 0; }
			}

			private Descriptor()
				: base("Device information")
			{
			}

			public override SystemManagerNodePane CreateInstance()
			{
				return new CpuDeviceOverviewPane();
			}
		}

		#endregion

		/// <summary>
		/// Static, so every pane instance shares one lock.
		/// </summary>
		private static readonly object _lock = new object();
		public CpuDeviceOverviewPane()
		{
			InitializeComponent();
		}

		private void SetDeviceInformation(CpuDeviceNode deviceNode)
		{
			MonitoredTask.ExecuteTask(() =>
			{
				lock (_lock)
				{
					_deviceNode = deviceNode;

					if (_deviceNode != null)
					{
						this.InvokeIfRequired(() =>
						{
						});
					}
				}
			}, "Setting node information for pane Notification");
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
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
