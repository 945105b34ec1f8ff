/*
 * Provides an abstract DevExpress text editor for numbers, whose subclasses supply the range, the
 * admitted signs, the zero values and a description. Every edit passes through
 * OnEditValueChanging. A change that looks like one typed character goes to HandleEditValueChar,
 * which also accepts unfinished text such as a lone sign. A larger change is cancelled and
 * re-raised through EditValue, then checked and reformatted as a block by HandleEditValueBlock.
 * Both paths store the parsed number in EnterValue and show a warning balloon on rejected input;
 * validation or Enter rewrites Text from EnterValue and raises NumberValidated.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    /// <summary>
    /// The base constructor reads DefaultZeroValue, so an override must not depend on state that a
    /// subclass constructor body sets.
    /// </summary>
    public abstract class LantariaNumericTextEdit : TextEdit
    {
        /// <summary>
        /// One balloon tooltip is reused for every warning; it is hidden on Escape and at the start
        /// of validation.
        /// </summary>
        private readonly ToolTip m_tooltip;
        /// <summary>
        /// Holds the culture's positive and negative signs, read once per instance. IsSignAdmitted
        /// uses them to spot a sign the subclass does not admit, and IsNumberMeaningful strips them
        /// from an exponent.
        /// </summary>
        protected readonly string[] DefaultSigns = new[] { LantariaCultureInfo.CurrentCulture.NumberFormat.PositiveSign, LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign };

        /// <summary>
        /// The mask in SetTextEditMaskForValues accepts any text, so all filtering happens in the
        /// change handlers; NumberFormat also inserts this text.
        /// </summary>
        protected const string REGEX = ".*";
        /// <summary>
        /// NumberFormat uses this in place of the sign prefixes when fewer than two signs are
        /// admitted.
        /// </summary>
        protected const string SCIENTIFIC_NOTATION = "[eE][+-]?\\d*";
        protected const string ZERO = "0";
        protected const int MAX_TOOLTIP_VALUE_LENGTH = 40;
        protected const int MAX_TOOLTIP_RESIZE_ATTEMPTS = 10;
        protected const string THREE_DOTS = "...";

        /// <summary>
        /// Holds the last change that reached EditValuePreChanging. OnTextChanged reads it to
        /// decide whether to move the caret, and Enter clears it.
        /// </summary>
        private DevExpress.XtraEditors.Controls.ChangingEventArgs m_lastChange;
        /// <summary>
        /// True except during the single re-raised change that follows a cancelled multi-character
        /// edit; the block path sets it back to true.
        /// </summary>
        private bool m_isOneDigitMode = true;
        /// <summary>
        /// Set by a plain key press, so the next change counts as typed even when it is longer than
        /// one character.
        /// </summary>
        private bool m_keyDown = false;
        private IWin32Window m_tooltipWindow;
        private System.ComponentModel.IContainer components;

        #region Events

        /// <summary>
        /// Raised last in OnValidating, after Text has been rewritten from EnterValue.
        /// </summary>
        public event EventHandler<NumberValidatingEventArgs> NumberValidated;
        /// <summary>
        /// Raised before the char or block checks; a handler that sets Cancel stops the change, and
        /// none of the checks run.
        /// </summary>
        public event DevExpress.XtraEditors.Controls.ChangingEventHandler EditValuePreChanging;

        #endregion

        #region Properties

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public abstract double Min { get; }

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public abstract double Max { get; }

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public abstract object DefaultZeroValue { get; }

        /// <summary>
        /// This value goes into EnterValue when the editor text is cleared.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual object ReturnZeroValue => DefaultZeroValue;

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public abstract string[] AdmittedSigns { get; }

        /// <summary>
        /// Read from LantariaCultureInfo, whereas double.TryParse in TryParseText uses the thread's
        /// current culture.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual string DecimalSeparator => LantariaCultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual string GroupSeparator => LantariaCultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

        /// <summary>
        /// MinRange and MaxRange fill the out-of-range tooltip text.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual string MinRange => Min.ToString(LantariaCultureInfo.CurrentCulture);

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual string MaxRange => Max.ToString(LantariaCultureInfo.CurrentCulture);

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual string NumberFormat
        {
            // With two or more admitted signs, each sign gets a section: the sign, "{0:#,", the
            // REGEX text, "0", then "." and fifty '#' when DecimalSeparator is not blank, then
            // "}". A final "}" is added after the sections. With fewer signs there is one section,
            // prefixed by SCIENTIFIC_NOTATION. For "+" and "-" this gives
            // "+{0:#,.*0.#…#}-{0:#,.*0.#…#}}".
            get {
                var returnedValue = string.Empty;
                var formattedSigns = AdmittedSigns is { Length: > 1 } ? AdmittedSigns : new[] { SCIENTIFIC_NOTATION };
                foreach (var sign in formattedSigns) {
                    returnedValue += $@"{sign}{{0:#,{REGEX}0";
                    if (!string.IsNullOrWhiteSpace(DecimalSeparator))
                    {
                        returnedValue += $@".{string.Join(string.Empty, Enumerable.Repeat("#", 50))}";
                    }
                    returnedValue += "}";
                }

                if (formattedSigns.Length > 1)
                {
                    returnedValue += @"}";
                }

                return returnedValue;
            }
        }

        /// <summary>
        /// Chooses the branch in GetTextFromValue; a value outside the three handled options throws
        /// there.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public virtual ScientificNotationOption ScientificNotationDisplayOption { get; set; }

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public bool UseDefaultLookAndFeel
        {
            get { return LookAndFeel.UseDefaultLookAndFeel; }
            set { LookAndFeel.UseDefaultLookAndFeel = value; }
        }

        /// <summary>
        /// Holds the last accepted number as the parsed object, or a zero value. OnValidating
        /// writes Text from it.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public object EnterValue { get; set; }

        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public abstract string Description { get; }

        /// <summary>
        /// ProcessCmdKey compares the full key data, modifiers included, against these entries.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Keys[] NotAllowedKeys { get; set; }

        /// <summary>
        /// When false, IsNumberMeaningful rejects any exponent, and IgnoreSpecialCharacters does
        /// not trim an unfinished exponent.
        /// </summary>
        [System.ComponentModel.Category("Specific Properties")]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        protected virtual bool AllowScientificNotationInput { get; set; }

        #endregion

        /// <summary>
        /// The mask is set and EnterValue seeded before the handlers are attached, so this setup
        /// runs no change checks.
        /// </summary>
        protected LantariaNumericTextEdit()
        {
            InitializeComponent();
            SetTextEditMaskForValues();
            EnterValue = DefaultZeroValue;
            UseDefaultLookAndFeel = true;

            m_tooltip = new ToolTip
            {
                AutoPopDelay = 0,
                InitialDelay = 0,
                IsBalloon = true,
                ToolTipIcon = ToolTipIcon.Warning,
                ShowAlways = true,
                UseAnimation = true,
                UseFading = true,
            };

            EditValueChanging += OnEditValueChanging;
            Validating += OnValidating;
            KeyDown += OnKeyDown;
        }

        #region Public/Internal Methods

        /// <summary>
        /// Gives "" for null or for a value whose ToString does not parse as a double. Otherwise
        /// the format depends on ScientificNotationDisplayOption.
        /// </summary>
        public virtual string GetTextFromValue(object number)
        {
            if (number == null)
            {
                return string.Empty;
            }

            if (!double.TryParse(number.ToString(), out var numberToConvert))
            {
                return string.Empty;
            }

            string returnValue;

            switch (ScientificNotationDisplayOption)
            {
                case ScientificNotationOption.Default:
                    // Uses the value's own ToString, with neither NumberFormat nor LantariaCultureInfo
                    // applied.
                    returnValue = number.ToString();
                    break;

                case ScientificNotationOption.NoScientificNotation:
                    if (numberToConvert.Equals(0))
                    {
                        numberToConvert = 0;
                    }
                    returnValue = numberToConvert.ToString(NumberFormat, LantariaCultureInfo.CurrentCulture);
                    break;
                // With the base format letter "E", 1234.5 first becomes "1.234500E+003" and is
                // then passed to NormalizeScientificNotation.
                case ScientificNotationOption.AllInScientificNotation:
                    returnValue = numberToConvert.ToString(GetDynamicToStringFormat('E', number.ToString()), LantariaCultureInfo.CurrentCulture).NormalizeScientificNotation();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // A null or empty result is returned as "".
            return !string.IsNullOrEmpty(returnValue) ? returnValue : string.Empty;
        }

        /// <summary>
        /// Runs the Validating handler with a new, uncancelled argument, so Text is rewritten and
        /// NumberValidated raised outside the WinForms validation cycle.
        /// </summary>
        public virtual void Validate()
        {
            OnValidating(this, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Clamps to [Min, Max]; with Min 0 and Max 65535, -3 gives 0 and 70000 gives 65535.
        /// </summary>
        public double Constrain(double value)
        {
            if (value < Min)
            {
                return Min;
            }

            return value > Max ? Max : value;
        }

        /// <summary>
        /// The number is meaningful which means if it is out of range or has minus character then it is meaningless!
        /// </summary>
        /// <param name="number">The number to check.</param>
        /// <returns>True if it is meaningful; otherwise, False.</returns>
        public bool IsNumberMeaningful(string number)
        {
            return IsNumberMeaningful(number, out _);
        }

        /// <summary>
        /// The number is meaningful which means if it is out of range or has minus character then it is meaningless!
        /// </summary>
        /// <param name="number">The number to check.</param>
        /// <param name="error">The error representation in case the number is not valid.</param>
        /// <returns>True if it is meaningful; otherwise, False.</returns>
        public virtual bool IsNumberMeaningful(string number, out RepresentationError error)
        {
            // Parsing and the range check come first, so error is Parse, OutOfRange or a
            // subclass-specific parse error.
            if (!TryParseText(number, out _, out error))
            {
                return false;
            }

            // Every later rejection in this method reports Meaningless.
            error = RepresentationError.Meaningless;
            // double.TryParse accepts group separators, so text containing one parses; this check
            // rejects it.
            if (number.Contains(GroupSeparator))
            {
                return false;
            }

            if (!IsSignAdmitted(number))
            {
                return false;
            }

            // Rejects leading zeros: "007" fails and "0.5" passes. Without a decimal separator,
            // any multi-character text starting with 0 fails.
            var textWithoutAdmittedSigns = TrimStartAdmittedSigns(number);
            if (textWithoutAdmittedSigns.Length > 1 && textWithoutAdmittedSigns.StartsWith("0"))
            {
                if (!string.IsNullOrEmpty(DecimalSeparator))
                {
                    if (!textWithoutAdmittedSigns.StartsWith("0" + DecimalSeparator))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // An exponent must be allowed. After its default signs are stripped it must be
            // non-empty, have no decimal separator and not start with 0, so "1e-5" passes and
            // "1e05" fails.
            if (number.SeparateScientificNumber(out var firstBuildingBlockText, out var secondBuildingBlockText))
            {
                if (!AllowScientificNotationInput)
                {
                    return false;
                }

                var exposantWithoutAdmittedSigns = TrimStartDefaultSigns(secondBuildingBlockText);
                if (string.IsNullOrWhiteSpace(exposantWithoutAdmittedSigns) || exposantWithoutAdmittedSigns.Contains(DecimalSeparator) || exposantWithoutAdmittedSigns.StartsWith(ZERO))
                {
                    return false;
                }
            }

            error = RepresentationError.None;
            return true;
        }

        /// <summary>
        /// The number is representable which means if it is out of range then it is not representable!
        /// </summary>
        /// <param name="number">The number to check.</param>
        /// <returns>True if the number is representable; otherwise, False.</returns>
        public virtual bool IsNumberValidRepresentable(string number)
        {
            return IsNumberValidRepresentable(number, out _);
        }

        /// <summary>
        /// The number is representable which means if it is out of range then it is not representable!
        /// </summary>
        /// <param name="number">The number to check.</param>
        /// <param name="error">The error representation in case the number is not valid.</param>
        /// <returns>True if the number is representable; otherwise, False.</returns>
        public virtual bool IsNumberValidRepresentable(string number, out RepresentationError error)
        {
            // Subclasses can override this to add checks; both edit handlers call this overload,
            // not IsNumberMeaningful.
            return IsNumberMeaningful(number, out error);
        }

        /// <summary>
        /// The number is temporary valid which means if it is not complete to be useful (for example a digit is missing), it is powerful but useless!
        /// </summary>
        /// <param name="number">The number to check.</param>
        /// <param name="numberTemporaryValid">The number temporary valid which can be the same as the number argument if the number is temporary valid (test it) or a formatted number without the later.</param>
        public bool IsNumberTemporaryValid(string number, out string numberTemporaryValid)
        {
            // Trims unfinished endings first. Text that becomes blank also resets EnterValue to
            // DefaultZeroValue and is tested as "0". With "-" admitted, typing "-" gives "" and
            // then "0".
            numberTemporaryValid = IgnoreSpecialCharacters(number);
            if (string.IsNullOrWhiteSpace(numberTemporaryValid))
            {
                EnterValue = DefaultZeroValue;
                numberTemporaryValid = ZERO;
            }

            return IsNumberValidRepresentable(numberTemporaryValid);
        }

        /// <summary>
        /// The number is temporary valid which means if it is not complete to be useful (for example a digit is missing), it is powerful but useless!
        /// </summary>
        /// <param name="number">The number to check.</param>
        public bool IsNumberTemporaryValid(string number)
        {
            return IsNumberTemporaryValid(number, out _);
        }

        /// <summary>
        /// Converts back the text to a number depending on the <see cref="ScientificNotationDisplayOption"/> in order to compare it with the EnterValue or any source property.
        /// </summary>
        /// <param name="text">The text to convert to.</param>
        /// <returns>Returns a good conversion if the text is meaningful and representable; otherwise, returns the default zero value.</returns>
        public string GetTextConvertedBackToValue(string text)
        {
            // Round-trips through parse and format; unparsable or out-of-range text comes back as
            // the formatted DefaultZeroValue.
            return GetTextFromValue(GetValueFromText(text));
        }

        #endregion

        #region Protected Methods

        protected object GetValueFromText(string text)
        {
            if (!TryParseText(text, out var value, out _))
            {
                return DefaultZeroValue;
            }

            return value;
        }

        /// <summary>
        /// The base ignores the number and returns just the format letter.
        /// </summary>
        protected virtual string GetDynamicToStringFormat(char format, string number)
        {
            return format.ToString();
        }

        /// <summary>
        /// result stays DefaultZeroValue unless the text parses. When out of range it holds the
        /// parsed double, but GetValueFromText still returns DefaultZeroValue.
        /// </summary>
        protected virtual bool TryParseText(string text, out object result, out RepresentationError error)
        {
            result = DefaultZeroValue;
            
            if (string.IsNullOrEmpty(text) || !double.TryParse(text, out var doubleNumber))
            {
                error = RepresentationError.Parse;
                return false;
            }

            result = doubleNumber;

            if (!IsNumberInRange(doubleNumber, out error))
            {
                return false;
            }

            error = RepresentationError.None;
            return true;
        }

        protected bool IsNumberInRange(double doubleNumber, out RepresentationError error)
        {
            if (doubleNumber >= Min && doubleNumber <= Max)
            {
                error = RepresentationError.None;
                return true;
            }

            error = RepresentationError.OutOfRange;
            return false;
        }
        
        protected void SetTextEditMaskForValues()
        {
            Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            Properties.Mask.EditMask = $@"{REGEX}";
            Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        }

        /// <summary>
        /// A listed key returns false before base processing. Enter clears m_lastChange, so once
        /// Validate rewrites Text, OnTextChanged moves the caret to the end.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (NotAllowedKeys != null && NotAllowedKeys.Contains(keyData))
            {
                return false;
            }

            if (keyData == Keys.Return || keyData == Keys.Enter)
            {
                m_lastChange = null;
                Validate();
            }

            if (keyData == Keys.Escape)
            {
                m_tooltip.Hide(this);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnTextChanged(EventArgs eventArgs)
        {
            base.OnTextChanged(eventArgs);

            // Moves the caret to the end when it sits at the start with no selection and the last
            // change was not a single typed character, as after a programmatic Text update.
            if (SelectionLength == 0 && SelectionStart == 0 && !IsOneDigitEntered(m_lastChange))
            {
                Select(Text.Length, 0);
            }
        }

        protected string IgnoreSpecialCharacters(string number)
        {
            if (AllowScientificNotationInput && number.SeparateScientificNumber(out var whole, out var exposantWithSign))
            {
                // An exponent with a decimal separator, or a leading zero other than exactly "0",
                // is returned unchanged and so fails the representable check.
                if (exposantWithSign.Contains(DecimalSeparator) || exposantWithSign != ZERO && exposantWithSign.StartsWith(ZERO))
                {
                    return number;
                }

                // A trailing exponent sign is dropped only when the mantissa has a significant
                // digit and is valid on its own, then a trailing exponent letter. For example,
                // "2e-" becomes "2".
                if (!string.IsNullOrWhiteSpace(IgnoreAdmittedSignAndInsignificantDigits(whole)) && IsNumberValidRepresentable(whole)) {
                    number = number.ToUpper();
                    number = IgnoreLastCharacter(number, LantariaCultureInfo.CurrentCulture.NumberFormat.NegativeSign);
                    number = IgnoreLastCharacter(number, LantariaCultureInfo.CurrentCulture.NumberFormat.PositiveSign);
                    number = IgnoreLastCharacter(number, "E");
                }
            }

            // Removes a trailing decimal separator that occurs once, so "3." becomes "3".
            number = IgnoreLastCharacter(number, DecimalSeparator);
            // A lone admitted sign is dropped, so "-" becomes "".
            if (number.Length == 1 && AdmittedSigns != null && AdmittedSigns.Any())
            {
                foreach (var sign in AdmittedSigns)
                {
                    number = IgnoreLastCharacter(number, sign);
                }
            }

            return number;
        }

        /// <summary>
        /// Removes a trailing character only when it occurs exactly once in the text after leading
        /// admitted signs, so "1.2." stays as it is. Single-character text skips sign stripping, so
        /// a lone sign can itself be removed.
        /// </summary>
        protected string IgnoreLastCharacter(string number, string character)
        {
            if (string.IsNullOrWhiteSpace(number) || string.IsNullOrWhiteSpace(character))
            {
                return number;
            }

            var numberWithoutSigns = number.Length == 1 ? number : TrimStartAdmittedSigns(number);

            if (numberWithoutSigns.Contains(character) && numberWithoutSigns.IndexOf(character, StringComparison.InvariantCulture) == numberWithoutSigns.LastIndexOf(character, StringComparison.InvariantCulture) &&
                number.EndsWith(character))
            {
                number = number.Remove(number.Length - character.Length);
            }

            return number;
        }

        /// <summary>
        /// Reduces a mantissa to its significant part: "-00.500" gives "5" and "0.0" gives "". An
        /// empty result means no significant digit.
        /// </summary>
        protected string IgnoreAdmittedSignAndInsignificantDigits(string number)
        {
            number = TrimStartAdmittedSigns(number);
            number = number.TrimStart('0').TrimStart(DecimalSeparator).TrimStart('0');
            number = number.TrimEnd('0').TrimEnd(DecimalSeparator).TrimEnd('0');

            return number;
        }

        protected bool IsSignAdmitted(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return true;
            }

            // Text starting with a culture sign also needs an admitted sign; with AdmittedSigns
            // null, "-5" and "+5" are rejected.
            if (DefaultSigns.Any(number.StartsWith))
            {
                if (AdmittedSigns == null || !AdmittedSigns.Any(number.StartsWith))
                {
                    return false;
                }
            }

            return true;
        }

        protected string TrimStartAdmittedSigns(string number)
        {
            if (AdmittedSigns != null && AdmittedSigns.Any())
            {
                foreach (var sign in AdmittedSigns)
                {
                    number = number.TrimStart(sign);
                }
            }

            return number;
        }

        /// <summary>
        /// Strips culture signs whatever AdmittedSigns holds, because an exponent may be signed
        /// even where the mantissa may not.
        /// </summary>
        protected string TrimStartDefaultSigns(string number)
        {
            if (DefaultSigns != null && DefaultSigns.Any())
            {
                foreach (var sign in DefaultSigns)
                {
                    number = number.TrimStart(sign);
                }
            }

            return number;
        }

        /// <summary>
        /// Shows nothing for blank values, and cuts values longer than 40 characters to 40 followed
        /// by "...".
        /// </summary>
        protected void ShowToolTip(ToolTipType toolTipTitle, string value, RepresentationError error)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            if (value.Length > MAX_TOOLTIP_VALUE_LENGTH)
            {
                value = value.Substring(0, MAX_TOOLTIP_VALUE_LENGTH) + THREE_DOTS;
            }

            string toolTipText;
            switch (toolTipTitle)
            {
                case ToolTipType.InvalidEntry:
                    toolTipText = GetInvalidEntryToolTipText(value, error);
                    break;

                case ToolTipType.ValueRounded:
                    toolTipText = GetValueRoundedToolTipText(value);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("toolTipTitle");
            }

            // After truncation the value has at most 43 characters. Longer ones get CRLF line
            // breaks, and a break is also added after every ")".
            if (value.Length > 20)
            {
                toolTipText = toolTipText.Replace("\n", "\r\n");
            }

            toolTipText = toolTipText.Replace(")", ")\r\n");

            m_tooltipWindow = this;
            var toolTipLocation = SetToolTipLocation(value.Length);
            var duration = GetToolTipDuration(toolTipText);
            m_tooltip.ToolTipTitle = toolTipTitle.ToLocalizedString();
            m_tooltip.Show(toolTipText, m_tooltipWindow, toolTipLocation, duration);
            m_tooltip.Show(toolTipText, m_tooltipWindow, toolTipLocation, duration);
        }

        /// <summary>
        /// Any other error, including None, throws, so callers must pass the error from a failed
        /// check.
        /// </summary>
        protected virtual string GetInvalidEntryToolTipText(string value, RepresentationError error)
        {
            return error switch
            {
                RepresentationError.Parse or RepresentationError.SpecificTypeParse or RepresentationError.Meaningless => string.Format(global::ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaNumericTextEdit_InvalidEntryToolTipText_Meaningless, value, Description),
                RepresentationError.OutOfRange => string.Format(global::ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaNumericTextEdit_InvalidEntryToolTipText_OutOfRange, value, Description, MinRange, MaxRange),
                _ => throw new ArgumentOutOfRangeException(nameof(error)),
            };
        }

        protected virtual string GetValueRoundedToolTipText(string value)
        {
            return string.Format(global::ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaNumericTextEdit_ValueRoundedToolTipText, value, Description);
        }

        /// <summary>
        /// The base never allows rounding, so a failing block edit is always rejected unless a
        /// subclass overrides this.
        /// </summary>
        protected virtual bool IsValueRoundable(string value, RepresentationError error)
        {
            return false;
        }

        protected virtual void OnEditValuePreChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            EditValuePreChanging?.Invoke(this, e);
        }

        protected void HandleEditValueChar(DevExpress.XtraEditors.Controls.ChangingEventArgs eventArgs)
        {
            var eventArgsNewValue = eventArgs.NewValue.ToString();
            var temporaryValidNumber = eventArgsNewValue;
            // When the text is representable, the && stops before the temporary check, so
            // temporaryValidNumber stays the new text. The tooltip reports the error from the
            // representable check.
            if (!IsNumberValidRepresentable(eventArgsNewValue, out var validRepresentationError) && !IsNumberTemporaryValid(eventArgsNewValue, out temporaryValidNumber))
            {
                eventArgs.Cancel = true;
                ShowToolTip(ToolTipType.InvalidEntry, eventArgsNewValue, validRepresentationError);
                return;
            }

            EnterValue = GetValueFromText(temporaryValidNumber);
        }

        protected void HandleEditValueBlock(DevExpress.XtraEditors.Controls.ChangingEventArgs eventArgs)
        {
            var eventArgsNewValue = eventArgs.NewValue.ToString();
            // NewValue is replaced with the reformatted text before the checks, so even an
            // accepted pasted block shows GetTextFromValue's formatting.
            eventArgs.NewValue = GetTextConvertedBackToValue(eventArgsNewValue.ToUpper());

            // Validity is judged on the original text, not on the reformatted one.
            if (!IsNumberValidRepresentable(eventArgsNewValue, out var validRepresentationError))
            {
                if (!IsValueRoundable(eventArgsNewValue, validRepresentationError))
                {
                    eventArgs.Cancel = true;
                    ShowToolTip(ToolTipType.InvalidEntry, eventArgsNewValue, validRepresentationError);
                    Select(Text.Length, 0);
                    return;
                }

                // If rounding yields the old value, the change is accepted silently and EnterValue
                // is left unchanged.
                if (eventArgs.NewValue.Equals(eventArgs.OldValue))
                {
                    Select(Text.Length, 0);
                    return;
                }

                // The tooltip shows the original text, while EnterValue is taken from the rounded
                // text.
                ShowToolTip(ToolTipType.ValueRounded, eventArgsNewValue, validRepresentationError);
                eventArgsNewValue = eventArgs.NewValue.ToString();
            }

            EnterValue = GetValueFromText(eventArgsNewValue);
        }

        #endregion

        #region Events Methods

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Alt, Control, Enter and Return clear the flag, so the next change may be treated as
            // a block.
            if (!e.Alt && !e.Control && e.KeyData != Keys.Enter && e.KeyData != Keys.Return)
            {
                m_keyDown = true;
            }
            else
            {
                m_keyDown = false;
            }
        }

        private void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs eventArgs)
        {
            // Clearing the text skips all checks and stores ReturnZeroValue.
            if (string.IsNullOrWhiteSpace(eventArgs.NewValue?.ToString()))
            {
                EnterValue = ReturnZeroValue;
                return;
            }

            if (eventArgs.NewValue.Equals(eventArgs.OldValue))
            {
                return;
            }

            // Example: pasting "123" into an empty editor with no key down is cancelled and
            // reassigned to EditValue. That re-enters this handler with m_isOneDigitMode false, so
            // the block path runs.
            if (m_isOneDigitMode && !IsOneDigitEntered(eventArgs))
            {
                m_isOneDigitMode = false;
                eventArgs.Cancel = true;
                EditValue = eventArgs.NewValue;
                return;
            }
            
            m_lastChange = eventArgs;

            OnEditValuePreChanging(eventArgs);

            if (eventArgs.Cancel)
            {
                return;
            }

            if (m_isOneDigitMode)
            {
                HandleEditValueChar(eventArgs);
            }
            else
            {
                m_isOneDigitMode = true;
                HandleEditValueBlock(eventArgs);
            }
        }

        /// <summary>
        /// Captures the upper-cased text before the rewrite. OnEditValueChanging is detached while
        /// Text is set from EnterValue, so the rewrite neither runs the checks nor changes
        /// EnterValue.
        /// </summary>
        private void OnValidating(object sender, System.ComponentModel.CancelEventArgs eventArgs)
        {
            m_tooltip.Hide(this);

            var numberValidatingEventArgs = new NumberValidatingEventArgs(eventArgs.Cancel, Text.ToUpper(), EnterValue);

            EditValueChanging -= OnEditValueChanging;
            Text = GetTextFromValue(EnterValue);
            EditValueChanging += OnEditValueChanging;

            NumberValidated?.Invoke(this, numberValidatingEventArgs);
        }

        #endregion

        #region Private Methods

        private System.Drawing.Point SetToolTipLocation(int stringLength)
        {
            // Six pixels per character, capped at the control width, give the x offset, and half
            // the control height gives the y offset; 30 characters in a 150-pixel-wide control
            // give x = 150.
            var toolTipVerticalLocation = stringLength * 6;
            var toolTipHorizontalLocation = Size.Height / 2;

            if (toolTipVerticalLocation > Size.Width)
            {
                toolTipVerticalLocation = Size.Width;
            }

            var toolTipLocation = new System.Drawing.Point(toolTipVerticalLocation, toolTipHorizontalLocation);
            // Shows an empty tooltip at that point before the caller shows the text there.
            m_tooltip.Show(string.Empty, m_tooltipWindow, toolTipLocation);
            m_tooltip.Show(string.Empty, m_tooltipWindow, toolTipLocation);
            return toolTipLocation;
        }

        private static int GetToolTipDuration(string text)
        {
            // Allows 50 ms per character with a 5000 ms minimum: 60 characters give 3000, raised
            // to 5000, and 150 characters give 7500.
            var durationFromLength = string.IsNullOrWhiteSpace(text) ? 5000 : text.Length * 50;
            return durationFromLength < 5000 ? 5000 : durationFromLength;
        }

        private bool IsOneDigitEntered(DevExpress.XtraEditors.Controls.ChangingEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                return false;
            }

            var newValueType = eventArgs.NewValue?.GetType();
            var oldValueType = eventArgs.OldValue?.GetType();

            // Mismatched value types, including null against a string, count as a block change.
            if (oldValueType != newValueType)
            {
                return false;
            }

            var newValue = eventArgs.NewValue?.ToString() ?? string.Empty;

            // Going from "" to "5" counts as one digit; "12" to "125" counts only when a key press
            // set m_keyDown.
            return newValue.Length == 0 || newValue.Length == 1 || m_keyDown;
        }

        #endregion

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Leaves components null, so Dispose skips it.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }

    /// <summary>
    /// OnValidating passes the upper-cased previous text as OldNumber and EnterValue as Number;
    /// note the parameter order cancel, oldNumber, number.
    /// </summary>
    public class NumberValidatingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public NumberValidatingEventArgs(bool cancel = false, object oldNumber = null, object number = null)
        {
            Cancel = cancel;
            Number = number;
            OldNumber = oldNumber;
        }

        public object OldNumber { get; set; }
        public object Number { get; set; }
    }

    public static class NumericalControlExtension
    {
        /// <summary>
        /// Maps each tooltip type to its localized title resource; any other value throws.
        /// </summary>
        public static string ToLocalizedString(this ToolTipType tooltipType)
        {
            return tooltipType switch
            {
                ToolTipType.InvalidEntry => Properties.Resources.Invalid_entry,
                ToolTipType.ValueRounded => Properties.Resources.Value_rounded,
                _ => throw new ArgumentOutOfRangeException(nameof(tooltipType)),
            };
        }
    }
}
