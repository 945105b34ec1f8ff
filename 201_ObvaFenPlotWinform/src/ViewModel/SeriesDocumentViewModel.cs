/*
 * Base view model for series documents. It holds the licensing flag, document type and channel
 * identification mode, and owns the events that document views listen to. Content members are
 * virtual and throw by default, so a usable document comes from a subclass that overrides them and
 * relays its own view model's changes through the protected Notify helpers. Id and UniqueId are
 * derived from SeriesDocumentModel, so they too depend on a subclass override.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Client;


namespace ObvaFen.Plot.Winform.ViewModel
{
    public class SeriesDocumentViewModel : ISeriesDocumentViewModel, IDocumentViewModel
    {
        private bool _isLicensed;

        public event EventHandler<SeriesDocumentViewModel, EventArgs> IsLicensedChanged;

        public event EventHandler QualityErrorsUpdateNeeded;
        public event EventHandler GlobalTimeRangeChanged;
        public event EventHandler GlobalQualityChanged;
        public event EventHandler QualityErrorsChanged;
        public event EventHandler DecimationInformationChanged;

        public event EventHandler<IDocumentViewModel, EventArgs<string>> DocumentNameChanged;


        /// <summary>
        /// Raises IsLicensedChanged on every set, including when the value does not change, so
        /// listeners can re-read the licensing-dependent properties.
        /// </summary>
        public bool IsLicensed
        {
            get => _isLicensed;
            set
            {
                _isLicensed = value;
                NotifyIsLicensedChanged();
            }
        }

        /// <summary>
        /// These two members throw in the base class. Only subclasses that keep licensing text and
        /// a display flag override them.
        /// </summary>
        public virtual string LicensingErrorMessage { get => throw new InvalidOperationException("SeriesDocumentViewModel class should not use LicensingErrorMessage property."); set => throw new InvalidOperationException("SeriesDocumentViewModel class should not use LicensingErrorMessage property."); }
        public virtual bool IsDisplayed { get => throw new InvalidOperationException("SeriesDocumentViewModel class should not use IsDisplayed property."); set => throw new InvalidOperationException("SeriesDocumentViewModel class should not use IsDisplayed property."); }
        public IDocumentType DocumentType { get; set; }
        public Guid Id => Model.Id;
        public virtual string DocumentName => throw new NotImplementedException();
        /// <summary>
        /// Model is the same object as SeriesDocumentModel, exposed through IDocumentModel, and Id
        /// is read from it.
        /// </summary>
        public IDocumentModel Model => SeriesDocumentModel;
        public virtual SeriesDocumentModel SeriesDocumentModel => throw new NotImplementedException();
        public int UniqueId => SeriesDocumentModel.UniqueId;


        /// <summary>
        /// Defaults for documents without hardware acceleration: the getter returns false and the
        /// setter throws NotSupportedException. A caller that sets it without first checking
        /// SupportsHardwareAcceleration gets an exception.
        /// </summary>
        public virtual bool SupportsHardwareAcceleration => false;
        public virtual bool UseHardwareAcceleration
        {
            get => false;
            set => throw new NotSupportedException();
        }
        public virtual string DecimationItemsText => throw new InvalidOperationException("SeriesDocumentViewModel class should not use DecimationItemsText property.");
        public virtual bool DisplayDecimation => throw new InvalidOperationException("SeriesDocumentViewModel class should not use DisplayDecimation property."); 
        public virtual TimeRange GlobalTimeRange { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public virtual LantariaQuality GlobalQuality { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public virtual IEnumerable<string> QualityErrors { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        /// <summary>
        /// The new mode is stored before it is passed to SeriesDocumentModel, so the field keeps
        /// the value even if that call throws. It does throw when no subclass supplies
        /// SeriesDocumentModel.
        /// </summary>
        public ChannelIdentificationDisplayModeDefinition ChannelIdentificationDisplayModeDefinition 
        { get => _channelIdentificationDisplayModeDefinition; 
            set {
                _channelIdentificationDisplayModeDefinition = value; 
                SeriesDocumentModel.HandleChannelIdentificationDisplayModeChanged(value); 
            }
        }
        /// <summary>
        /// Starts as Auto until a caller sets another mode. This initial value is not pushed to the
        /// model.
        /// </summary>
        private ChannelIdentificationDisplayModeDefinition _channelIdentificationDisplayModeDefinition = ChannelIdentificationDisplayModeDefinition.Auto;

       /// <summary>
       /// Only raises QualityErrorsUpdateNeeded; recomputing the errors is left to whoever listens
       /// for that event.
       /// </summary>
       public void UpdateQualityErrors() { NotifyQualityErrorsUpdateNeeded(); }

        /// <summary>
        /// Subclasses override both methods to attach and detach the wrapped view model's events;
        /// the base versions throw.
        /// </summary>
        public virtual void RegisterPlotViewModelEvents()
        {
            throw new NotImplementedException();
        }

        public virtual void UnregisterPlotViewModelEvents()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These helpers are protected so subclasses can re-raise their wrapped model's changes.
        /// The name event carries DocumentName as it reads at the moment the event is raised.
        /// </summary>
        protected void NotifyDocumentNameChanged() { DocumentNameChanged?.Invoke(this, new EventArgs<string>(DocumentName)); }
        protected void NotifyGlobalTimeRangeChanged() { GlobalTimeRangeChanged?.Invoke(this, EventArgs.Empty); }
        protected void NotifyGlobalQualityChanged() { GlobalQualityChanged?.Invoke(this, EventArgs.Empty); }
        protected void NotifyDecimationInformationChanged() { DecimationInformationChanged?.Invoke(this, EventArgs.Empty); }
        protected void NotifyQualityErrorsChanged() { QualityErrorsChanged?.Invoke(this, EventArgs.Empty); }
        private void NotifyQualityErrorsUpdateNeeded() { QualityErrorsUpdateNeeded?.Invoke(this, EventArgs.Empty); }
        private void NotifyIsLicensedChanged() { IsLicensedChanged?.Invoke(this, EventArgs.Empty); }
    }
}
