using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace Lantaria.Configurators.Common.Views.ConsistencyChecks
{
    /// <summary>
    /// The view model for one item of the list showing the result to a storage checks
    /// </summary>
    public class ValidationResultViewModel : LantariaViewModel
    {
        #region Public properties

        /// <summary>
        /// Gets the URI of the icon associated to this result
        /// </summary>
        public Uri IconUri { get; }
        
        /// <summary>
        /// Gets the consistency checks result
        /// </summary>
        public ValidationResult ValidationResult { get; }

        /// <summary>
        /// Gets the viewmodel that owns this viewmodel
        /// </summary>
        public ConsistencyChecksViewerViewModel ParentViewModel { get; }

        /// <summary>
        /// Gets the displayed string of the configurationNode at the origin of the validation result
        /// </summary>
        public string SourceText { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds a new instance of the <see cref="ValidationResultViewModel"/> class.
        /// </summary>
        /// <param name="validationResult">The storage check result that will be displayed by the built viewmodel</param>
        /// <param name="parentViewModel">The consistency checks viewer using the built viewmodel</param>
        public ValidationResultViewModel(ValidationResult validationResult, ConsistencyChecksViewerViewModel parentViewModel)
        {
            // The result and parent are stored before the icon switch, so they are already set if
            // an unknown level throws below.
            ValidationResult = validationResult;
            ParentViewModel = parentViewModel;

            // Update the result icon
            switch (validationResult.Level)
            {
                // Both error levels share one icon; the list does not distinguish unchangeable
                // errors visually.
                case ValidationResultLevel.ActivationError:
                case ValidationResultLevel.SavingError:
                    IconUri = new Uri(global::StringTable.Get("CCVCEZOIXT"));
                    break;
                case ValidationResultLevel.Warning:
                    IconUri = new Uri(global::StringTable.Get("CCJWKWFIYX"));
                    break;
                case ValidationResultLevel.Information:
                    IconUri = new Uri(global::StringTable.Get("CCZDLAMMLZ"));
                    break;
                default:
                    // Any level outside Error, UnchangeableError, Warning and Info aborts
                    // construction, so a new level needs its own case here.
                    throw new ArgumentOutOfRangeException();
            }

            // The source node may be null, in which case the source's own ToString text is used
            // further down.
            IConfigurationNode validationSource = validationResult.ValidationSource.Node;
            if (validationSource != null)
            {
                if (GetPrimaryConfigurationView(validationSource) != null)
                {
                    IEnumerable<IConfigurationNode> nodesToDisplayStringFor;
                    // The path is built in the hardware view, with the data storage and machinery
                    // views passed after it, and node types listed in the default
                    // consistency-check set are filtered out of the path.
                    SourceText = validationSource.GetStringHierarchy(
                        ConfigurationView.Hardware,
                        global::StringTable.Get("CCRZNJALNK"),
                        true,
                        false,
                        false,
                        n => !ConfigurationNodeHierarchicalFilters.DefaultConsistencyChecksDisplayedNodeTypes.Any(nodeTypeToHide => n.Type.Is(nodeTypeToHide)),
                        false,
                        out nodesToDisplayStringFor,
                        null,
                        ConfigurationView.DataStorage,
                        ConfigurationView.Machinery);
                }
                else
                {
                    SourceText = validationResult.ValidationSource.ToString();
                }
            }

            // Fallback for a null source node or an empty hierarchy string, so SourceText always
            // holds some text for display and search.
            if (string.IsNullOrEmpty(SourceText))
            {
                SourceText = validationResult.ValidationSource.ToString();
            }
        }

        #endregion

        #region Public methods

        /// <summary>Whether the search text is part of the storage check result display string (case-insensitive check)</summary>
        /// <param name="stringToSearch">The string to search in this source</param>
        public bool SearchText(string stringToSearch)
        {
            // A match in either the formatted message or the source text is enough to keep the
            // item visible.
            return ValidationResult.Message.FormattedMessage.SearchCaseInsensitive(stringToSearch) 
                   || SourceText.SearchCaseInsensitive(stringToSearch);
        }

        #endregion

        #region Private methods

        // return the view in which the node is primarly available
        private static ConfigurationView GetPrimaryConfigurationView(IConfigurationNode configurationNode)
        {
            // The hardware view wins whenever the node has one; otherwise the first view reported
            // is used, or the enum default if none is reported.
            var views = new List<ConfigurationView>();
            configurationNode.GetViews(views);
            return views.Contains(ConfigurationView.Hardware) 
                ? ConfigurationView.Hardware 
                : views.FirstOrDefault();
        }

        #endregion
    }
}
