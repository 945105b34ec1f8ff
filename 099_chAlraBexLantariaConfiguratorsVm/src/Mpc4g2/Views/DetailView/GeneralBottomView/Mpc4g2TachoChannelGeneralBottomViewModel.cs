/*
 * Extends the generic single-channel bottom view model for tachometer channels. It adds edit flags
 * for pulses per revolution, edge of detection and the debounce filter, a typed view of the model,
 * and the list of edge options. Each flag keeps the base rule: editable only when the input is not
 * a reference to another channel and the view is editable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.GeneralBottomView
{
    public class Mpc4g2TachoChannelGeneralBottomViewModel : Mpc4g2GenericSingleChannelGeneralBottomViewModel
    {
        [DependsOnProperty("Model")]
        [DependsOnProperty("IsNonEditable")]
        [DependsOnModelProperty("InputChannel")]
        public bool AllowPulsesPerRevolutionSelection => !HasReferencedInputChannel && !IsNonEditable;

        /// <summary>
        /// The cast holds because the constructor accepts only a tacho channel; if Model were later
        /// set to another single-channel type, reading this would throw.
        /// </summary>
        public Mpc4g2TachoChannel TachoChannel => (Mpc4g2TachoChannel)Model;

        /// <summary>
        /// Builds a new list on each read, holding every value of the EdgeOfDetection enum.
        /// </summary>
        public IList<EdgeOfDetection> AvailableEdgeDetection => Enum.GetValues(typeof(EdgeOfDetection)).Cast<EdgeOfDetection>().ToList();

        [DependsOnProperty("Model")]
        [DependsOnProperty("IsNonEditable")]
        [DependsOnModelProperty("InputChannel")]
        public bool AllowEdgeOfDetectionSelection => !HasReferencedInputChannel && !IsNonEditable;

        [DependsOnProperty("Model")]
        [DependsOnProperty("IsNonEditable")]
        [DependsOnModelProperty("InputChannel")]
        public bool IsDebounceFilterEditable => !HasReferencedInputChannel && !IsNonEditable;

        public Mpc4g2TachoChannelGeneralBottomViewModel(Mpc4g2TachoChannel tachoChannel, bool isNonEditable) : base(tachoChannel, isNonEditable)
        {
        }
    }
}
