using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Controls
{
    public class SearchControl : XtraUserControl
    {
        #region Private Fields

        private const int BUTTON_INDEX = 0;

        private bool m_isFiltering;
        private readonly string m_searchToolTip;
        private static readonly object m_lock = new object();

        private IContainer components;
        private ButtonEdit m_txtSearch;
        private ImageList m_imageList;
        private System.Windows.Forms.Timer m_delayTimer;
        #endregion

        #region Delegates and events

        public event Action<string> SearchEditValueChanged;
        #endregion

        #region Properties

        public override string Text
        {
            get
            {
                lock (m_lock)
                {
                    return GetText();
                }
            }

            set
            {
                Action action = () =>
                {
                    lock (m_lock)
                    {
                        m_txtSearch.EditValueChanged -= OnTxtSearchEditValueChanged;

                        m_txtSearch.Text = value;

                        m_txtSearch.EditValueChanged += OnTxtSearchEditValueChanged;

                        UpdateImageButtonState();
                    }
                };

                if (m_txtSearch.InvokeRequired)
                {
                    m_txtSearch.BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
        }

        #region ImageType

        /// <summary>
        /// Defines the possible image types used by the control.
        /// </summary>
        public enum ImageTypes
        {
            /// <summary>
            /// Defines a cross as image.
            /// </summary>
            Close = 0,

            /// <summary>
            /// Defines a wait (hourglass) as image.
            /// </summary>
            Wait = 1,

            /// <summary>
            /// Defines a magnifying glass as image.
            /// </summary>
            Search = 2,
        }

        private ImageTypes m_imageType = ImageTypes.Search;

        /// <summary>
        /// Gets or sets the <see cref="ImageTypes"/>.
        /// </summary>
        [DefaultValue(ImageTypes.Search)]
        [Category("Custom")]
        [Description("The Image Type.")]
        public ImageTypes ImageType
        {
            get
            {
                return m_imageType;
            }

            set
            {
                m_imageType = value;

                Action action = () => { m_txtSearch.Properties.Buttons[BUTTON_INDEX].Image = m_imageList.Images[(int)value]; };

                if (m_txtSearch.InvokeRequired)
                {
                    m_txtSearch.BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
        }
        #endregion

        #region Interval

        /// <summary>
        /// Gets or sets the interval in ms set per timer tick.
        /// </summary>
        [DefaultValue(300)]
        [Category("Custom")]
        [Description("The frequency of Elapsed events in ms.")]
        public int Interval
        {
            get
            {
                return m_delayTimer.Interval;
            }

            set
            {
                m_delayTimer.Interval = value;
            }
        }
        #endregion

        #region EmptyValueText

        /// <summary>
        /// Gets or sets the watermark text to display when the text is empty.
        /// </summary>
        [Category("Custom")]
        [Description("The watermark text to display when the text is empty.")]
        public string EmptyValueText
        {
            get
            {
                return m_txtSearch.Properties.NullValuePrompt;
            }

            set
            {
                m_txtSearch.Properties.NullValuePrompt = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchControl()
        {
            InitializeComponent();

            m_searchToolTip = m_txtSearch.Properties.Buttons[BUTTON_INDEX].ToolTip;

            UpdateImageButtonState();

            EmptyValueText = Winform.Properties.Resources.SearchControl_FilterFieldEmptyText;
            m_txtSearch.Properties.NullValuePromptShowForEmptyValue = true;
        }

        #region Private method Zone

        private void SetText(string text)
        {
            m_txtSearch.Text = string.IsNullOrEmpty(text) ? null : text;
            UpdateImageButtonState();
        }

        private string GetText()
        {
            if (!string.IsNullOrEmpty(m_txtSearch.Text))
            {
                return m_txtSearch.Text;
            }

            return string.Empty;
        }

        private void UpdateImageButtonState()
        {
            if (m_isFiltering)
            {
                m_txtSearch.Properties.Buttons[BUTTON_INDEX].ToolTip = string.Empty;
                ImageType = ImageTypes.Wait;
            }
            else if (string.IsNullOrEmpty(Text))
            {
                m_txtSearch.Properties.Buttons[BUTTON_INDEX].ToolTip = string.Empty;
                ImageType = ImageTypes.Search;
            }
            else
            {
                m_txtSearch.Properties.Buttons[BUTTON_INDEX].ToolTip = m_searchToolTip;
                ImageType = ImageTypes.Close;
            }

            //Focus method allows to get back the focus and keep caret at the same position.
            Focus();
        }

        #endregion

        #region TxtSearch events

        private void OnTxtSearchButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == BUTTON_INDEX)
            {
                lock (m_lock)
                {
                    if (!m_isFiltering)
                    {
                        SetText(string.Empty);
                    }
                }
            }
        }

        private void OnDelayTimerTick(object sender, EventArgs e)
        {
            if (SearchEditValueChanged != null)
            {
                m_delayTimer.Stop();

                lock (m_lock)
                {
                    m_isFiltering = true;
                    UpdateImageButtonState();

                    MonitoredTask.ExecuteTask(()
                    =>
                    {
                        SearchEditValueChanged?.Invoke(Text);

                        m_isFiltering = false;

                        m_txtSearch.BeginInvoke((Action)UpdateImageButtonState);
                    }, "SearchControl filtering");
                }
            }
        }

        private void OnTxtSearchEditValueChanged(object sender, EventArgs e)
        {
            lock (m_lock)
            {
                m_delayTimer.Stop();
                m_delayTimer.Start();
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            SerializableAppearanceObject serializableAppearanceObject = new SerializableAppearanceObject();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchControl));
            m_txtSearch = new ButtonEdit();
            m_imageList = new ImageList(components);
            m_delayTimer = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)m_txtSearch.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_txtSearch
            // 
            m_txtSearch.Dock = DockStyle.Fill;
            m_txtSearch.Location = new Point(0, 0);
            m_txtSearch.Name = "m_txtSearch";
            m_txtSearch.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image)null, new KeyShortcut(Keys.None), serializableAppearanceObject, "Clear the search text", (object)null, (SuperToolTip)null, true)
            });
            m_txtSearch.Size = new Size(100, 20);
            m_txtSearch.TabIndex = 0;
            m_txtSearch.ToolTip = "Enter the text to search for";
            m_txtSearch.ButtonClick += OnTxtSearchButtonClick;
            m_txtSearch.EditValueChanged += OnTxtSearchEditValueChanged;
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = Color.Transparent;
            m_imageList.Images.SetKeyName(0, "Close");
            m_imageList.Images.SetKeyName(1, "Wait");
            m_imageList.Images.SetKeyName(2, "Search");
            // 
            // m_delayTimer
            // 
            m_delayTimer.Interval = 300;
            m_delayTimer.Tick += OnDelayTimerTick;
            // 
            // SearchControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_txtSearch);
            Name = "SearchControl";
            Size = new Size(100, 20);
            ((ISupportInitialize)m_txtSearch.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
