/*
 * Central access to localized strings, bitmaps and transaction messages through one lazily created
 * ResourceManager. ResourceString must be set to the resource base name before the first lookup;
 * the manager is then built against the entry assembly and cached, or replaced directly through
 * the setter. String lookups format the found text with the current Lantaria culture and return a
 * "missing in resource file" marker when a string is absent. It also raises a static event when
 * system parameters change and loads animated cursors.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using Lantaria.Winform;

namespace ch.AlraBex.Lantaria
{
    public static class LocalizationHelper
    {
        #region Variables

        private static readonly Logger m_log = LoggerProvider.GetLogger("LocalizationHelper");
        /// <summary>
        /// Null until first use or after a failed creation, so each later access retries.
        /// </summary>
        private static ResourceManager m_resourceManager;
        private static string m_resourceString;

        #endregion

        #region Properties

        public static CultureInfo CultureInfo
        {
            get
            {
                return LantariaCultureInfo.CurrentCulture;
            }
        }

        public static ResourceManager CurrentResourceManager
        {
            get
            {
                if (m_resourceManager == null)
                {
                    try
                    {
                        // A null ResourceString makes this throw ArgumentNullException, which is
                        // logged below.
                        m_resourceManager = new ResourceManager(m_resourceString, ExecutionContext.Instance.EntryAssembly);
                    }
                    catch (ArgumentNullException e)
                    {
                        m_log.Error(e);
                        m_resourceManager = null;
                    }
                }
                return m_resourceManager;
            }
            set { m_resourceManager = value; }
        }

        #endregion

        #region Member Methods

        public static string ResourceString
        {
            get { return m_resourceString; }
            set { m_resourceString = value; }
        }
        #endregion

        public static void NotifySystemParamsChange()
        {
            if (SystemParametersChanged != null)
            {
                // The sender is a fresh object, so handlers cannot identify a source through it.
                SystemParametersChanged(new object(), EventArgs.Empty);
            }
        }

        public static Cursor LoadAnimatedCursor(string fileName)
        {
            Cursor cursor = null;
            try
            {
                IntPtr hcursor = NativeMethods.LoadCursorFromFile(fileName);
                // A zero handle means the file could not be loaded; null is returned then, and
                // also after any logged exception.
                if (!hcursor.Equals(IntPtr.Zero))
                {
                    cursor = new Cursor(hcursor);
                }
            }
            catch (Exception e)
            {
                m_log.Error(e);
            }
            return cursor;
        }

        #region Resource Strings

        /// <summary>
        /// Returns an enum value as localized string, i.e. "seTodoUnable"
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static string GetString(Enum enumType)
        {
            string enumValId = string.Empty;

            if (enumType != null)
            {
                // For example, a value Red of an enum named Color gives the key "Color_Red"; a
                // null enum gives an empty key.
                enumValId = string.Format(CultureInfo, "{0}_{1}", enumType.GetType().Name, enumType);
            }
            return GetString(enumValId);
        }

        public static string GetString(string resourceId, params object[] objects)
        {
            if (CurrentResourceManager == null)
            {
                // With no resource manager, even the id is left out of the marker text.
                return "missing in resource file: ";
            }
            try
            {
                string resource = CurrentResourceManager.GetString(resourceId);
                if (resource != null)
                {
                    // The resource text is a composite format string, so literal braces in it must
                    // be doubled even when no arguments are passed.
                    return string.Format(CultureInfo, resource, objects);
                }
                else
                {
                    return "missing in resource file: " + resourceId;
                }
            }
            catch (MissingManifestResourceException)
            {
                return "missing in resource file: " + resourceId;
            }
        }

        #endregion

        public static Bitmap GetBitmap(string bmpId)
        {
            Bitmap img = null;
            if (CurrentResourceManager != null && bmpId != null)
            {
                // Resources that exist but are not bitmaps also give null.
                img = CurrentResourceManager.GetObject(bmpId) as Bitmap;
            }
            return img;
        }

        #region Transaction Messages
        public static string GetStatusChangedTransactionMessage(string propertyName, bool hasBeenEnabled, bool isSingular = true)
        {
            string status = hasBeenEnabled ? Transaction.Status_Enabled : Transaction.Status_Disabled;
            string messageTemplate = isSingular ? Transaction.MessageTemplatePropertyEnabledDisabled_Singular : Transaction.MessageTemplatePropertyEnabledDisabled_Plural;

            // The template receives the property name as {0} and the enabled or disabled word as
            // {1}.
            return string.Format(messageTemplate, propertyName, status);
        }

        public static string GetValueChangedFromToTransactionMessage(string propertyName, string oldValue, string newValue)
        {
            // Arguments are property name, old value and new value, in that order.
            return string.Format(Transaction.MessageTemplatePropertyChangedFromTo, propertyName, oldValue, newValue);
        }

        public static string GetValueChangedTransactionMessage(string propertyName, string newValue)
        {
            return string.Format(Transaction.MessageTemplatePropertyChangedTo, propertyName, newValue);
        }

        #endregion

        #region Events

        public static event EventHandler SystemParametersChanged;

        #endregion
    }
}
