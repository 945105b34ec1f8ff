using System;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Vm600;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views
{
    /// <summary>
    /// Interaction logic for XmvDeviceView.xaml.
    /// </summary>
    public partial class XmvDeviceView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="XmvDeviceView"/> class.
        /// </summary>
        public XmvDeviceView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Lantaria device visualization for display in UIs.
    /// </summary>
    public class XmvDeviceViewModel : DeviceViewModel
    {
        /// <summary>
        /// The URI to the device front-view image.
        /// </summary>
        private readonly Uri FRONT_IMAGE_PATH = new("pack://application:,,,/Lantaria.Configurators.Packages.Vm600;Component/Images/Xmv.png");

        /// <summary>
        /// The URI to the device back-view image.
        /// </summary>
        private readonly Uri BACK_IMAGE_PATH = new("pack://application:,,,/Lantaria.Configurators.Packages.Vm600;Component/Images/Xmx.png");

        /// <summary>
        /// Initializes a new instance of the <see cref="XmvDeviceViewModel"/>
        /// class.
        /// </summary>
        /// <param name="slot">The slot instance.</param>
        /// <param name="deviceViewModelCreatorParameters">
        /// The device view creator.
        /// </param>
        public XmvDeviceViewModel(ISlot slot,
            DeviceViewModelCreatorParameters deviceViewModelCreatorParameters)
            : base(slot, deviceViewModelCreatorParameters)
        {
        }

        /// <summary>
        /// Gets the image URI for display in UIs.
        /// </summary>
        [DependsOnProperty(nameof(ViewType))]
        public Uri? ImagePath
        {
            get
            {
                // The value is computed on every read. The attribute ties it to ViewType, so only
                // a change of ViewType can change what this returns.
                return GetImagePath();
            }
        }

        /// <summary>
        /// Gets the image URI for display in UIs based on the view type.
        /// </summary>
        /// <returns>The URI to the device.</returns>
        public Uri? GetImagePath()
        {
            // Each view type maps to one fixed image. Normal returns null, so no image is
            // shown. Any other enum value throws, so a new SystemLayoutViewType member needs its
            // own case here.
            switch (ViewType)
            {
                case SystemLayoutViewType.Normal:
                    return null;
                case SystemLayoutViewType.Front:
                    return FRONT_IMAGE_PATH;
                case SystemLayoutViewType.Back:
                    return BACK_IMAGE_PATH;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
