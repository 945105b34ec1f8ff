/*
 * Base view model for one wizard page, holding its texts, button permissions and visibility as
 * change-notifying values, and sending navigation to the parent wizard view model. Next and Finish
 * are enabled only while the page has no validation errors, recomputed at construction and
 * whenever errors change. Selecting or deselecting the page calls Activate or Deactivate, and each
 * Show flag can be overridden by a matching nullable Enforce value.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;
using System.Collections;

namespace ch.AlraBex.Lantaria.Wpf.Wizard
{
    public abstract class LantariaWizardPageViewModel<T> : LantariaViewModel where T : class
    {
        protected LantariaWizardPageViewModel(LantariaWizardViewModel<T> parentViewModel)
        {
            ParentViewModel = parentViewModel;
            // Back and Cancel start allowed, Next and Finish take their state from the current
            // errors on the next line, and all four button texts start null.
            AllowCancel = AllowBack = true;
            RefreshAllowNextFinish();
            ShowFooter = true;
            ShowCancel = true;
            BackButtonText = NextButtonText = CancelButtonText = FinishButtonText = null;
        }

        /// <summary>
        /// Set once in the constructor and used for every navigation call from the page.
        /// </summary>
        public LantariaWizardViewModel<T> ParentViewModel { get; }

        public string? Title
        {
            get => GetValue<string?>(nameof(Title));
            set => SetValue(value, nameof(Title));
        }

        public string? Summary
        {
            get => GetValue<string?>(nameof(Summary));
            set => SetValue(value, nameof(Summary));
        }

        public string? NextButtonText
        {
            get => GetValue<string?>(nameof(NextButtonText));
            set => SetValue(value, nameof(NextButtonText));
        }

        public string? BackButtonText
        {
            get => GetValue<string?>(nameof(BackButtonText));
            set => SetValue(value, nameof(BackButtonText));
        }

        public string? FinishButtonText
        {
            get => GetValue<string?>(nameof(FinishButtonText));
            set => SetValue(value, nameof(FinishButtonText));
        }

        public string? CancelButtonText
        {
            get => GetValue<string?>(nameof(CancelButtonText));
            set => SetValue(value, nameof(CancelButtonText));
        }

        public bool AllowBack
        {
            get => GetValue<bool>(nameof(AllowBack));
            set => SetValue(value, nameof(AllowBack));
        }

        public bool AllowCancel
        {
            get => GetValue<bool>(nameof(AllowCancel));
            set => SetValue(value, nameof(AllowCancel));
        }

        public bool AllowFinish
        {
            get => GetValue<bool>(nameof(AllowFinish));
            set => SetValue(value, nameof(AllowFinish));
        }

        public bool AllowNext
        {
            get => GetValue<bool>(nameof(AllowNext));
            set => SetValue(value, nameof(AllowNext));
        }

        public bool IsSelected
        {
            get => GetValue<bool>(nameof(IsSelected));
            set
            {
                // Activate or Deactivate runs only when SetValue returns true, so setting a page
                // to the selection state it already has does not activate or deactivate it again.
                if (SetValue(value, nameof(IsSelected)))
                    if (value)
                        Activate();
                    else
                        Deactivate();
            }
        }

        public bool ShowBack
        {
            // A non-null EnforceShowBack wins over the stored value: for example, EnforceShowBack
            // false hides Back even after ShowBack is set true, while null falls back to the
            // stored value. The other Show properties follow the same rule.
            get => EnforceShowBack ?? GetValue<bool>(nameof(ShowBack));
            set => SetValue(value, nameof(ShowBack));
        }

        public bool ShowCancel
        {
            get => EnforceShowCancel ?? GetValue<bool>(nameof(ShowCancel));
            set => SetValue(value, nameof(ShowCancel));
        }

        public bool ShowFinish
        {
            get => EnforceShowFinish ?? GetValue<bool>(nameof(ShowFinish));
            set => SetValue(value, nameof(ShowFinish));
        }

        public bool ShowNext
        {
            get => EnforceShowNext ?? GetValue<bool>(nameof(ShowNext));
            set => SetValue(value, nameof(ShowNext));
        }

        public bool ShowFooter
        {
            get => EnforceShowFooter ?? GetValue<bool>(nameof(ShowFooter));
            set => SetValue(value, nameof(ShowFooter));
        }

        public bool? EnforceShowBack
        {
            get => GetValue<bool?>(nameof(EnforceShowBack));
            set => SetValue(value, nameof(EnforceShowBack));
        }

        public bool? EnforceShowCancel
        {
            get => GetValue<bool?>(nameof(EnforceShowCancel));
            set => SetValue(value, nameof(EnforceShowCancel));
        }

        public bool? EnforceShowFinish
        {
            get => GetValue<bool?>(nameof(EnforceShowFinish));
            set => SetValue(value, nameof(EnforceShowFinish));
        }

        public bool? EnforceShowNext
        {
            get => GetValue<bool?>(nameof(EnforceShowNext));
            set => SetValue(value, nameof(EnforceShowNext));
        }

        public bool? EnforceShowFooter
        {
            get => GetValue<bool?>(nameof(EnforceShowFooter));
            set => SetValue(value, nameof(EnforceShowFooter));
        }

        /// <summary>
        /// A null or empty property name yields null instead of the base result, so this call
        /// reports no object-level errors.
        /// </summary>
        public override IEnumerable GetErrors(string? propertyName)
        {
            if (string.IsNullOrEmpty(propertyName)) return null;
            return base.GetErrors(propertyName);
        }

        protected override void HandleErrorsChanged(string propertyName)
        {
            base.HandleErrorsChanged(propertyName);
            // Keeps AllowNext and AllowFinish matched to HasErrors each time a property's errors
            // change.
            RefreshAllowNextFinish();
        }

        /// <summary>
        /// Derived pages navigate only through the parent wizard view model given at construction.
        /// </summary>
        protected void GoForward()
        {
            ParentViewModel.GoForward();
        }

        protected void GoBackward()
        {
            ParentViewModel.GoBackward();
        }

        private void RefreshAllowNextFinish()
        {
            // Both flags share one value, so any error disables Next and Finish together.
            AllowNext = AllowFinish = !HasErrors;
        }
    }
}
