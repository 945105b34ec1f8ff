using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelSignalInput;

public class ChannelSignalInputViewModel<TModel> : LantariaWizardPageViewModel<TModel>
    where TModel : class, IChannelViewModel
{
    private readonly Func<TModel, SingleChannelProperties> _channelPropertiesGetter;

    public ChannelSignalInputViewModel(LantariaWizardViewModel<TModel> parentViewModel, Func<TModel, SingleChannelProperties> channelPropertiesGetter, ISlot targetSlot = null)
        : base(parentViewModel)
    {
        _channelPropertiesGetter = channelPropertiesGetter;
        Model = channelPropertiesGetter(parentViewModel.ModelToFill);
    }

    [SingleChannelValidation]
    public SingleChannelProperties Model
    {
        get => GetValue<SingleChannelProperties>();
        set
        {
            if (SetValue(value) && value != null)
            {
                _channelPropertiesGetter(ParentViewModel.ModelToFill).CopyFrom(value);
            }
        }
    }
}
