/*
 * Wraps a MimicConfiguration as a document view model, exposing its id, unique id and name, and
 * re-raising its name-change and id-replacement events to subscribers of this view model. The
 * constructor subscribes to the configuration's events, and UnregisterMimicConfigurationEvents
 * detaches them from whatever instance the property holds at that moment, so reassigning
 * MimicConfiguration in between leaves the first instance's handlers attached. Hardware
 * acceleration is reported as unsupported.
 */
using System;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Mimic;
using ch.AlraBex.Lantaria.Client;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class MimicDocumentContainerViewModel : IDocumentViewModel
    {
        public event EventHandler<IDocumentViewModel, EventArgs<string>> DocumentNameChanged;

        public event EventHandler<MimicConfiguration, MimicConfigurationIdReplacedEventArgs> MimicConfigurationIdReplaced;

        public bool IsDisplayed { get; set; }

        public bool SupportsHardwareAcceleration { get { return false; } }

        /// <summary>
        /// The getter always returns false, consistent with SupportsHardwareAcceleration, and any
        /// assignment throws NotSupportedException.
        /// </summary>
        public bool UseHardwareAcceleration { get { return false; }set { throw new NotSupportedException(); } }

        public IDocumentModel Model { get { throw new NotImplementedException(); } }

        public IDocumentType DocumentType { get { return null; } }

        public MimicConfiguration MimicConfiguration { get; set; }

        private ChannelIdentificationDisplayModeDefinition m_channelIdentificationDisplayModeDefinition = ChannelIdentificationDisplayModeDefinition.Auto;
        public ChannelIdentificationDisplayModeDefinition ChannelIdentificationDisplayModeDefinition { get; set; } = ChannelIdentificationDisplayModeDefinition.Auto;

        /// <summary>
        /// Id, UniqueId and DocumentName read through to the configuration on each access, so they
        /// throw if MimicConfiguration is null.
        /// </summary>
        public Guid Id { get { return MimicConfiguration.Id; } }

        public int UniqueId { get { return MimicConfiguration.UniqueId; } }

        public string DocumentName { get { return MimicConfiguration.Name; } }

        public MimicDocumentContainerViewModel(MimicConfiguration mimicConfig)
        {
            MimicConfiguration = mimicConfig;
            // Subscribing here means a null mimicConfig makes construction fail immediately.
            RegisterMimicConfigurationEvents();
        }

        private void RegisterMimicConfigurationEvents()
        {
            MimicConfiguration.NameChanged += OnConfigurationNameChanged;
            MimicConfiguration.MimicConfigurationIdReplaced += OnMimicConfigurationIdReplaced;
        }

        private void OnMimicConfigurationIdReplaced(MimicConfiguration sender, MimicConfigurationIdReplacedEventArgs args)
        {
            // Passes the received args unchanged but reports the currently held configuration as
            // the sender, not the sender argument.
            MimicConfigurationIdReplaced?.Invoke(MimicConfiguration, args);
        }

        public void UnregisterMimicConfigurationEvents()
        {
            MimicConfiguration.NameChanged -= OnConfigurationNameChanged;
            MimicConfiguration.MimicConfigurationIdReplaced -= OnMimicConfigurationIdReplaced;
        }

        private void NotifyNameChanged()
        {
            // The new name is read from the configuration when the event fires rather than taken
            // from the incoming args.
            DocumentNameChanged?.Invoke(this, new EventArgs<string>(DocumentName));
        }

        private void OnConfigurationNameChanged(MimicConfiguration sender, EventArgs<string> args)
        {
            NotifyNameChanged();
        }
    }
}
