/*
 * A WPF dialog view model that lets the user choose a server, either one found by discovery or one
 * given by manual IP address and port, and closes the dialog by setting DialogResult to true once
 * the choice passes. Every bindable property setter re-raises ValidateCommand's can-execute state,
 * so the confirm command follows the current input. In manual mode, Validate builds a server data
 * interface from the first address and the port, resolves it, probes the endpoint, connects and
 * checks the version. Any failure shows a warning message box instead of closing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Prism.Commands;
using ch.AlraBex.Lantaria;
using System.Threading;
using System.Windows;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Server.Controls.ConnectToServer
{
    public class ConnectToServerViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        /// <summary>
        /// Outcome of probing a manually specified server; IsServerAccessible maps each
        /// non-accessible outcome to a localized message.
        /// </summary>
        private enum ServerAccessibility
        {
            Accessible,
            HostNotAvailable,
            ServerNotAvailable,
            IncompatibleVersion
        }

        private readonly IDialogService _dialogService;
        public bool? DialogResult
        {
            get { return GetValue<bool?>(); }
            set { SetValue(value); }
        }
        public bool IsUsingDiscovery
        {
            get { return GetValue<bool>(); }
            set
            {
                // SetValue returns true only when the value changed, so the command is
                // re-evaluated only on real changes.
                if (SetValue(value))
                {
                    ValidateCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public IEnumerable<IPAddress> ManualIPAddresses
        {
            get { return GetValue<IEnumerable<IPAddress>>(); }
            set
            {
                if (SetValue(value))
                {
                    ValidateCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public IServerDataInterface SelectedServer
        {
            get { return GetValue<IServerDataInterface>(); }
            set
            {
                if (SetValue(value))
                {
                    ValidateCommand.RaiseCanExecuteChanged();
                }
            }
        }
        public ushort Port
        {
            get { return GetValue<ushort>(); }
            set
            {
                if (SetValue(value))
                {
                    ValidateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public DelegateCommand ValidateCommand { get; }

        public DelegateCommand SelectDiscoveryCommand { get; }

        public DelegateCommand SelectManualIPCommand { get; }

        public ConnectToServerViewModel(IDialogService dialogService)
        {
            // The commands must be created before IsUsingDiscovery and Port are assigned, because
            // those setters call ValidateCommand.RaiseCanExecuteChanged and would hit a null
            // command otherwise.
            ValidateCommand = new DelegateCommand(Validate, CanValidate);
            SelectDiscoveryCommand = new DelegateCommand(SelectDiscovery);
            SelectManualIPCommand = new DelegateCommand(SelectManualIP);
            IsUsingDiscovery = true;
            // Default port offered in the manual entry mode.
            Port = 55000;
            _dialogService = dialogService;
        }

        private void Validate()
        {
            // Discovery mode closes at once, since CanValidate already required a
            // version-compatible selected server; manual mode closes only if the live check
            // succeeds.
            if (IsUsingDiscovery || ValidateServer())
            {
                DialogResult = true;
            }
        }

        private bool CanValidate()
        {
            if (IsUsingDiscovery)
            {
                return SelectedServer != null && SelectedServer.IsVersionCompatible;
            }
            else
            {
                // Manual mode needs at least one address and no validation errors reported by the
                // view model.
                return ManualIPAddresses != null && ManualIPAddresses.Any() && !HasErrors;
            }
        }

        private void SelectDiscovery()
        {
            IsUsingDiscovery = true;
        }

        private void SelectManualIP()
        {
            IsUsingDiscovery = false;
        }

        private bool ValidateServer()
        {
            // Only the first manual address is used; CanValidate guarantees there is one when this
            // runs through the command.
            var specifiedServerIdentifier = new SpecifiedServerIdentifier(ManualIPAddresses.First().ToString(), Port);
            // Assigning SelectedServer here also re-raises the command's can-execute state.
            SelectedServer = GetServerDataInterface(specifiedServerIdentifier);
            // On failure the specific errorMessage is not shown; the user sees the generic
            // not-accessible warning below.
            if (IsServerAccessible(SelectedServer, ManualIPAddresses.First().ToString(), Port, out var errorMessage))
            {
                return true;
            }

            _dialogService.ShowMessageBox(Localization.Common.ServerManagement.ServerNotAccessibleWithTheGivenParameters ?? "", Localization.Common.ServerManagement.ServerSaveAsStep_ConnectToServer, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
            return false;
        }

        private static IServerDataInterface GetServerDataInterface(SpecifiedServerIdentifier identifier)
        {
            var serverDataInterface = SpecifiedServer.DataInterface(identifier);
            // Resolve is called only when a data interface was actually produced for the
            // identifier.
            if (identifier != null && serverDataInterface != null)
            {
                serverDataInterface.Resolve();
            }

            return serverDataInterface;
        }

        private bool IsServerAccessible(IServerDataInterface serverDataInterface, string hostOrIpAddress, ushort port, out string message)
        {
            // The message stays empty when the server is accessible.
            message = string.Empty;
            switch (GetServerAccessibility(serverDataInterface, hostOrIpAddress, port))
            {
                case ServerAccessibility.Accessible:
                    return true;
                case ServerAccessibility.HostNotAvailable:
                    message = Localization.Common.ServerManagement.CymeDorServerNotReachable;
                    break;
                case ServerAccessibility.ServerNotAvailable:
                    message = Localization.Common.ServerManagement.CymeDorServerNotAvailable;
                    break;
                case ServerAccessibility.IncompatibleVersion:
                    message = Localization.Common.ServerManagement.CymeDorServerIncompatibleVersion;
                    break;
                default:
                    break;
            }

            return false;
        }

        private ServerAccessibility GetServerAccessibility(IServerDataInterface server, string ipAddress, ushort port)
        {
            try
            {
                // The endpoint is probed before Connect so an unreachable host fails fast; for
                // example a closed port returns ServerNotAvailable without attempting a
                // connection.
                if (!ConnectivityUtil.IsAccessible(ipAddress, port, default(CancellationToken)))
                {
                    return ServerAccessibility.ServerNotAvailable;
                }

                server.Connect();
                if (!server.CheckConnection())
                {
                    return ServerAccessibility.ServerNotAvailable;
                }

                // A reachable, connected server still counts as a failure when its version is
                // incompatible.
                return server.IsVersionCompatible ? ServerAccessibility.Accessible : ServerAccessibility.IncompatibleVersion;
            }
            catch
            {
                return ServerAccessibility.ServerNotAvailable;
            }
        }
    }
}
