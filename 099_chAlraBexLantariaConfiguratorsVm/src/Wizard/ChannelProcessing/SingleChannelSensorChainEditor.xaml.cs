/*
 * Code-behind of a user control whose view model is the DataContext of RootContainer, set in XAML.
 * Each dependency property has a change callback that copies the new value into the matching
 * view-model property: Device, TargetSlot, Model, SensorFamilyFilter, SingleChannelsToCopyFrom and
 * Description. In the other direction, the control listens to the view model's PropertyChanged and
 * copies Model back into SingleChannelProperties. This lets a binding on that property see edits
 * made inside the editor.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing
{
	/// <summary>
	/// Interaction logic for SingleChannelSensorChainEditor.xaml
	/// </summary>
	public partial class SingleChannelSensorChainEditor
	{
		/// <summary>
		/// Cached once in the constructor for the reverse path. The static callbacks cannot use it
		/// and instead read RootContainer.DataContext on every call.
		/// </summary>
		private readonly SingleChannelSensorChainEditorViewModel _viewModel;

		public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(
			nameof(Device),
			typeof(IDevice),
			typeof(SingleChannelSensorChainEditor),
			new PropertyMetadata(null, OnDeviceChanged));

		public IDevice Device
		{
			get
			{
				return (IDevice)GetValue(DeviceProperty);
			}
			set
			{
				SetValue(DeviceProperty, value);
			}
		}
		/// <summary>
		/// Every change callback casts the DataContext directly, so it throws InvalidCastException
		/// if the DataContext is not a SingleChannelSensorChainEditorViewModel. Because it assigns
		/// e.NewValue unchanged, clearing the dependency property sets null on the view model.
		/// </summary>
		private static void OnDeviceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SingleChannelSensorChainEditorViewModel)((SingleChannelSensorChainEditor)d).RootContainer.DataContext).Device = (IDevice)e.NewValue;
		}

		public static readonly DependencyProperty TargetSlotProperty = DependencyProperty.Register(
			nameof(TargetSlot),
			typeof(ISlot),
			typeof(SingleChannelSensorChainEditor),
			new PropertyMetadata(null, OnTargetSlotChanged));

		public ISlot TargetSlot
		{
			get
			{
				return (ISlot)GetValue(TargetSlotProperty);
			}
			set
			{
				SetValue(TargetSlotProperty, value);
			}
		}

		private static void OnTargetSlotChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SingleChannelSensorChainEditorViewModel)((SingleChannelSensorChainEditor)d).RootContainer.DataContext).TargetSlot = (ISlot)e.NewValue;
		}

		/// <summary>
		/// This property is registered under the name SingleChannelProperties, matching its CLR
		/// wrapper below rather than the field name. XAML bindings must therefore use
		/// SingleChannelProperties.
		/// </summary>
		public static readonly DependencyProperty ChannelPropertiesProperty = DependencyProperty.Register(
			nameof(SingleChannelProperties),
			typeof(SingleChannelProperties),
			typeof(SingleChannelSensorChainEditor),
			new PropertyMetadata(null, ChannelPropertyPropertyChanged));

		public SingleChannelProperties SingleChannelProperties
		{
			get
			{
				return (SingleChannelProperties)GetValue(ChannelPropertiesProperty);
			}
			set
			{
				SetValue(ChannelPropertiesProperty, value);
			}
		}

		/// <summary>
		/// The view model's Model takes the new properties object, and it raises PropertyChanged
		/// for Model back to OnViewModelPropertyChanged.
		/// </summary>
		private static void ChannelPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((SingleChannelSensorChainEditorViewModel)((SingleChannelSensorChainEditor)d).RootContainer.DataContext).Model
					= (SingleChannelProperties)e.NewValue;
		}

		public static readonly DependencyProperty SensorFamilyFilterProperty = DependencyProperty.Register(
			nameof(SensorFamilyFilter),
			typeof(SensorFamily),
			typeof(SingleChannelSensorChainEditor),
			new PropertyMetadata(null, SensorFamilyFilterChangedCallback));

		public SensorFamily SensorFamilyFilter
		{
			get
			{
				return (SensorFamily)GetValue(SensorFamilyFilterProperty);
			}
			set
			{
				SetValue(SensorFamilyFilterProperty, value);
			}
		}

		private static void SensorFamilyFilterChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var editor = (SingleChannelSensorChainEditorViewModel)((SingleChannelSensorChainEditor)d).RootContainer.DataContext;
			editor.SensorFamilyFilter = (SensorFamily)e.NewValue;
		}

		public static readonly DependencyProperty SingleChannelsToCopyFromProperty = DependencyProperty.Register(
			nameof(SingleChannelsToCopyFrom),
			typeof(System.Collections.Generic.IEnumerable<ISingleChannel>),
			typeof(SingleChannelSensorChainEditor),
			new PropertyMetadata(null, SingleChannelsToCopyFromChangedCallback));

		public IEnumerable<ISingleChannel> SingleChannelsToCopyFrom
		{
			get
			{
				return (IEnumerable<ISingleChannel>)GetValue(SingleChannelsToCopyFromProperty);
			}
			set
			{
				SetValue(SingleChannelsToCopyFromProperty, value);
			}
		}

		private static void SingleChannelsToCopyFromChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var editor = (SingleChannelSensorChainEditorViewModel)((SingleChannelSensorChainEditor)d).RootContainer.DataContext;
			editor.SingleChannelsToCopyFrom = (IEnumerable<ISingleChannel>)e.NewValue;
		}

		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
			nameof(Description),
			typeof(string),
			typeof(SingleChannelSensorChainEditor),
			new PropertyMetadata(null, DescriptionChangedCallback));

		public string Description
		{
			get
			{
				return (string)GetValue(DescriptionProperty);
			}
			set
			{
				SetValue(DescriptionProperty, value);
			}
		}

		private static void DescriptionChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var editor = (SingleChannelSensorChainEditorViewModel)((SingleChannelSensorChainEditor)d).RootContainer.DataContext;
			editor.Description = (string)e.NewValue;
		}

		/// <summary>
		/// InitializeComponent must run first, because RootContainer and its DataContext only exist
		/// afterwards. The weak handler lets the view model outlive the control without keeping the
		/// control in memory through this subscription.
		/// </summary>
		public SingleChannelSensorChainEditor()
		{
			InitializeComponent();
			_viewModel = (SingleChannelSensorChainEditorViewModel)RootContainer.DataContext;
			WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(_viewModel, nameof(INotifyPropertyChanged.PropertyChanged),
				OnViewModelPropertyChanged);
		}

		/// <summary>
		/// This closes the round trip with ChannelPropertyPropertyChanged. Writing the value that
		/// is already stored does not raise the dependency property's change callback in WPF, so
		/// the two directions do not loop. Only a genuinely new Model object from the view model
		/// reaches the bound property.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(SingleChannelSensorChainEditorViewModel.Model))
			{
				SingleChannelProperties = _viewModel.Model;
			}
		}
	}
}
