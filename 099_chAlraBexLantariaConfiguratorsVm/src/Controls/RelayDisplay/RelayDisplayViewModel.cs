/*
 * A view model for showing one VM600 relay. It picks an icon from the relay's configured normal
 * mode and its live RelayState. It also builds an input-state caption from InputState, with an
 * optional latched suffix. The DependsOn attributes on ImageUri and InputStateText list the
 * property and model-property changes each computed value follows, so the view can refresh them
 * when Model, RelayState or InputState change.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.States;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Controls.RelayDisplay
{
    public class RelayDisplayViewModel : LantariaViewModelWithDependencies<Vm600Relay>
    {
        public override Vm600Relay Model
        {
            get => GetValue<Vm600Relay>();
            set => SetValue(value);
        }


        [DependsOnProperty(nameof(Model))]
        [DependsOnProperty(nameof(RelayState))]
        [DependsOnModelProperty(nameof(RelayNormalMode))]
        public Uri ImageUri
        {
            get
            {
                // Without a model, the plain de-energized icon is shown, so the view still has an
                // image before a relay is assigned.
                if (Model == null)
                    return new Uri("/Widgets/Icons/Raw/relay_de_energized.png", UriKind.Relative);

                // Normally de-energized relays use the plain icon set, while normally energized
                // relays use the inverted set. For example, NormallyEnergized with state Energized
                // gives relay_inverted_energized.png.
                switch (Model.RelayNormalMode)
                {
                    case RelayNormalMode.NormallyDeEnergized:
                        // A null RelayState is treated like an Unknown one. Any state other than
                        // Unknown or Energized falls through to the de-energized icon.
                        if (RelayState == null || RelayState.Equals(Vm600StatesDefinitionProvider.RelayStatus.Unknown))
                        {
                            return new Uri("/Widgets/Icons/Raw/relay_unknown.png", UriKind.Relative);
                        }
                        if (RelayState.Equals(Vm600StatesDefinitionProvider.RelayStatus.Energized))
                        {
                            return new Uri("/Widgets/Icons/Raw/relay_energized.png", UriKind.Relative);
                        }
                        return new Uri("/Widgets/Icons/Raw/relay_de_energized.png", UriKind.Relative);
                    case RelayNormalMode.NormallyEnergized:
                        if (RelayState == null || RelayState.Equals(Vm600StatesDefinitionProvider.RelayStatus.Unknown))
                        {
                            return new Uri("/Widgets/Icons/Raw/relay_inverted_unknown.png", UriKind.Relative);
                        }
                        if (RelayState.Equals(Vm600StatesDefinitionProvider.RelayStatus.Energized))
                        {
                            return new Uri("/Widgets/Icons/Raw/relay_inverted_energized.png", UriKind.Relative);
                        }
                        return new Uri("/Widgets/Icons/Raw/relay_inverted_de_energized.png", UriKind.Relative);
                    // Unknown normal mode ignores RelayState entirely.
                    case RelayNormalMode.Unknown:
                        return new Uri("/Widgets/Icons/Raw/relay_de_energized.png", UriKind.Relative);
                    default:
                        // Any other normal-mode value makes the getter throw.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }


        public DevicesDataInterface DevicesDataInterface
        {
            get => GetValue<DevicesDataInterface>();
            set => SetValue(value);
        }


        /// <summary>
        /// Compared with Equals against the RelayStatus values; a null value means no state has
        /// been set.
        /// </summary>
        public ILantariaStateValue RelayState
        {
            get => GetValue<ILantariaStateValue>();
            set => SetValue(value);
        }
        

        /// <summary>
        /// Null means no input reading, which gives an empty caption.
        /// </summary>
        public bool? InputState
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }
        

        [DependsOnProperty(nameof(Model))]
        [DependsOnProperty(nameof(InputState))]
        [DependsOnProperty(nameof(RelayState))]
        [DependsOnModelProperty(nameof(Vm600Relay.Latched))]
        [DependsOnModelProperty(nameof(RelayNormalMode))]
        public string InputStateText => GetInputStateText();


        private string GetInputStateText()
        {
            // The checks run in order: no input reading, then an unknown normal mode, and either
            // one yields an empty caption with no latched suffix.
            if (InputState == null)
                return string.Empty;

            if (Model.RelayNormalMode == RelayNormalMode.Unknown)
                return string.Empty;

            // Latched is appended only when the relay is latched and its state matches the normal
            // mode: de-energized for normally de-energized, energized for normally energized.
            // A missing RelayState gives no suffix.
            var latchedText = (Model.Latched && RelayState != null && (Model.RelayNormalMode == RelayNormalMode.NormallyDeEnergized && RelayState.Equals(Vm600StatesDefinitionProvider.RelayStatus.DeEnergized) || Model.RelayNormalMode == RelayNormalMode.NormallyEnergized && RelayState.Equals(Vm600StatesDefinitionProvider.RelayStatus.Energized))) ? " " + Relays.Latched : string.Empty;
            // Example: InputState true, Latched set, NormallyDeEnergized, state DeEnergized gives
            // InputOn followed by a space and Latched.
            if ((bool) InputState)
                return Relays.InputOn + latchedText;
            return Relays.InputOff + latchedText;
        }
    }
}
