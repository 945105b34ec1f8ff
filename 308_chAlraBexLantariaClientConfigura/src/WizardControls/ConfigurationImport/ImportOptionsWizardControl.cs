using Delimiter = ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport.ConfigurationImportCsvSeparator;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public partial class ImportOptionsWizardControl : WizardUserControl
    {
        #region Private Fields

        private const char DEFAULT_CHAR = ',';

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ImportOptionsWizardControl).FullName);

        private readonly ImportActionDescriptor m_actionDescriptor;

        #endregion

        #region Private Properties

        /// <summary>
        /// The selected file encoding.
        /// </summary>
        private Encoding Encoding
        {
            get
            {
                // Null when nothing is selected, for example when no entry equals
                // Encoding.Default; the null is passed on to InitializeImport unchanged.
                return (m_comboBoxEditEncoding.SelectedItem as EncodingInfoWrapper)?.EncodingInfo.GetEncoding();
            }
        }

        /// <summary>
        /// The delimeter of the file where the object information to be imported is stored.
        /// </summary>
        private char Delimeter
        {
            get
            {
                // With no selection, or with Other selected and text that is not exactly one
                // character, this falls through to the comma default.
                if (m_radioGroupDelimiter.SelectedIndex != -1)
                {
                    Delimiter delimiter = (Delimiter)m_radioGroupDelimiter.Properties.Items[m_radioGroupDelimiter.SelectedIndex].Value;

                    if (delimiter == Delimiter.Other)
                    {
                        // char.TryParse fails on empty text and on two characters, which the mask
                        // and MaxLength of 2 still allow, so such input yields DEFAULT_CHAR.
                        if (char.TryParse(m_textEditCustomChar.Text, out char customChar))
                        {
                            return customChar;
                        }
                    }
                    else
                    {
                        return delimiter.ToSeparator();
                    }
                }

                return DEFAULT_CHAR;
            }
        }

        /// <summary>
        /// Specifies if the item of the file should be imported as independent from the ones already existing or not.
        /// </summary>
        private bool DuplicatesExistingNodes => m_radioGroupExistingItemsAction.SelectedIndex == 1;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="ImportOptionsWizardControl"/>.
        /// </summary>
        /// <param name="actionDescriptor">The description of the action to perform.</param>
        /// <exception cref="System.ArgumentNullException">If the specified <paramref name="actionDescriptor"/> is null.</exception>
        public ImportOptionsWizardControl(ImportActionDescriptor actionDescriptor)
        {
            if (actionDescriptor == null)
            {
                throw new System.ArgumentNullException(nameof(actionDescriptor));
            }

            m_actionDescriptor = actionDescriptor;
            InitializeComponent();
            // Must follow InitializeComponent, because the populate methods fill controls it
            // creates.
            LoadDefaultValues();
        }

        #endregion

        #region Public Methods

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);

            try
            {
                // Reads the options only when leaving the page, so later edits to the controls
                // take effect on the next deactivation.
                m_actionDescriptor.InitializeImport(Encoding, Delimeter, DuplicatesExistingNodes);
            }
            catch (System.IO.IOException ex)
            {
                LantariaMessageBox.ShowError(string.Format(Resources.ImportOptionsWizardPage_FileInUseError, m_actionDescriptor.Filename));
                _logger.Error(ex);
                e.Cancel = true;
            }
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            // When leaving this page, the next button reads as the import action, since the page
            // that follows starts the import.
            if (e.PrevUserControl is ImportOptionsWizardControl)
            {
                Dialog.NextText = Resources.WizardDialog_ImportText;
            }
            // Resets the next button text unless the progress page follows.
            else if (!(e.UserControl is ImportProgressWizardControl))
            {
                Dialog.NextText = Resources.WizardDialog_NextButtonText;
            }

            // Runs on every activation change, discarding any import prepared by an earlier
            // InitializeImport.
            m_actionDescriptor.ResetImport();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads all the default values into the controls.
        /// </summary>
        private void LoadDefaultValues()
        {
            PopulateEncodings();
            PopulateDelimiters();
        }

        /// <summary>
        /// Populates the combo box containing the encodings and sets the current system encoding as selected
        /// </summary>
        private void PopulateEncodings()
        {
            m_comboBoxEditEncoding.Properties.Items.Clear();

            EncodingInfoWrapper defaultSelection = null;
            IOrderedEnumerable<EncodingInfo> encodings = System.Text.Encoding.GetEncodings().OrderBy(e => e.DisplayName);

            foreach (EncodingInfo encoding in encodings)
            {
                var item = new EncodingInfoWrapper(encoding);
                m_comboBoxEditEncoding.Properties.Items.Add(item);

                // Compares the created encodings rather than names, so the match follows
                // Encoding.Default's Equals; if several entries match, the last one in
                // display-name order wins.
                if (encoding.GetEncoding().Equals(System.Text.Encoding.Default))
                {
                    defaultSelection = item;
                }
            }

            // Stays null if no entry matched, leaving the combo box without a selection.
            m_comboBoxEditEncoding.SelectedItem = defaultSelection;
        }

        /// <summary>
        /// Populates the radio group containing the delimiters and sets the current system delimeter as selected.
        /// If the delimiter used is not one of the default ones, it selects "Other" and displays the delimiter in the textbox.
        /// </summary>
        private void PopulateDelimiters()
        {
            m_radioGroupDelimiter.Properties.Items.Clear();
            string currentSeparator = LantariaCultureInfo.CurrentCulture.TextInfo.ListSeparator;

            m_radioGroupDelimiter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(Delimiter.Comma, Delimiter.Comma.ToLocalizedString()));
            m_radioGroupDelimiter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(Delimiter.Semicolon, Delimiter.Semicolon.ToLocalizedString()));
            m_radioGroupDelimiter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(Delimiter.Tab, Delimiter.Tab.ToLocalizedString()));
            m_radioGroupDelimiter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(Delimiter.Other, Delimiter.Other.ToLocalizedString()));

            // The culture's list separator is a string and may be longer than one character; only
            // an exact single-character match selects a predefined option.
            if (currentSeparator == char.ToString(Delimiter.Comma.ToSeparator()))
            {
                m_radioGroupDelimiter.SelectedIndex = 0;
            }
            else if (currentSeparator == char.ToString(Delimiter.Semicolon.ToSeparator()))
            {
                m_radioGroupDelimiter.SelectedIndex = 1;
            }
            else if (currentSeparator == char.ToString(Delimiter.Tab.ToSeparator()))
            {
                m_radioGroupDelimiter.SelectedIndex = 2;
            }
            else
            {
                // An unmatched separator goes into the custom box; one longer than one character
                // cannot be parsed by Delimeter, which then returns the comma.
                m_radioGroupDelimiter.SelectedIndex = 3;
                m_textEditCustomChar.Text = currentSeparator;
            }
        }

        #endregion

        #region Event Handler Methods

        /// <summary>
        /// Updates the enabled status of the text box when the selected index changes on the Radio group.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Contains event data.</param>
        private void OnRadioGroupDelimiterSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs when PopulateDelimiters sets SelectedIndex, so the custom box enabling and
            // AllowNext are set at startup too; assumes SelectedIndex is not -1.
            m_textEditCustomChar.Enabled = ((Delimiter)m_radioGroupDelimiter.Properties.Items[m_radioGroupDelimiter.SelectedIndex].Value == Delimiter.Other);
            // Next is blocked only while Other is chosen and the custom box is empty.
            AllowNext = m_textEditCustomChar.Enabled == false || string.IsNullOrEmpty(m_textEditCustomChar.Text) == false;
        }

        /// <summary>
        /// Updates the enabled status of the next button by checking if the new value is null or empty
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Contains event data.</param>
        private void OnTextEditCustomCharEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Uses the pending value, since the Text property still holds the old value during
            // EditValueChanging.
            AllowNext = string.IsNullOrEmpty(e.NewValue.ToString()) == false;
        }

        #endregion

        #region EncodingInfoWrapper

        /// <summary>
        /// Class to correctly display the <see cref="EncodingInfo"/> name in the control.
        /// </summary>
        private class EncodingInfoWrapper
        {
            #region Properties

            /// <summary>
            /// The EncodingInfo.
            /// </summary>
            public EncodingInfo EncodingInfo { get; }

            #endregion

            #region Constructor

            /// <summary>
            /// Creates a new instance of EncodingInfoWrapper.
            /// </summary>
            /// <param name="encodingInfo">The EncodingInfo to wrap.</param>
            public EncodingInfoWrapper(EncodingInfo encodingInfo)
            {
                EncodingInfo = encodingInfo;
            }

            #endregion

            #region Public Methods

            public override string ToString()
            {
                // Prefixes the code page so entries with similar display names stay
                // distinguishable, e.g. "65001 - Unicode (UTF-8)".
                return $"{EncodingInfo.CodePage} - {EncodingInfo.DisplayName}";
            }

            #endregion
        }
        #endregion
    }
}
