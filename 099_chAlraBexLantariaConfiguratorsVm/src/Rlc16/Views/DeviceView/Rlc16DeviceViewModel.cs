/*
 * Supplies the RLC16 device view model whose image URI follows the current view type: no image in
 * the normal layout, otherwise the front or back image path that a derived class passes to the
 * constructor. The DependsOnProperty attribute links ImagePath to ViewType.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.DeviceView
{
    public abstract class Rlc16DeviceViewModel : DeviceViewModel
    {
        private readonly string _frontImagePath;
        private readonly string _backImagePath;

        [DependsOnProperty("ViewType")]
        public Uri ImagePath => GetImagePath();

        protected Rlc16DeviceViewModel(ISlot slot, DeviceViewModelCreatorParameters deviceViewModelCreatorParameters, string frontImagePath, string backImagePath)
            : base(slot, deviceViewModelCreatorParameters)
        {
            _frontImagePath = frontImagePath;
            _backImagePath = backImagePath;
        }

        /// <summary>
        /// Each read builds a new Uri. A ViewType other than the three handled values throws
        /// ArgumentOutOfRangeException, and a null or non-absolute path makes the Uri constructor
        /// throw.
        /// </summary>
        private Uri GetImagePath()
        {
            switch (ViewType)
            {
                case SystemLayoutViewType.Normal: return null;
                case SystemLayoutViewType.Front: return new Uri(_frontImagePath);
                case SystemLayoutViewType.Back: return new Uri(_backImagePath);
                default: throw new ArgumentOutOfRangeException();
            }
        }
    }
}
