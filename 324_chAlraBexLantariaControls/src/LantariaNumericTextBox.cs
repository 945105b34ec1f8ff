using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Extended Text Box accepting direct binding of numeric values.
    /// </summary>
    [ToolboxItem(true)]
    public class LantariaNumericTextBox : LantariaTextBox, IBindable
    {
        /// <summary>
        /// Return TextBox from base
        /// </summary>
        public LantariaNumericTextEdit TextEdit
        {
            get
            {
                return (LantariaNumericTextEdit)MainBox;
            }
        }

        #region Properties

        /// <summary>
        /// get the Numeric Type of this control
        /// </summary>
        [Category("Specific Properties")]
        [RefreshProperties(RefreshProperties.All)]
        public NumericType NumericType
        {
            // Numeric type
            get
            {
                return m_numericType;
            }
            set
            {
                // Only a real change rebuilds the editor; rounding of Min and Max is not redone
                // for the new type.
                if (m_numericType != value)
                {
                    m_numericType = value;
                    // Set Min and Max before the type: the choice of Single editor reads them
                    // here.
                    InitializeMainBox();
                }
            }
        }

        /// <summary>
        /// get or set the text of this control
        /// </summary>
        [Category("Specific Properties")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue("0")]
        public override string Text
        {
            get
            {
                return TextEdit.Text;
            }

            set
            {
                TextEdit.Text = value;
            }
        }

        /// <summary>
        /// Get/set the minimum value used to initialized the LantariaTextBox
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the minimum exceeds the maximum.</exception>
        [Category("Specific Properties")]
        [RefreshProperties(RefreshProperties.All)]
        public double Min
        {
            get
            {
                return m_min;
            }
            set
            {
                // Checked against the current maximum before constraining, so when raising both
                // bounds set Max first.
                if (m_max < value)
                {
                    throw new ArgumentOutOfRangeException("shim", "The minimum value must be less or equal than the maximum value");
                }

                m_min = TextEdit.Constrain(value);

                // Apply rounding only for integer types
                if ((NumericType == NumericType.Int32) || (NumericType == NumericType.UInt16) || (NumericType == NumericType.Byte))
                {
                    // Math.Round rounds halves to even by default: 2.5 becomes 2, 3.5 becomes 4.
                    m_min = Math.Round(m_min, 0);
                }
            }
        }

        /// <summary>
        /// Get/set the maximum value used to initialized the LantariaTextBox
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the maximum is below the minimum.</exception>
        [Category("Specific Properties")]
        [RefreshProperties(RefreshProperties.All)]
        public double Max
        {
            get
            {
                return m_max;
            }
            set
            {
                // When lowering both bounds set Min first, or this throws.
                if (value < m_min)
                {
                    throw new ArgumentOutOfRangeException("shim", "The maximum value must be greater or equal than the minimum value");
                }

                m_max = TextEdit.Constrain(value);

                // Apply rounding only for integer types
                if ((NumericType == NumericType.Int32) || (NumericType == NumericType.UInt16) || (NumericType == NumericType.Byte))
                {
                    m_max = Math.Round(m_max, 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow scientific notation display].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow scientific notation display]; otherwise, <c>false</c>.
        /// </value>
        public ScientificNotationOption AllowScientificNotationDisplay { get => TextEdit.ScientificNotationDisplayOption; set => TextEdit.ScientificNotationDisplayOption = value; }

        #endregion

        #region IBindable Members

        object IBindable.Value
        {
            set
            {
                // Null is ignored, and a value whose text already matches is not reassigned,
                // leaving the caret alone.
                if (value != null && Text != value.ToString())
                {
                    TextEdit.EditValue = value;
                    // Puts the caret after the new text.
                    TextEdit.SelectionStart = Text.Length;
                }
            }
        }

        /// <summary>
        /// Return the value of the text box
        /// </summary>
        /// <returns></returns>
        public override object GetTextBoxValue()
        {
            switch (m_numericType)
            {
                case NumericType.Byte:
                    {
                        byte value;

                        // Byte is parsed from the text, so anything non-numeric or outside 0 to
                        // 255 falls through to the exception.
                        if (byte.TryParse(TextEdit.Text, out value))
                        {
                            return value;
                        }
                    }

                    break;

                default:
                    // Every other type, UInt16 included, returns the editor's own value.
                    return TextEdit.EnterValue;
            }

            throw new Exception(string.Format("Invalid entry for TextEdit using numeric type {0}", TextEdit.Text, NumericType));
        }

        void IBindable.NotifyType(Type type)
        {
            // Types not listed here, such as decimal or long, keep the current numeric type.
            if (type == typeof(Int32))
            {
                NumericType = NumericType.Int32;
            }
            else if (type == typeof(float))
            {
                NumericType = NumericType.Single;
            }
            else if (type == typeof(double))
            {
                NumericType = NumericType.Double;
            }
            else if (type == typeof(UInt16))
            {
                NumericType = NumericType.UInt16;
            }
            else if (type == typeof(byte))
            {
                NumericType = NumericType.Byte;
            }
        }

        void IBindable.OnUnbind()
        {
            Text = string.Empty;
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// Initialize the main box of the control
        /// </summary>
        /// <param name="fullInitialize">if set to <c>true</c> [full initialize].</param>
        protected override void InitializeMainBox(bool fullInitialize = false)
        {
            // The current main box must exist; it is disposed before its replacement is created.
            MainBox.Dispose();
            switch (m_numericType)
            {
                case NumericType.UInt16:
                case NumericType.Byte:
                    // UInt16 and Byte share the unsigned editor; the Byte range is only enforced
                    // when GetTextBoxValue parses the text.
                    MainBox = new LantariaUnsignedIntegerTextEdit();
                    break;

                // **Int32** numeric type must be explicit for HEX and Integer type
                case NumericType.Int32:
                    MainBox = new LantariaIntegerTextEdit();
                    break;

                case NumericType.Single:
                    // The time editor is used only for the exact range 0 to Int32.MaxValue; with
                    // the default Min of Int32.MinValue a Single gets the plain float editor.
                    if(m_min.Equals(0) && m_max.Equals(Int32.MaxValue))
                        MainBox = new LantariaTimeFloatTextEdit();
                    else
                        MainBox = new LantariaFloatTextEdit();
                    break;

                case NumericType.Double:
                    MainBox = new LantariaDoubleTextEdit();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Look and feel is switched off before the base initialisation, which always runs in
            // full whatever fullInitialize says.
            UseDefaultLookAndFeel = false;
            // Call main box initialize
            base.InitializeMainBox(true);        }

        #endregion

        #region Private attributes

        private NumericType m_numericType;

        /// <summary>
        /// Bounds start at the Int32 range.
        /// </summary>
        private double m_min = Int32.MinValue;

        private double m_max  = Int32.MaxValue;

        #endregion
    }
}
