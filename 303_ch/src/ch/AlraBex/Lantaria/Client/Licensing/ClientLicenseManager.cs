using System;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Client.Licensing
{
    /// <summary>
    /// The license manager for the CymeDor application.<br/>
    /// This class performs all check related to the CymeDor module license.
    /// </summary>
    public class ClientLicenseManager
    {
        #region Logger

        /// <summary>
        /// Logs the exceptions that IsMimicLicensed catches.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("CymeDor.Client.Licensing.ClientLicenseManager");

        #endregion

		#region Constants

		/// <summary>
		/// Size in pixels of the licensing popup font.
		/// </summary>
		private const float POPUP_FONT_SIZE = 8;

		/// <summary>
		/// The width of the popup in pixels.
		/// </summary>
		private const int POPUP_WIDTH = 300;

		/// <summary>
		/// The height of the popup in pixels.
		/// </summary>
		private const int POPUP_HEIGHT = 100;

		/// <summary>
		/// The visible time of the popup in milliseconds.
		/// </summary>
		private const int POPUP_VISIBLE_SPAN = 5000;

		#endregion

		#region Fields

		/// <summary>
        /// The cache component license managers.
        /// </summary>
        static private Dictionary<string, List<IComponentLicenseManager>> m_components = new Dictionary<string, List<IComponentLicenseManager>>();

		/// <summary>
		/// The license popup.
		/// </summary>
		static private NPopupNotify m_notifyPopup;

		/// <summary>
		/// Thread-safe message queue
		/// </summary>
		static private Queue<KeyValuePair<string, Control>> m_messageQueue = new Queue<KeyValuePair<string, Control>>();

		#endregion

		/// <summary>
		/// The popup is created once per process and reused for every message.
		/// </summary>
		static ClientLicenseManager()
		{
			InitNotifyPopup();
		}

        #region Private methodss

		
		/// <summary>
		/// Initializes the notify_popup property.
		/// </summary>
		static private void InitNotifyPopup()
		{
			m_notifyPopup = new NPopupNotify();

			// Set the font of the popup
			m_notifyPopup.Font = new Font(LocalizationHelper.GetString("Candara"), POPUP_FONT_SIZE); 

		    // Adapt the size of the popup according to its content
            m_notifyPopup.PreserveLastBounds = false;

			// Set the text of the caption
			m_notifyPopup.Caption.Content.Text = LocalizationHelper.GetString("License Info ...");
			// Closing a popup shows the next queued message, which keeps messages appearing one at
			// a time.
			m_notifyPopup.Closed += OnPopupClosed;

		    m_notifyPopup.Content.TextMargins = new NPadding(0, 4, 0, 0);
		}

        /// <summary>
        /// Gets the specified <see cref="IComponentLicenseManager"/>  for a given type of class.
        /// </summary>
        /// <param name="package">The assembly of a type.</param>
        /// <returns>An instance of <see cref="IComponentLicenseManager"/>.</returns>
        private static IEnumerable<IComponentLicenseManager> GetComponentLicenseManager(Assembly package)
        {
            // verify if the assembly exists or if it is already in the cache
            if ((package != null) ) 
            {
                // Assemblies are cached by full name; a null loader result is not cached, so
                // loading is tried again next time.
                if (m_components.ContainsKey(package.FullName))
                {
                    return m_components[package.FullName];
                }

            	// load the component from file if none is present in the cache
            	List<IComponentLicenseManager> components = ComponentLoader.LoadComponents<IComponentLicenseManager>(package);
            	// add it to the cache if already
            	if (components != null)
                {
                	m_components[package.FullName] = components;
                    return components;
                }
            }

            // Returned for a null assembly or a failed load; the Is* checks then throw
            // NullReferenceException in their foreach.
            return null;
        }

        /// <summary>
        /// Retrieves a standard license exception error message 
        /// 
        /// </summary>
        /// <returns>A localized error message for a feature that is not licensed. </returns>
        private static string GetLocalizedStandardFeatureErrorMessage(string featureName, string productName)
        {
            return LocalizationHelper.GetString("The feature \"{0}\" of the product {1} you are trying to use is not licensed.", featureName, productName);
        }

        /// <summary>
        /// Retrieves a generic license exception error message (Default).
        /// </summary>
        /// <returns>A localized error message for a generic license exception.</returns>
        private static string GetDefaultLocalizedStandardLicenseExceptionErrorMessage()
        {
            return LocalizationHelper.GetString("The license does not allow to perform this operation.");
        }

        /// <summary>
        /// Displays a popup notifying the user a license error occurred.
        /// </summary>
        private static void DisplayPopupMessage(string message, Control control)
        {
	        // Empty messages are dropped, so the queue can still advance without showing a popup.
	        if (string.IsNullOrEmpty(message))
	        {
				return;
	        }

			// Set the content of the popup
			NImageAndTextItem nImageAndTextItem = m_notifyPopup.Content;
			nImageAndTextItem.TextMargins    = new NPadding(0, 1, 0, 0);
            // The two trailing newlines leave space under the text inside the fixed-height popup.
            nImageAndTextItem.Text           = LocalizationHelper.GetString("{0}\n\n", message);

			// Set the General params of the popup
			m_notifyPopup.AutoHide               = true;
			m_notifyPopup.VisibleSpan            = POPUP_VISIBLE_SPAN;
			m_notifyPopup.Opacity                = 255;
			m_notifyPopup.Animation              = PopupAnimation.Slide;
			m_notifyPopup.AnimationDirection     = PopupAnimationDirection.TopToBottom;
			m_notifyPopup.VisibleOnMouseOver     = true;
			m_notifyPopup.FullOpacityOnMouseOver = true;
			m_notifyPopup.AnimationInterval      = 10;
			m_notifyPopup.AnimationSteps         = 20;
			m_notifyPopup.Content.TextAlign      = ContentAlignment.TopLeft;

			// Adapt the size of the popup to its content
		    Size popupSize = new Size(POPUP_WIDTH, POPUP_HEIGHT);
		    // Only the size counts here; the popup chooses its own position.
		    m_notifyPopup.PreferredBounds = new Rectangle(new Point(0, 0), popupSize);

		    // NPopupNotify does not derive its preferred size from the AutoHide property nor from the settings for the layout,
            // so the size is set explicitly above.

		    // Use the same theme than the last visible form (to avoid having a dark popup on the light blue CymeDor main form)
			m_notifyPopup.Palette.Copy(NUIManager.Palette);    

			// The control argument is not used when the popup is shown.
			m_notifyPopup.Show();

        }

		/// <summary>
		/// Adds a licence exception to the message queue.
		/// </summary>
		/// <param name="errorMessage">The error message</param>
		/// <param name="control">The control associated to the license exception.</param>
		static private void DisplayLicenseExceptionMessage(string errorMessage, Control control)
		{
			// Thread safe access to the message queue
		    lock (m_messageQueue)
		    {
				// Enqueue new message
				m_messageQueue.Enqueue(new KeyValuePair<string, Control>(errorMessage, control));

		        // Show a popup if there is no  message currently being displayed AND if the message queue contains just one message
		        if ((m_messageQueue.Count == 1) && (!m_notifyPopup.IsDisplayed))
		        {
		            // Get the first element of the message queue
		            KeyValuePair<string, Control> exceptionInformation = m_messageQueue.Dequeue();

					// Display the message
		            DisplayPopupMessage(exceptionInformation.Key, exceptionInformation.Value);
		        }
		    }
		}

        #endregion

        #region Checks
        /// <summary>
        /// Indicates if the specified module is properly licensed.
        /// </summary>
        /// <param name="module">The explicit instance that represents the module.</param>
        /// <returns>true if the module is properly licensed, false otherwise.</returns>
        public static bool IsLicensedModule(Assembly module)
        {
            // All managers must agree; an empty manager list counts as licensed.
            bool isLicensed = true;
            foreach (IComponentLicenseManager licenseManager in GetComponentLicenseManager(module))
            {
                isLicensed &= licenseManager.IsLicensedModule();
            }
            return isLicensed;
        }

        /// <summary>
        /// Indicates if the specified plot type is properly licensed.
        /// </summary>
        /// <param name="module">The package containing the specified plot type.</param>
        /// <param name="plotType">The plot type.</param>
        /// <returns>true if the plot type is properly licensed, false otherwise.</returns>
        public static bool IsLicensedPlot(Assembly module, Type plotType)
        {
            bool isLicensed = true;
            foreach (IComponentLicenseManager licenseManager in GetComponentLicenseManager(module))
            {
                isLicensed &= licenseManager.IsLicensedPlot(plotType);
            }
            return isLicensed;
        }

        /// <summary>
        /// Indicates if the specified document type is properly licensed.
        /// </summary>
        /// <param name="module">The module containing the specified document type.</param>
        /// <param name="documentType">The document type.</param>
        /// <returns>true if the document type is properly licensed, false otherwise.</returns>
        public static bool IsLicensedDocument(Assembly module, Type documentType)
        {
            bool isLicensed = true;
            foreach (IComponentLicenseManager licenseManager in GetComponentLicenseManager(module))
            {
                isLicensed &= licenseManager.IsLicensedDocument(documentType);
            }
            return isLicensed;
        }

        /// <summary>
        /// Checks only the product described by LantariaProductInfoParser.Instance; any other exception
        /// type propagates.
        /// </summary>
        public static bool IsMimicLicensed()
        {
            try
            {
                LicenseManager.Validate(LantariaProductInfoParser.Instance);
                return true;
            }
            catch (LicenseNotFoundException e)
            {
                _logger.Error(e);
                return false;
            }
            catch (ArgumentNullException e)
            {
                _logger.Error(e);
                return false;
            }
            catch (LicenseException e)
            {
                _logger.Error(e);
                return false;
            }
        }

        /// <summary>
        /// From the given license exception retrieves the data restriction flags (if any)
        /// </summary>
        /// <param name="licenseException">The license exception.</param>
        /// <returns>A flags describing which operations are not available for the given license exception</returns>
        public static DataImportationRestriction GetDataRestrictionInfoFromLicenseException(LicenseException licenseException)
        {
            // Only error items for this product are used; features of other products are ignored.
            DataImportationRestriction restriction = DataImportationRestriction.None;
            if ((licenseException != null) && licenseException.ContainsFeatureInformation)
            {
                foreach (var errorItem in licenseException.ErrorItems)
                {
                    if (errorItem.ProductGuid == LantariaProductInfoParser.Instance.Guid)
                    {
                        // The integer feature is cast to this product's feature enum; values not
                        // listed add no flag.
                        var feature = (LantariaProductInfoParser.LantariaFeature)(errorItem.ProductFeature);
                        switch (feature)
                        {
                            case LantariaProductInfoParser.LantariaFeature.StaticData:
                                restriction |= DataImportationRestriction.StaticData;
                                break;
                            case LantariaProductInfoParser.LantariaFeature.DataLive:
                                restriction |= DataImportationRestriction.DataLive;
                                break;
                            case LantariaProductInfoParser.LantariaFeature.DynamicData:
                                restriction |= DataImportationRestriction.DynamicData;
                                break;
                            case LantariaProductInfoParser.LantariaFeature.DataDbRead:
                                restriction |= DataImportationRestriction.DataDbRead;
                                break;
                            default: break;
                        }
                    }
                }
            }

            return restriction;
        }

        /// <summary>
        /// Gets the license exception message.
        /// </summary>
        /// <param name="restriction">The provided license restriction.</param>
        public static string GetLicenseExceptionMessage(DataImportationRestriction restriction)
        {
            // Each line needs a pair of flags, one source (live or database) with one kind (static
            // or dynamic); e.g. DataLive | StaticData gives a single line.
            if (restriction == DataImportationRestriction.None)
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder();

            if (((restriction & DataImportationRestriction.DataLive) == DataImportationRestriction.DataLive) && ((restriction & DataImportationRestriction.StaticData) == DataImportationRestriction.StaticData))
            {
                builder.AppendFormat("{0} only", LocalizationHelper.GetString("Realtime Alarm (Static)"));
                builder.Append("\n");
            }
            if (((restriction & DataImportationRestriction.DataDbRead) == DataImportationRestriction.DataDbRead) && ((restriction & DataImportationRestriction.StaticData) == DataImportationRestriction.StaticData))
            {
                builder.AppendFormat("{0} only", LocalizationHelper.GetString("Import Alarm Data with Database (T-Data)"));
                builder.Append("\n");
            }
            if (((restriction & DataImportationRestriction.DataLive) == DataImportationRestriction.DataLive) && ((restriction & DataImportationRestriction.DynamicData) == DataImportationRestriction.DynamicData))
            {
                builder.AppendFormat("{0} only", LocalizationHelper.GetString("Realtime Waveforms (Dynamic)"));
                builder.Append("\n");
            }
            if (((restriction & DataImportationRestriction.DataDbRead) == DataImportationRestriction.DataDbRead) && ((restriction & DataImportationRestriction.DynamicData) == DataImportationRestriction.DynamicData))
            {
                builder.AppendFormat("{0} only", LocalizationHelper.GetString("Import Waveform Data with Database (T-Data)"));
                builder.Append("\n");
            }

            // The closing sentence is always added, so any restriction other than None gives a
            // non-empty message.
            builder.Append(LocalizationHelper.GetString("The current license does not allow to perform the requested operation"));

            return builder.ToString();
        }

        /// <summary>
        /// Displays a popup message associated to the given data restriction.
        /// </summary>
        /// <param name="restriction">The given data restriction.</param>
        /// <param name="control">The Lantaria control displaying the exception</param>
        public static void DisplayLicenseExceptionMessage(DataImportationRestriction restriction, Control control)
        {
            if (restriction != DataImportationRestriction.None)
            {
                string message = GetLicenseExceptionMessage(restriction);
                // GetLicenseExceptionMessage never returns empty for a restriction other than
                // None, so this fallback does not run.
                if (string.IsNullOrEmpty(message))
                {
                    // No message has been found
                    message = GetDefaultLocalizedStandardLicenseExceptionErrorMessage();
                }
                DisplayLicenseExceptionMessage(message, control);
            }
        }

        /// <summary>
        /// Gets an error message based on a specified license exception.
        /// </summary>
        /// <param name="licenseException">The license exception</param>
        /// <returns>A localized string describing the license exception</returns>
        public static string GetLicenseExceptionMessage(LicenseException licenseException)
        {
            string message = string.Empty;
            if (licenseException != null)
            {
                if (licenseException.ContainsFeatureInformation)
                {
                    message = GetLicenseExceptionMessage(GetDataRestrictionInfoFromLicenseException(licenseException));
                    // An empty result means no known data feature matched; the product's own
                    // feature name is used instead, or the message stays empty when no parser is
                    // found.
                    if (string.IsNullOrEmpty(message))
                    {
                        IProductInfoParser parser = LicenseManager.GetProductInfoParser(licenseException.ProductGuid);

                        if (parser != null)
                        {
                            message = GetLocalizedStandardFeatureErrorMessage(parser.GetFeatureName(licenseException.ProductFeature), parser.Name);
                        }
                    }
                }
                else
                {
                    message = GetDefaultLocalizedStandardLicenseExceptionErrorMessage();
                }
            }
            return message;
        }

        /// <summary>
        /// Displays a license exception error message in a popup.
        /// </summary>
        /// <param name="licenseException">The license exception.</param>
        /// <param name="control">The control raising the exception</param>
        public static void DisplayLicenseExceptionMessage(LicenseException licenseException, Control control)
        {
            if (licenseException == null)
            {
                return;
            }

            DisplayLicenseExceptionMessage(GetLicenseExceptionMessage(licenseException), control);
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// The lock matches DisplayLicenseExceptionMessage so that queueing and dequeuing cannot
        /// interleave.
        /// </summary>
        static private void OnPopupClosed(object sender, EventArgs e)
		{
			lock (m_messageQueue)
			{
				// Check if other license exception messages are present in the message queue and show them to the user
				if (m_messageQueue.Count > 0)
				{
					// Only one message is shown per close; the next close event shows the
					// following one.
					KeyValuePair<string, Control> exceptionInformation = m_messageQueue.Dequeue();
					DisplayPopupMessage(exceptionInformation.Key, exceptionInformation.Value);
				}
			}
		}

		#endregion
	}
}
