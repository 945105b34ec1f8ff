/*
 * Backs a frequency-span dialog by wrapping a FrequencySpanParameters object and listening weakly
 * to its property changes. On each change it rechecks whether OK may run and picks a diagram. The
 * diagram comes from a static table of FrequencySpanImage entries: the first entry whose notch,
 * low-pass and high-pass flags match the parameters wins. OK only sets DialogResult to true. The
 * availability flags and value lists are fixed at construction for the view to bind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

using Prism.Commands;

namespace Lantaria.Configurators.Common.Views.FrequencySpan
{
   public class FrequencySpanDialogViewModel : LantariaViewModel, ICustomDialogViewModel
   {
      #region Properties
      public FrequencySpanParameters Parameters { get; }

      /// <summary>
      /// Null until HandleOk sets it to true; nothing in this class sets it to false.
      /// </summary>
      public Nullable<bool> DialogResult
      {
         get => GetValue<Nullable<bool>>(nameof(DialogResult));
         set => SetValue(value, nameof(DialogResult));
      }

      public DelegateCommand OkCommand { get; }

      public PhysicalQuantity FrequencyPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Frequency;

      public PhysicalQuantity FilterSlopePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.FilterSlope;

      public bool Iso2954CompatibleAvailable
      {
         get;
      }

      public bool NotchFilterAvailable
      {
         get;
      }

      public bool HighPassAvailable
      {
         get;
      }

      public IEnumerable<PhysicalValue> PossibleCutOffFrequencyAttenuation
      {
         get;
      }

      public IEnumerable<PhysicalValue> PossibleNotchFilterFrequencies
      {
         get;
      }

      public FrequencySpanImage FrequencySpanImage
      {
         get => GetValue<FrequencySpanImage>(nameof(FrequencySpanImage));
         private set => SetValue(value, nameof(FrequencySpanImage));
      }

      /// <summary>
      /// Selects the localized text CancelButtonText returns: Close when true, Cancel when false.
      /// </summary>
      public bool IsNonEditable
      {
         get;
         set;
      }

      public string CancelButtonText
      {
         get => IsNonEditable ? ch.AlraBex.Lantaria.Localization.Clients.Common.Common.Close : ch.AlraBex.Lantaria.Localization.Clients.Common.Common.Cancel;
      }
      #endregion

      /// <summary>
      /// Eight entries, each combination of the three flags (notch, low-pass, high-pass) once, so
      /// for FrequencySpanParameters exactly one entry matches and the order does not matter there.
      /// </summary>
      private static readonly List<FrequencySpanImage> _frequencySpanImages = new List<FrequencySpanImage>()
      {
         new FrequencySpanImage("/Configurators.Common;component/Images/NoFilter.svg", false, false, true),
         new FrequencySpanImage("/Configurators.Common;component/Images/OnlyLowPassEnabled.svg", false, true, false),
         new FrequencySpanImage("/Configurators.Common;component/Images/CutoffDisabled.svg", false, false, false),
         new FrequencySpanImage("/Configurators.Common;component/Images/WithNotch_LowPass_HighPass.svg", true, true, true),
         new FrequencySpanImage("/Configurators.Common;component/Images/WithNotch_LowPass.svg", true, true, false),
         new FrequencySpanImage("/Configurators.Common;component/Images/WithNotch_OnlyHighPass.svg", true, false, false),
         new FrequencySpanImage("/Configurators.Common;component/Images/OnlyLowPass_HighPass.svg", false, true, true),
         new FrequencySpanImage("/Configurators.Common;component/Images/WithNotch_HighPass.svg", true, false, true),
      };
      #region Constructor
      public FrequencySpanDialogViewModel(FrequencySpanParameters frequencySpanParameters, bool iso2954CompatibleAvailable, bool notchFilterAvailable, bool highPassAvailable, IEnumerable<PhysicalValue> possibleCutOffFrequencyAttenuation, IEnumerable<PhysicalValue> possibleNotchFilterFrequencies, bool isNonEditable)
      {
         // A weak subscription, so the parameters object holding this handler does not keep the
         // view model alive after the dialog closes.
         WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(frequencySpanParameters, "PropertyChanged", ParametersPropertiesChanged);
         this.Parameters = frequencySpanParameters;
         // Prism's DelegateCommand does not requery by itself; CanExecute is rechecked when
         // ParametersPropertiesChanged calls RaiseCanExecuteChanged.
         OkCommand = new DelegateCommand(HandleOk, HandleCanExecuteOk);
         Iso2954CompatibleAvailable = iso2954CompatibleAvailable;
         NotchFilterAvailable = notchFilterAvailable;
         HighPassAvailable = highPassAvailable;
         PossibleCutOffFrequencyAttenuation = possibleCutOffFrequencyAttenuation;
         PossibleNotchFilterFrequencies = possibleNotchFilterFrequencies;
         IsNonEditable = isNonEditable;
         // Picks the initial diagram, since no property change has fired yet for the starting
         // values.
         UpdateFrequencySpanImage();
      }
      #endregion

      private void HandleOk()
      {
         DialogResult = true;
      }

      /// <summary>
      /// OK is enabled only when the parameters report no error text; a null Parameters also counts
      /// as no error.
      /// </summary>
      private bool HandleCanExecuteOk()
      {
         return string.IsNullOrEmpty(Parameters?.Error);
      }

      /// <summary>
      /// Runs for every property change of the parameters, whatever the property name, so the OK
      /// state and the diagram both follow any edit.
      /// </summary>
      private void ParametersPropertiesChanged(object sender, EventArgs e)
      {
         OkCommand.RaiseCanExecuteChanged();
         UpdateFrequencySpanImage();
      }

      private void UpdateFrequencySpanImage()
      {
         // Example: no notch frequency, low-pass on and high-pass off picks
         // OnlyLowPassEnabled.svg.
         FrequencySpanImage = _frequencySpanImages.FirstOrDefault(mi => mi.IsApplicable(Parameters));
      }
   }

   public class FrequencySpanImage
   {
      public string ImagePath { get; }

      public bool IsLowPassEnabled { get; }

      public bool IsHighPassEnabled { get; }

      public bool HasNotchFilter { get; }

      public FrequencySpanImage(string imagePath, bool hasNotchFilter, bool isLowPassEnabled, bool isHighPassEnabled)
      {
         ImagePath = imagePath;
         HasNotchFilter = hasNotchFilter;
         IsLowPassEnabled = isLowPassEnabled;
         IsHighPassEnabled = isHighPassEnabled;
      }

      /// <summary>
      /// The notch counts as present whenever NotchFilterFrequency is non-null, and both cutoff
      /// flags must equal this entry's flags exactly.
      /// </summary>
      public bool IsApplicable(FrequencySpanParameters parameters)
      {
         return (parameters.NotchFilterFrequency == null && !HasNotchFilter || parameters.NotchFilterFrequency != null && HasNotchFilter) &&
                parameters.HighPassEnabled == IsHighPassEnabled &&
                parameters.LowPassEnabled == IsLowPassEnabled;
      }

      /// <summary>
      /// Cutoff parameters carry no notch setting, so only notch-free entries match; for example,
      /// both cutoffs on matches OnlyLowPass_HighPass.svg.
      /// </summary>
      public bool IsApplicable(CutoffFrequenciesParameters cutoffFrequenciesParameters)
      {
         return !HasNotchFilter &&
                cutoffFrequenciesParameters.HighPassEnabled == IsHighPassEnabled &&
                cutoffFrequenciesParameters.LowPassEnabled == IsLowPassEnabled;
      }
   }
}
