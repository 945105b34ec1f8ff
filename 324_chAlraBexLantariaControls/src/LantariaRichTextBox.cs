using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.Interfaces;
using ch.AlraBex.Lantaria.Controls.Utils;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Common.Windows;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Rich-text editor that builds RTF for inserted text, images and tables and prints through
    /// EM_FORMATRANGE. It implements binding through Value, clipboard editing through ISelectable,
    /// and accepts only plain text from the clipboard.
    /// </summary>
    public class LantariaRichTextBox : NRichTextBox, IBindable, ISelectable, IPastable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct RtfColorCodes
        {
            public const string BLACK = "\\red0\\green0\\blue0";
            public const string MAROON = "\\red128\\green0\\blue0";
            public const string GREEN = "\\red0\\green128\\blue0";
            public const string OLIVE = "\\red128\\green128\\blue0";
            public const string NAVY = "\\red0\\green0\\blue128";
            public const string PURPLE = "\\red128\\green0\\blue128";
            public const string TEAL = "\\red0\\green128\\blue128";
            public const string GRAY = "\\red128\\green128\\blue128";
            public const string SILVER = "\\red192\\green192\\blue192";
            public const string RED = "\\red255\\green0\\blue0";
            public const string LIME = "\\red0\\green255\\blue0";
            public const string YELLOW = "\\red255\\green255\\blue0";
            public const string BLUE = "\\red0\\green0\\blue255";
            public const string FUCHSIA = "\\red255\\green0\\blue255";
            public const string AQUA = "\\red0\\green255\\blue255";
            public const string WHITE = "\\red255\\green255\\blue255";
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RtfFontFamilies
        {
            public const string UNKNOWN = "\\fnil";
            public const string ROMAN = "\\froman";
            public const string SWISS = "\\fswiss";
            public const string MODERN = "\\fmodern";
            public const string SCRIPT = "\\fscript";
            public const string DECOR = "\\fdecor";
            public const string TECHNICAL = "\\ftech";
            public const string BI_DIRECT = "\\fbidi";
        }

        #region Consts
        private const int MM_TEXT = 1;
        private const int MM_LOMETRIC = 2;
        private const int MM_HIMETRIC = 3;
        private const int MM_LOENGLISH = 4;
        private const int MM_HIENGLISH = 5;
        private const int MM_TWIPS = 6;
        private const int MM_ISOTROPIC = 7;
        private const int MM_ANISOTROPIC = 8;

        private const string FF_UNKNOWN = "UNKNOWN";

        /// <summary>
        /// 25.4 mm per inch, times 100.
        /// </summary>
        private const int HMM_PER_INCH = 2540;
        /// <summary>
        /// 20 twips per point, times 72 points per inch.
        /// </summary>
        private const int TWIPS_PER_INCH = 1440;

        private const int WM_PASTE = 0x0302;

        #region EM Messages
        private const int WM_USER = 0x0400;
        private const int EM_FORMATRANGE = WM_USER + 57;
        private const int EM_GETCHARFORMAT = WM_USER + 58;
        private const int EM_SETCHARFORMAT = WM_USER + 68;
        #endregion

        #region EM_SETCHARFORMAT constants
        private const int SCF_SELECTION = 0x0001;
        private const int SCF_WORD = 0x0002;
        private const int SCF_ALL = 0x0004;
        #endregion

        #region CHARFORMAT(structure) Masks
        private const uint CFM_BOLD = 0x00000001;
        private const uint CFM_ITALIC = 0x00000002;
        private const uint CFM_UNDERLINE = 0x00000004;
        private const uint CFM_STRIKEOUT = 0x00000008;
        private const uint CFM_PROTECTED = 0x00000010;
        private const uint CFM_LINK = 0x00000020;
        private const uint CFM_SIZE = 0x80000000;
        private const uint CFM_COLOR = 0x40000000;
        private const uint CFM_FACE = 0x20000000;
        private const uint CFM_OFFSET = 0x10000000;
        private const uint CFM_CHARSET = 0x08000000;
        #endregion

        #region CHARFORMAT(structure) Effects
        private const uint CFE_BOLD = 0x0001;
        private const uint CFE_ITALIC = 0x0002;
        private const uint CFE_UNDERLINE = 0x0004;
        private const uint CFE_STRIKEOUT = 0x0008;
        private const uint CFE_PROTECTED = 0x0010;
        private const uint CFE_LINK = 0x0020;
        private const uint CFE_AUTOCOLOR = 0x40000000;
        #endregion

        private readonly string RTF_IMAGE_POST = @"}";
        /// <summary>
        /// Opens the document group. RTF_DOCUMENT_POST or RTF_IMAGE_POST supplies a closing brace.
        /// </summary>
        private const string RTF_HEADER = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033";
        /// <summary>
        /// \cf1 and \f0 select the first entries of the color and font tables built for each
        /// insert.
        /// </summary>
        private const string RTF_DOCUMENT_PRE = @"\viewkind4\uc1\pard\cf1\f0\fs20";
        private const string RTF_DOCUMENT_POST = @"\cf0\fs17}";

        #region PARAFORMAT2 stuff
        private const uint PFM_STARTINDENT = 0x00000001;
        private const uint PFM_RIGHTINDENT = 0x00000002;
        private const uint PFM_OFFSET = 0x00000004;
        private const uint PFM_ALIGNMENT = 0x00000008;
        private const uint PFM_TABSTOPS = 0x00000010;
        private const uint PFM_NUMBERING = 0x00000020;
        private const uint PFM_OFFSETINDENT = 0x80000000;
        private const uint PFM_SPACEBEFORE = 0x00000040;
        private const uint PFM_SPACEAFTER = 0x00000080;
        private const uint PFM_LINESPACING = 0x00000100;
        private const uint PFM_STYLE = 0x00000400;
        private const uint PFM_BORDER = 0x00000800;
        private const uint PFM_SHADING = 0x00001000;
        private const uint PFM_NUMBERINGSTYLE = 0x00002000;
        private const uint PFM_NUMBERINGTAB = 0x00004000;
        private const uint PFM_NUMBERINGSTART = 0x00008000;
        private const uint PFM_RTLPARA = 0x00010000;
        private const uint PFM_KEEP = 0x00020000;   
        private const uint PFM_KEEPNEXT = 0x00040000;
        private const uint PFM_PAGEBREAKBEFORE = 0x00080000;
        private const uint PFM_NOLINENUMBER = 0x00100000;
        private const uint PFM_NOWIDOWCONTROL = 0x00200000;
        private const uint PFM_DONOTHYPHEN = 0x00400000;
        private const uint PFM_SIDEBYSIDE = 0x00800000;
        private const uint PFM_TABLE = 0x40000000;
        private const uint PFM_TEXTWRAPPINGBREAK = 0x20000000;
        private const uint PFM_TABLEROWDELIMITER = 0x10000000;
        private const uint PFM_COLLAPSED = 0x01000000;
        private const uint PFM_OUTLINELEVEL = 0x02000000;
        private const uint PFM_BOX = 0x04000000;
        private const uint PFM_RESERVED2 = 0x08000000;
        #endregion
        #endregion

        #region Fields

        private Type m_type;
        private RtfColor m_txtColor;
        private RtfColor m_highlightColor;
        private readonly HybridDictionary rtfColor;
        private readonly HybridDictionary rtfFontFamily;
        private readonly float xDpi;
        private readonly float yDpi;

        #endregion

        #region Events

        public event BindableValueChangedHandler ValueChanged;

        public event EventHandler<LantariaRichTextBoxPasteEventArgs> ObjectPastedToTextBox;

        public event EventHandler CursorPositionChanged;

        public event EventHandler TextFormatChanged;

        #endregion

        #region Constructors and destructors

        public LantariaRichTextBox()
        {
            // Defaults used by the text insert and append overloads that take no colors.
            m_txtColor = RtfColor.Black;
            m_highlightColor = RtfColor.White;

            // Maps each RtfColor to the red, green and blue triple written into the color table.
            rtfColor = new HybridDictionary();
            rtfColor.Add(RtfColor.Aqua, RtfColorCodes.AQUA);
            rtfColor.Add(RtfColor.Black, RtfColorCodes.BLACK);
            rtfColor.Add(RtfColor.Blue, RtfColorCodes.BLUE);
            rtfColor.Add(RtfColor.Fuchsia, RtfColorCodes.FUCHSIA);
            rtfColor.Add(RtfColor.Gray, RtfColorCodes.GRAY);
            rtfColor.Add(RtfColor.Green, RtfColorCodes.GREEN);
            rtfColor.Add(RtfColor.Lime, RtfColorCodes.LIME);
            rtfColor.Add(RtfColor.Maroon, RtfColorCodes.MAROON);
            rtfColor.Add(RtfColor.Navy, RtfColorCodes.NAVY);
            rtfColor.Add(RtfColor.Olive, RtfColorCodes.OLIVE);
            rtfColor.Add(RtfColor.Purple, RtfColorCodes.PURPLE);
            rtfColor.Add(RtfColor.Red, RtfColorCodes.RED);
            rtfColor.Add(RtfColor.Silver, RtfColorCodes.SILVER);
            rtfColor.Add(RtfColor.Teal, RtfColorCodes.TEAL);
            rtfColor.Add(RtfColor.White, RtfColorCodes.WHITE);
            rtfColor.Add(RtfColor.Yellow, RtfColorCodes.YELLOW);

            // Maps family names to the RTF family control word that follows \f0 in the font table.
            rtfFontFamily = new HybridDictionary();
            rtfFontFamily.Add(FontFamily.GenericMonospace.Name, RtfFontFamilies.MODERN);
            rtfFontFamily.Add(FontFamily.GenericSansSerif, RtfFontFamilies.SWISS);
            rtfFontFamily.Add(FontFamily.GenericSerif, RtfFontFamilies.ROMAN);
            rtfFontFamily.Add(FF_UNKNOWN, RtfFontFamilies.UNKNOWN);

            // DPI is read once here and kept for image sizing, so a later DPI change does not
            // affect inserted images.
            using (var graphics = CreateGraphics())
            {
                this.xDpi = graphics.DpiX;
                this.yDpi = graphics.DpiY;
            }
        }

        public LantariaRichTextBox(RtfColor textColor)
            : this()
        {
            m_txtColor = textColor;
        }

        public LantariaRichTextBox(RtfColor textColor, RtfColor highlightColor)
            : this()
        {
            m_txtColor = textColor;
            m_highlightColor = highlightColor;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Enables and disables numbered list style.
        /// </summary>
        /// 
        /// <value>A <see cref="bool"/> value.</value>
        /// 
        /// <remarks>
        /// When the value is set to "true", the current selection, if any, will be formatted 
        /// as a numbered list.
        /// </remarks>
        public bool SelectionNumbered
        {
            get
            {
                var attribute = RichTextBoxSelectionAttribute.None;

                PARAFORMAT2 fmt2 = new PARAFORMAT2();
                // The tab stop array must exist before the structure is marshalled for
                // EM_GETPARAFORMAT.
                fmt2.rgxTabs = new int[32];
                // EM_GETPARAFORMAT
                NativeMethods.SendMessage(new HandleRef(this, this.Handle), WM_USER + 61, 0, fmt2);

                // The numbering bit is present in the returned mask only when every selected
                // paragraph has the same numbering. Mixed numbering therefore reports false.
                if ((fmt2.dwMask & PFM_NUMBERING) != 0)
                {
                    // PFN_ARABIC
                    if (fmt2.wNumbering == 2)
                    {
                        attribute = RichTextBoxSelectionAttribute.All;
                    }
                    return attribute == RichTextBoxSelectionAttribute.All;
                }
                return false;
            }
            set
            {
                SetNumberedBullet(value);
            }
        }

        /// <summary>
        /// Gets or sets the text of the current control, along with RTF codes.
        /// </summary>
        /// 
        /// <value>A <see cref="string"/> value.</value>
        /// 
        /// <remarks>
        /// Use this property to set or retrieve the text as well as the style attributes associated 
        /// with the text contained within a <see cref="RichTextBox"/> control. If this property is set 
        /// when the <see cref="RichTextBox"/> control has text loaded into it, the existing text will be 
        /// overwritten with the new values. Initially, the <see cref="RichTextBox"/> control has no text loaded. 
        /// Use the <see cref="SelectionRtf"/> property if you need to manipulate blocks of text at a time.
        /// </remarks>
        /// 
        /// <exception cref="ArgumentException">Thrown during an attempt to set a 
        /// <see cref="SelectionRtf"/> value which is not recognized.</exception>
        public string Rtf
        {
            get
            {
                // Every "\0" sequence is stripped from the control's RTF on read. The setter
                // passes its value through unchanged.
                return RemoveBadChars(base.Rtf);
            }
            set
            {
                base.Rtf = value;
            }
        }

        /// <summary>
        /// Gets/sets text color.
        /// </summary>
        /// 
        /// <value>A <see cref="RtfColor"/> value.</value>
        public RtfColor TextColor
        {
            get
            {
                return m_txtColor;
            }
            set
            {
                m_txtColor = value;
            }
        }

        /// <summary>
        /// Gets/sets backcolor.
        /// </summary>
        /// 
        /// <value>A <see cref="RtfColor"/> value.</value>
        public RtfColor HiglightColor
        {
            get
            {
                return m_highlightColor;
            }
            set
            {
                m_highlightColor = value;
            }
        }

        /// <summary>
        /// Gets the current column number.
        /// </summary>
        /// 
        /// <value>A <see cref="int"/> value.</value>
        /// 
        /// <remarks>
        /// This is a read-only property.  It will tell you which column of the
        /// current line your cursor is on.
        /// </remarks>
        public int CurrentColumn
        {
            get
            {
                return RichTextBoxCaretHelper.Column(this, SelectionStart);
            }
        }

        /// <summary>
        /// Gets the current line number.
        /// </summary>
        /// 
        /// <value>A <see cref="int"/> value.</value>
        /// 
        /// <remarks>
        /// This is a read-only property.  It will tell you in which line of the
        /// current text your cursor is located.
        /// </remarks>
        public int CurrentLine
        {
            get
            {
                return RichTextBoxCaretHelper.Line(this, SelectionStart);
            }
        }

        /// <summary>
        /// Gets the current position.
        /// </summary>
        /// 
        /// <value>A <see cref="int"/> value.</value>
        /// 
        /// <remarks>
        /// This is a read-only property.  It will tell you in which position of the
        /// current text your cursor is located. (Character Index)
        /// </remarks>
        public int CurrentPosition
        {
            get
            {
                return SelectionStart;
            }
        }

        /// <summary>
        /// Gets the <see cref="SelectionStart"/> and <see cref="SelectionLength"/> sum value
        /// meaning the character end position of the currently selected block of text 
        /// within the control content.
        /// </summary>
        /// 
        /// <value>A <see cref="int"/> value.</value>
        /// 
        /// <seealso cref="SelectionStart"/>
        /// <seealso cref="SelectionLength"/>
        public int SelectionEnd
        {
            get
            {
                // One past the last selected character. For example start 5 and length 3 give 8.
                return SelectionStart + SelectionLength;
            }
        }

        /// <summary>
        /// Tells whether the control is or is not in "insert" mode.
        /// </summary>
        /// 
        /// <returns>A <see cref="uint"/> value.</returns>
        public uint GetKeyStateInsert()
        {
            // The low-order bit of the GetKeyState result is the Insert toggle state, so callers
            // test that bit.
            return NativeMethods.GetKeyState(0x2D); // VK_INSERT
        }

        #endregion

        #region Public

        /// <summary>
        /// Finds the first instance of the passed text in the current control OR
        /// will replace the selected text with a given text.
        /// </summary>
        /// 
        /// <param name="findText">Text to find or replace.</param>
        /// <param name="replaceText">Text used for replacing.</param>
        public void FindAndReplace(string findText, string replaceText)
        {
            int foundAt = this.Find(findText);
            // Find selects the match it returns, and returns -1 when there is no match.
            if (foundAt >= 0 && SelectionLength != 0)
            {
                SelectedText = replaceText;
            }
            else
            {
                LantariaMessageBox.ShowError("Search text not Found in text ! " + findText);
            }
        }

        /// <summary>
        /// Finds the first or all instance(s) of a given text in the current control
        /// and replaces the text.
        /// </summary>
        ///  
        /// <param name="findText">Text to find.</param>
        /// <param name="replaceText">Text used for replacing.</param>
        /// <param name="replaceAll"><c>true</c>
        /// : convert all instances of find string.
        /// <br/>
        /// <c>false</c>
        /// : convert only first instance.</param>
        /// <param name="matchCase">Math case sensitive.</param>
        /// <param name="wholeWord">Math whole word.</param>
        /// 
        /// <returns>Number of conversion(s) made.</returns>
        public int FindAndReplace(string findText, string replaceText, bool replaceAll,
                        bool matchCase, bool wholeWord)
        {
            if (!replaceAll)
            {
                int foundAt;
                if (matchCase)
                    if (wholeWord)
                        foundAt = Find(findText, RichTextBoxFinds.MatchCase | RichTextBoxFinds.WholeWord);
                    else
                        foundAt = Find(findText, RichTextBoxFinds.MatchCase);
                else
                    if (wholeWord)
                    foundAt = Find(findText, RichTextBoxFinds.WholeWord);
                else
                    foundAt = Find(findText);

                // Find returns -1 when there is no match. Otherwise it selects the match, and the
                // match is replaced.
                if (foundAt >= 0 && SelectionLength != 0)
                {
                    SelectedText = replaceText;
                }
                else
                {
                    LantariaMessageBox.ShowInformation("Search text not Found in text : " + findText);
                }
                return 1;
            }
            else // replce all found text
            {
                // The pass count is bounded by the initial TextLength. The loop stops when Find
                // reports no match and returns the count made so far.
                int limit = TextLength;
                for (int i = 0; i <= limit; i++)
                {
                    int foundAt;
                    if (matchCase)
                        if (wholeWord)
                            foundAt = Find(findText, RichTextBoxFinds.MatchCase | RichTextBoxFinds.WholeWord);
                        else
                            foundAt = Find(findText, RichTextBoxFinds.MatchCase);
                    else
                        if (wholeWord)
                        foundAt = Find(findText, RichTextBoxFinds.WholeWord);
                    else
                        foundAt = Find(findText);

                    if (foundAt >= 0 && SelectionLength != 0)
                        SelectedText = replaceText;
                    else
                        return i;
                }

                return 0;
            }
        }

        /// <summary>
        /// Finds the first text specified beginning in the position given,
        /// and returns its position if found.
        /// </summary>
        /// 
        /// <param name="searchText">Text to find.</param>
        /// <param name="searchStart">From position.</param>
        /// <param name="searchEnd">To position (-1 for the end of the text).</param>
        /// <param name="matchCase">
        /// <br/>
        /// <c>true</c>: Match Case.
        /// <br/>
        /// <c>false</c>: Not Match Case.
        /// </param>
        /// <param name="wholeWord">
        /// <br/>
        /// <c>true</c>: Match whole word.
        /// <br/>
        /// <c>false</c>: Not Match whole word.
        /// </param>
        /// 
        /// <returns>Position of the found instance, or "-1" if not found.</returns>
        public int SearchForWords(string searchText, int searchStart, int searchEnd,
                                        bool matchCase, bool wholeWord)
        {
            int pos = -1;
            // Empty search text or a negative start returns -1 without searching. A null
            // searchText throws.
            if (searchText.Length > 0 && searchStart >= 0)
            {
                // searchEnd of -1 searches to the end. Any other end must lie after searchStart.
                if (searchEnd > searchStart || searchEnd == -1)
                {
                    int startPosition;
                    if (matchCase)
                        if (wholeWord)
                            startPosition = Find(searchText, searchStart, searchEnd, RichTextBoxFinds.MatchCase | RichTextBoxFinds.WholeWord);
                        else
                            startPosition = Find(searchText, searchStart, searchEnd, RichTextBoxFinds.MatchCase);
                    else
                        if (wholeWord)
                        startPosition = Find(searchText, searchStart, searchEnd, RichTextBoxFinds.WholeWord);
                    else
                        startPosition = Find(searchText, searchStart, searchEnd, RichTextBoxFinds.None);

                    // Find returns -1 when there is no match, which is also this method's value
                    // for not found.
                    if (startPosition >= 0)
                        pos = startPosition;
                }
            }
            return pos;
        }

        /// <summary>
        /// Inserts Table with "column" , "row" and "width"
        /// </summary>
        public void InsertTable(int column, int row, int pwidth)
        {
            const string RTF_CELL = @"{\cell}";
            const string RTF_ROW = @"{\row}";

            // pwidth is in hundredths of an inch, while \cellx positions are in twips.
            int width = HundredthInchToTwips(pwidth);

            // --- RTF header & beginning of row

            string nl = "\n";
            StringBuilder rtf_doc = new StringBuilder();
            rtf_doc.Append(RTF_HEADER);
            rtf_doc.Append(@"{\fonttbl {\f0 MS Shell Dlg;}}" + nl);
            // Entry 1 is black and entry 2 is red. \cf1 below selects black.
            rtf_doc.Append(@"{\colortbl;\red0\green0\blue0;" + nl);
            rtf_doc.Append(@"\red255\green0\blue0;}" + nl);
            rtf_doc.Append(@"\viewkind4\uc1\pard\cf1\f0\fs17" + nl);

            // --- Lines for each cell.  Equal spacing.
            rtf_doc.Append(@"\trowd\trgaph108\trleft270\trrh" + nl);
            for (int i = 0; i < column; i++)
            {
                rtf_doc.Append(@"\clbrdrt\brdrw15\brdrs" + nl);
                // The division happens first, so edges are equal steps of width / column. For
                // example 1440 twips and 3 columns give 480, 960, 1440, but 1000 twips and 3
                // columns give 333, 666, 999. With column 0 this loop does not run, so nothing is
                // divided.
                int x = width / column * (i + 1);
                rtf_doc.Append(@"\cellx");
                rtf_doc.Append(x.ToString());
            }

            // --- End of beginning of row
            rtf_doc.Append(@"\clbrdrl\brdrw15\brdrs");

            // --- Fill the table
            for (int i = 0; i < row; i++)
            {
                rtf_doc.Append(@"\intbl");
                for (int j = 0; j < column; j++)
                {
                    rtf_doc.Append("{} " + RTF_CELL);
                }
                rtf_doc.Append(RTF_ROW);
            }

            // --- End of document
            rtf_doc.Append(RTF_DOCUMENT_POST);

            // --- Insert table at the current position.

            InsertTextAsRtf(rtf_doc.ToString());
        }

        /// <summary>
        /// Appends RTF text at the end of the text in the control.
        /// </summary>
        /// 
        /// <param name="rtf">RTF text as appended.</param>
        public void AppendRtf(string rtf)
        {
            // A zero-length selection at the end makes the assignment insert rather than replace.
            Select(TextLength, 0);
            SelectedRtf = rtf; //i.e. "paste" the Rtf at the insertion point
        }

        /// <summary>
        /// Appends text at the end of the text in the control.
        /// </summary>
        /// 
        /// <param name="text">Text to append.</param>
        public void AppendTextAsRtf(string text)
        {
            // Uses the Font of the control
            AppendTextAsRtf(text, this.Font);
        }

        /// <summary>
        /// Appends text at the end of the text in the control.
        /// </summary>
        /// 
        /// <param name="text">Text to append.</param>
        /// <param name="font">Font to use.</param>
        public void AppendTextAsRtf(string text, Font font)
        {
            // Use current setting for text and back color
            AppendTextAsRtf(text, font, m_txtColor);
        }

        /// <summary>
        /// Appends text at the end of the text in the control.
        /// </summary>
        /// 
        /// <param name="text">Text to append.</param>
        /// <param name="font">Font to use.</param>
        /// <param name="textColor">Color to use for foreground text.</param>
        public void AppendTextAsRtf(string text, Font font, RtfColor textColor)
        {
            AppendTextAsRtf(text, font, textColor, m_highlightColor);
        }

        /// <summary>
        /// Appends text at the end of the text in the control.
        /// </summary>
        /// 
        /// <param name="text">Text to append.</param>
        /// <param name="font">Font to use</param>
        /// <param name="textColor">Color to use for foreground text</param>
        /// <param name="backColor">Color to use for the background</param>
        public void AppendTextAsRtf(string text, Font font, RtfColor textColor, RtfColor backColor)
        {
            // Moves the caret to the end with nothing selected, so the insert below appends.
            Select(TextLength, 0);
            InsertTextAsRtf(text, font, textColor, backColor);
        }

        /// <summary>
        /// Inserts RTF text at the caret position in the control.
        /// </summary>
        /// 
        /// <param name="rtf">Text to be inserted.</param>
        public void InsertRtf(string rtf)
        {
            try
            {
                // SelectedRtf throws ArgumentException for a string it cannot read as RTF. The
                // string is then inserted as escaped plain text, so its markup shows literally.
                SelectedRtf = rtf;
            }
            catch (ArgumentException)
            {
                // the string isn't quote acceptable so try to insert text instead
                InsertTextAsRtf(rtf);
            }
        }

        /// <summary>
        /// Inserts text at the caret position in the control.
        /// </summary>
        /// 
        /// <param name="text">Text to be inserted.</param>
        public void InsertTextAsRtf(string text)
        {
            // Uses the Font of the control
            InsertTextAsRtf(text, this.Font);
        }

        /// <summary>
        /// Inserts text at the caret position in the control and uses the specified font.
        /// </summary>
        /// 
        /// <param name="text">Text to be inserted.</param>
        /// <param name="font">Font to use.</param>
        public void InsertTextAsRtf(string text, Font font)
        {
            // Use current setting for text and back color
            InsertTextAsRtf(text, font, m_txtColor);
        }

        /// <summary>
        /// Inserts text at the caret position in the control and uses the specified font
        /// and color.
        /// </summary>
        /// 
        /// <param name="text">Text to be inserted.</param>
        /// <param name="font">Font to use.</param>
        /// <param name="textColor">Color to use for foreground text.</param>
        public void InsertTextAsRtf(string text, Font font, RtfColor textColor)
        {
            InsertTextAsRtf(text, font, textColor, m_highlightColor);
        }

        /// <summary>
        /// Inserts text at the caret position in the control and uses the specified font
        /// and color.
        /// </summary>
        /// 
        /// <param name="text">Text to be inserted.</param>
        /// <param name="font">Font to use.</param>
        /// <param name="textColor">Color to use for foreground text.</param>
        /// <param name="backColor">Color to use for the back ground.</param>
        public void InsertTextAsRtf(string text, Font font, RtfColor textColor, RtfColor backColor)
        {
            // A complete document is built (header, one-font table, two-color table, body) and
            // replaces the current selection.
            StringBuilder document = new StringBuilder();
            document.Append(RTF_HEADER);
            document.Append(GetFontTable(font));
            document.Append(GetColorTable(textColor, backColor));
            document.Append(GetDocumentArea(text, font));
            SelectedRtf = document.ToString();
        }

        /// <summary>
        /// Returns a formatted string suitable to be inserted into an RTF file
        /// as a legitimate RTF section.
        /// </summary>
        /// 
        /// <returns>RTF formatted string.</returns>
        /// 
        /// <param name="text">Text to be inserted.</param>
        /// <param name="font">Font to use.</param>
        private string GetDocumentArea(string text, Font font)
        {
            StringBuilder documentArea = new StringBuilder();
            documentArea.Append(RTF_DOCUMENT_PRE);
            // Bold, italic, strike and underline are opened inside this group. After the group
            // closes they are switched off again, so text inserted later does not inherit them.
            documentArea.Append(@"{\f0");

            // Bold into rtf
            if (font.Bold) documentArea.Append(@"\b");

            // Italics into rtf
            if (font.Italic) documentArea.Append(@"\i");

            // Strikeout into rtf
            if (font.Strikeout) documentArea.Append(@"\strike");

            // Underline into rtf
            if (font.Underline) documentArea.Append(@"\ul");

            // Add in a space before the string
            documentArea.Append(" ");

            // Now actually add the font size in and the text
            documentArea.Append(@"\fs");
            // RTF sizes are in half-points, so 10 pt gives \fs20 and 10.5 pt gives \fs21.
            documentArea.Append((int)Math.Round(2 * font.SizeInPoints));  // RTF is half

            documentArea.Append(" ");

            // Escapes \, { and } chars so that they're forced to be text instead
            // of part of the existing RTF codes
            documentArea.Append(text.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}"));
            documentArea.Append(@"}");

            // Turn off any codes that were opened before

            // Bold into rtf
            if (font.Bold) documentArea.Append(@"\b0");

            // Italics into rtf
            if (font.Italic) documentArea.Append(@"\i0");

            // Strikeout into rtf
            if (font.Strikeout) documentArea.Append(@"\strike0");

            // Underline into rtf
            if (font.Underline) documentArea.Append(@"\ulnone");

            documentArea.Append(" ");
            documentArea.Append(@"\fs");
            // The closing brace in RTF_DOCUMENT_POST ends the group opened by RTF_HEADER.
            documentArea.Append(RTF_DOCUMENT_POST);

            return documentArea.ToString();
        }

        /// <summary>
        /// Inserts image at the caret position in the control.
        /// </summary>
        /// 
        /// <param name="img">Image object to insert.</param>
        public void InsertImage(Image img)
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append(RTF_HEADER);
            rtf.Append(GetFontTable(this.Font));
            rtf.Append(GetImagePrefix(img));
            rtf.Append(GetRtfImage(img));
            // Closes the \pict group opened by GetImagePrefix.
            rtf.Append(RTF_IMAGE_POST);
            SelectedRtf = rtf.ToString();
        }

        /// <summary>
        /// Returns the "seed" string for the RTF picture section.  Mostly
        /// contains the RTF codes for Windows Metafile.
        /// </summary>
        /// 
        /// <returns>RTF codes string.</returns>
        /// 
        /// <param name="img">Image</param>
        /// 
        /// <remarks>
        /// The image size is given in hundredths of millimeters (HMM) and,
        /// as the goal size, in twips.  A Twip is 1/1440 of an inch.
        /// </remarks>
        private string GetImagePrefix(Image img)
        {
            StringBuilder rtf = new StringBuilder();

            // The size is given in hundredths of a millimetre and in twips, both from the pixel
            // size and the cached DPI. For example 96 pixels at 96 DPI is 1 inch, giving \picw2540
            // and \picwgoal1440.
            int widthHmm = (int)Math.Round((img.Width / xDpi) * HMM_PER_INCH);
            int heightHmm = (int)Math.Round((img.Height / yDpi) * HMM_PER_INCH);
            int widthTwips = (int)Math.Round((img.Width / xDpi) * TWIPS_PER_INCH);
            int heightTwips = (int)Math.Round((img.Height / yDpi) * TWIPS_PER_INCH);

            // \wmetafile8 declares the hex data from GetRtfImage as a Windows Metafile with the
            // MM_ANISOTROPIC mapping mode, matching the mode passed to GdipEmfToWmfBits.
            rtf.Append(@"{\pict\wmetafile8");
            rtf.Append(@"\picw");
            rtf.Append(widthHmm);
            rtf.Append(@"\pich");
            rtf.Append(heightHmm);
            rtf.Append(@"\picwgoal");
            rtf.Append(widthTwips);
            rtf.Append(@"\pichgoal");
            rtf.Append(heightTwips);
            rtf.Append(" ");

            return rtf.ToString();
        }

        /// <summary>
        /// Returns the result of the bitmap-to-metafile conversion in raw string character form.
        /// </summary>
        /// 
        /// <returns>Raw string contents of metafile.</returns>
        /// 
        /// <param name="img">Image to convert.</param>
        /// 
        /// <remarks>
        /// GdipEmfToWmfBits is a Windows function that converts the bits of an
        /// Enhanced Metafile Image to a Windows Metafile.
        /// </remarks>
        private string GetRtfImage(Image img)
        {
            MemoryStream stream = null;
            Graphics graphics = null;
            Metafile metaFile = null;

            try
            {
                StringBuilder rtf = new StringBuilder();

                // Make a new stream to hold bits
                stream = new MemoryStream();

                // These lines are for creation of graphics via a Metafile
                using (graphics = CreateGraphics())
                {
                    IntPtr hdc = graphics.GetHdc();
                    metaFile = new Metafile(stream, hdc);
                    graphics.ReleaseHdc(hdc);
                }

                // These lines create graphics off a meta file
                using (graphics = Graphics.FromImage(metaFile))
                {
                    graphics.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height));
                }

                // And now, add that meta file to our richedit!
                IntPtr hEmf = metaFile.GetHenhmetafile();

                // The first call passes a null buffer and size 0, and only returns the byte count
                // the metafile needs. The second call fills a buffer of exactly that size, so both
                // calls must use the same mapping mode and flags.
                uint bufferSize = NativeMethods.GdipEmfToWmfBits(hEmf, 0, null, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);
                var buffer = new byte[(int)bufferSize];

                NativeMethods.GdipEmfToWmfBits(hEmf, bufferSize, buffer, MM_ANISOTROPIC, EmfToWmfBitsFlags.EmfToWmfBitsFlagsDefault);

                // Each byte becomes two uppercase hex digits, which is the form \pict expects. A
                // 1000 byte metafile therefore adds 2000 characters to the RTF.
                for (int i = 0; i < buffer.Length; i++)
                {
                    rtf.Append(String.Format("{0:X2}", buffer[i]));
                }

                return rtf.ToString();
            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
                if (metaFile != null)
                    metaFile.Dispose();
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Returns the RTF code corresponding to the specified font.
        /// </summary>
        /// 
        /// <returns>RTF codes.</returns>
        /// 
        /// <param name="font">Font object.</param>
        private string GetFontTable(Font font)
        {
            StringBuilder fontTable = new StringBuilder();
            fontTable.Append(@"{\fonttbl");
            // The table holds a single font, \f0, which is the font RTF_DOCUMENT_PRE and
            // GetDocumentArea select.
            fontTable.Append(@"{\f0");

            // Lookup is by the family name string. A name with no entry falls back to the \fnil
            // family stored under FF_UNKNOWN.
            if (rtfFontFamily.Contains(font.FontFamily.Name))
                fontTable.Append((string)rtfFontFamily[font.FontFamily.Name]);
            else
                fontTable.Append((string)rtfFontFamily[FF_UNKNOWN]);

            fontTable.Append(@"\fcharset0 ");
            fontTable.Append(font.Name);
            fontTable.Append(@";}}");

            return fontTable.ToString();
        }

        /// <summary>
        /// Returns a string value suitable for adding into a legitimate RTF document 
        /// as the color table.
        /// </summary>
        /// 
        /// <param name="textColor">Foreground Color</param>
        /// <param name="backColor">Background Color</param>
        private string GetColorTable(RtfColor textColor, RtfColor backColor)
        {
            StringBuilder colorTable = new StringBuilder();

            // The leading ";" leaves entry 0 for the automatic color, so textColor is entry 1 and
            // backColor is entry 2. Entry 1 is the \cf1 used in RTF_DOCUMENT_PRE. A color with no
            // key in rtfColor appends nothing and leaves an empty entry.
            colorTable.Append(@"{\colortbl ;");
            colorTable.Append((string)rtfColor[textColor]);
            colorTable.Append(@";");
            colorTable.Append((string)rtfColor[backColor]);
            colorTable.Append(@";}");

            return colorTable.ToString();
        }

        /// <summary>
        /// Removes unnecessary '\0' escape sequences from sent text when the text
        /// is converted as RTF.
        /// </summary>
        /// <returns></returns>
        /// <param name="originalRtf">Original text.</param>
        private string RemoveBadChars(string originalRtf)
        {
            return originalRtf.Replace(@"\0", ""); // remove bad chars
        }

        // enable/disable numbering
        private void SetNumberedBullet(bool turnOn)
        {
            PARAFORMAT2 fmt = new PARAFORMAT2();
            // The mask names every field written below. When numbering is turned off, the style,
            // start and tab fields in the mask keep their zero values.
            fmt.dwMask = PFM_NUMBERING | PFM_OFFSET | PFM_NUMBERINGTAB | PFM_NUMBERINGSTART | PFM_NUMBERINGSTYLE;
            if (!turnOn)
            {
                fmt.wNumbering = 0; // PFN_NONE
                fmt.dxOffset = 0;
            }
            else
            {
                fmt.wNumbering = 2; // PFN_ARABIC
                // Offset and numbering tab are in twips. The list starts at 1 with a ")" after the
                // number.
                fmt.dxOffset = 20;
                fmt.wNumberingStyle = 0x200; // NUMBERINGSTYLE_RPAREN
                fmt.wNumberingStart = 1;
                fmt.wNumberingTab = 500;
            }

            // EM_SETPARAFORMAT
            NativeMethods.SendMessage(new HandleRef(this, Handle), WM_USER + 71, 0, fmt);

            // Marks the document changed, since the paragraph format is set by a direct message.
            Modified = true;
        }

        private bool SetFontSize(int size, int wParam)
        {
            CHARFORMAT fmta = new CHARFORMAT();
            fmta.cbSize = Marshal.SizeOf(fmta);
            fmta.dwMask = CFM_SIZE;
            // yHeight is in twips, 20 per point, so size 12 becomes 240.
            fmta.yHeight = size * 20;
            IntPtr direct = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmta));
            Marshal.StructureToPtr(fmta, direct, false);

            int lParam = NativeMethods.SendMessage(Handle, EM_SETCHARFORMAT, wParam, direct);
            Marshal.FreeCoTaskMem(direct);

            Modified = true;

            return (lParam != 0);
        }

        private bool SetSelectionStyle(uint mask, uint effect)
        {
            CHARFORMAT fmt = new CHARFORMAT();

            fmt.cbSize = Marshal.SizeOf(fmt);
            // Only attributes named in the mask change. An effect of 0 with the bit in the mask
            // clears that attribute, and the other attributes of the selection are left as they
            // are.
            fmt.dwMask = mask;
            fmt.dwEffects = effect;

            IntPtr pFields = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmt));
            Marshal.StructureToPtr(fmt, pFields, false);

            var ret = NativeMethods.SendMessage(Handle, EM_SETCHARFORMAT, SCF_SELECTION, pFields);
            Marshal.FreeCoTaskMem(pFields);
            // The format is changed by a direct message, so the document is marked changed here.
            Modified = true;

            // Raised after every style change made here, so toolbars can refresh their state.
            if (TextFormatChanged != null)
            {
                TextFormatChanged(this, new EventArgs());
            }

            return (ret != 0);
        }

        /// <summary>
        /// Converts hundredths of inch to twips.
        /// </summary>
        /// 
        /// <returns><see cref="int"/> value.</returns>
        /// 
        /// <param name="n">Value to convert.</param>
        public int HundredthInchToTwips(int n)
        {
            // One inch is 100 hundredths and 1440 twips, so the factor is 14.4. For example 850
            // (8.5 inches) gives 12240 twips. The cast truncates, so 1 gives 14, not 14.4.
            return (int)(n * (14.4));
        }

        /// <summary>
        /// Format a given range (from position to position)
        /// to a specify Device Context (printer).
        /// </summary>
        /// 
        /// <returns>Position.</returns>
        /// 
        /// <param name="measureOnly">
        /// <br/>
        /// <c>true</c>
        /// :
        /// Measure page.
        /// <br/>
        /// <c>false</c>
        /// :
        /// Print page.
        /// </param>
        /// <param name="e"><see cref="PrintPageEventArgs"/> value.</param>
        /// <param name="charFrom">Start character position.</param>
        /// <param name="charTo">End character position.</param>
        public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
        {
            // Specify which characters to print

            CHARRANGE cr;
            // A cpMax of -1 formats up to the end of the text.
            cr.cpMin = charFrom;                                            // Indicate characters from to

            cr.cpMax = charTo;                                              // Indicate characters to to

            // Specify the area inside page margins

            RECT re;
            // MarginBounds and PageBounds are in hundredths of an inch, but FORMATRANGE rectangles
            // are in twips, hence the conversion.
            re.top = HundredthInchToTwips(e.MarginBounds.Top);
            re.bottom = HundredthInchToTwips(e.MarginBounds.Bottom);
            re.left = HundredthInchToTwips(e.MarginBounds.Left);
            re.right = HundredthInchToTwips(e.MarginBounds.Right);

            // Specify the page area

            RECT ra;
            ra.top = HundredthInchToTwips(e.PageBounds.Top);
            ra.bottom = HundredthInchToTwips(e.PageBounds.Bottom);
            ra.left = HundredthInchToTwips(e.PageBounds.Left);
            ra.right = HundredthInchToTwips(e.PageBounds.Right);

            // The same printer context is used both to render and to format for, so layout matches
            // the page it is drawn on. It must be released before e.Graphics is used again.
            IntPtr hdc = e.Graphics.GetHdc();

            FORMATRANGE fr;
            fr.chrg = cr;
            fr.hdc = hdc;
            fr.hdcTarget = hdc;
            fr.rc = re;
            fr.rcPage = ra;

            // The wParam of EM_FORMATRANGE is 0 to only measure and nonzero to render.
            var lparam = measureOnly ? 0 : 1;

            // The buffer is freed right after SendMessage, which returns only once the control has
            // read it.
            IntPtr lpFr = Marshal.AllocCoTaskMem(Marshal.SizeOf(fr));
            Marshal.StructureToPtr(fr, lpFr, false);

            // EM_FORMATRANGE returns the index of the first character that did not fit. Callers
            // pass it as the next charFrom, page by page, and then call FormatRangeDone.
            int res = NativeMethods.SendMessage(Handle, EM_FORMATRANGE, lparam, lpFr);

            Marshal.FreeCoTaskMem(lpFr);

            e.Graphics.ReleaseHdc(hdc);

            return res;
        }

        /// <summary>
        /// Frees the cached data from a rich edit control.
        /// </summary>
        public void FormatRangeDone()
        {
            // EM_FORMATRANGE with a null lParam frees the formatting data the control cached for
            // printing.
            IntPtr lpFr = new IntPtr(0);    // Null pointer
            NativeMethods.SendMessage(Handle, EM_FORMATRANGE, 0, lpFr);
        }

        /// <summary>
        /// Sets the font size of the whole text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c>: if failed.
        /// </returns>
        /// 
        /// <param name="size">Font size.</param>
        public bool SetDefaultFontSize(int size)
        {
            return SetFontSize(size, SCF_ALL);
        }

        /// <summary>
        /// Sets the Font for the currently selected text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c> : if failed.
        /// </returns>
        /// 
        /// <param name="face">Font face name.</param>
        public bool SetSelectionFont(string face)
        {
            CHARFORMAT fmt = new CHARFORMAT();
            fmt.cbSize = Marshal.SizeOf(fmt);
            // The face name buffer holds 32 characters. At most 31 are copied, so the last one
            // stays '\0' as the terminator and longer names are cut to 31 characters. A null face
            // throws.
            fmt.szFaceName = new char[32];
            fmt.dwMask = CFM_FACE;
            face.CopyTo(0, fmt.szFaceName, 0, Math.Min(31, face.Length));
            IntPtr pFields = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmt));
            Marshal.StructureToPtr(fmt, pFields, false);
            var lresult = NativeMethods.SendMessage(Handle, EM_SETCHARFORMAT, SCF_SELECTION, pFields);
            Marshal.FreeCoTaskMem(pFields);

            return (lresult != 0);
        }

        /// <summary>
        /// Sets the size for the currently selected text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c> : if failed.
        /// </returns>
        /// 
        /// <param name="size">Font size.</param>
        public bool SetSelectionSize(int size)
        {
            return SetFontSize(size, SCF_SELECTION);
        }

        /// <summary>
        /// Sets (or clears) Bold style for the currently selected text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c> : if failed.
        /// </returns>
        /// 
        /// <param name="bold">
        /// <br/>
        /// <c>true</c> : Set bold.
        /// <br/>
        /// <c>false</c> : Clears bold.
        /// </param>
        public bool SetSelectionBold(bool bold)
        {
            return SetSelectionStyle(CFM_BOLD, bold ? CFE_BOLD : 0);
        }

        /// <summary>
        /// Sets (or clears) italic style for the currently selected text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c> : if failed.
        /// </returns>
        /// 
        /// <param name="italic">
        /// <br/>
        /// <c>true</c> : Set italic.
        /// <br/>
        /// <c>false</c> : Clears italic.
        /// </param>
        public bool SetSelectionItalic(bool italic)
        {
            return SetSelectionStyle(CFM_ITALIC, italic ? CFE_ITALIC : 0);
        }

        /// <summary>
        /// Sets (or clears) underlined style for the currently selected text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c> : if failed.
        /// </returns>
        /// 
        /// <param name="underlined">
        /// <br/>
        /// <c>true</c> : Set underlined.
        /// <br/>
        /// <c>false</c> : Clears underlined.
        /// </param>
        public bool SetSelectionUnderlined(bool underlined)
        {
            return SetSelectionStyle(CFM_UNDERLINE, underlined ? CFE_UNDERLINE : 0);
        }

        /// <summary>
        /// Sets (or clears) Strike style for the currently selected text.
        /// </summary>
        /// 
        /// <returns>
        /// <br/>
        /// <c>true</c> : if succes.
        /// <br/>
        /// <c>false</c> : if failed.
        /// </returns>
        /// 
        /// <param name="strike">
        /// <br/>
        /// <c>true</c> : Set strike.
        /// <br/>
        /// <c>false</c> : Clears strike.
        /// </param>
        public bool SetSelectionStrike(bool strike)
        {
            return SetSelectionStyle(CFM_STRIKEOUT, strike ? CFE_STRIKEOUT : 0);
        }

        #endregion

        #region Protected

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // ValueChanged carries the plain Text, not the Rtf, so formatting never reaches the
            // bound value.
            if (ValueChanged != null)
                ValueChanged(this, new BindableValueChangedArgs(Text));
        }

        protected virtual void OnCursorPositionChanged(EventArgs e)
        {
            if (CursorPositionChanged != null)
                CursorPositionChanged(this, e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            // A selection of length 0 is a caret move. Only CursorPositionChanged is raised for
            // it, so SelectionChanged subscribers are notified only when text is selected.
            if (SelectionLength == 0)
            {
                OnCursorPositionChanged(e);
            }
            else
            {
                base.OnSelectionChanged(e);
            }
        }

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == WM_PASTE)
            {
                // Pastes that arrive as WM_PASTE, such as from a context menu or the mouse, are
                // dropped unless the clipboard holds only text.
                if (!ClipboardHelper.ClipboardContainsOnlyText())
                {
                    /*
                     * The Paste is only allowed if the clipboard only 
                     * contains text. This avoids pasting text and
                     * non-text objects into this FormattedRichEdit.  
                     * 
                     * The goal is to ensure that the results after pasting
                     * from the clipboard will be a plain text, not a formatted 
                     * rich-text sort of thing.  This avoids getting a surprise 
                     * message box after doing a paste with the mouse.
                     */
                    return;
                }
            }

            base.WndProc(ref message);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+V and Shift+Ins are checked here as well. Returning true marks the key handled,
            // so it never reaches the control.
            if (keyData == ((Keys)Shortcut.CtrlV) || keyData == ((Keys)Shortcut.ShiftIns))
            {
                if (!ClipboardHelper.ClipboardContainsOnlyText())
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region ISelectable Members

        public bool CanCut
        {
            get { return !string.IsNullOrEmpty(SelectedRtf); }
        }

        public bool CanCopy
        {
            get { return !string.IsNullOrEmpty(SelectedRtf); }
        }

        public bool IsCut
        {
            // Always false, and the setter ignores its value.
            get { return false; }
            set { }
        }

        public ISelectable Copy()
        {
            // The returned object is created before the clipboard copy is made.
            var selectedObjectForEditing = new SelectedObjectForEditing(this);
            base.Copy();
            return selectedObjectForEditing;
        }

        public ISelectable Cut()
        {
            // The returned object is created before base.Cut() runs, while the selected content is
            // still in the control.
            var selectedObjectForEditing = new SelectedObjectForEditing(this);
            base.Cut();
            return selectedObjectForEditing;
        }

        public string GetRepresentationText()
        {
            return SelectedRtf;
        }

        public bool CanPaste(ISelectable sourceObject)
        {
            // Any non-null source is accepted. Whether it can be inserted is only found out in
            // PerformPaste.
            return (sourceObject != null);
        }

        public void PerformPaste(ISelectable sourceObject)
        {
            if (sourceObject != null)
            {

                var selectable = sourceObject;
                var representationText = selectable.GetRepresentationText();
                if (!string.IsNullOrEmpty(representationText))
                {
                    // This path does not go through WM_PASTE, so the plain-text-only clipboard
                    // rule does not apply. InsertRtf falls back to literal text if the
                    // representation is not accepted as RTF.
                    InsertRtf(representationText);
                }

                // Raised for every non-null source, even when nothing was inserted.
                if (ObjectPastedToTextBox != null)
                {
                    ObjectPastedToTextBox(this, new LantariaRichTextBoxPasteEventArgs(selectable));
                }
            }
        }

        #endregion

        #region IBindable Members

        public void NotifyType(Type type)
        {
            m_type = type;
        }

        public object Value
        {
            get
            {
                return this.Text;
            }
            set
            {
                // null clears the text. Any other value is shown through its ToString().
                if (value == null)
                {
                    if (!string.IsNullOrEmpty(Text))
                    {
                        Text = string.Empty;
                    }
                }
                else
                {
                    var strValue = value.ToString();
                    // Assigning only when the text differs avoids raising TextChanged, and with it
                    // ValueChanged, for a value that did not change.
                    if (!Equals(this.Text, strValue))
                    {
                        this.Text = strValue;
                    }
                }
            }
        }

        /// <summary>
        /// Unbinding always clears the text.
        /// </summary>
        void IBindable.OnUnbind()
        {
            this.Text = "";
        }

        #endregion

        #region Handling read-only
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);

            // Read-only mode shows the control background color, editable mode the window color.
            if (ReadOnly)
                Palette.Window = SystemColors.Control;
            else
                Palette.Window = SystemColors.Window;
        }
        #endregion

        /// <summary>
        /// Describes a range of text by indicating its starting and
        /// ending positions.
        /// </summary>
        /// 
        /// <remarks>A cpMax value of -1 indicates text all the way to
        /// the end of the text.</remarks>
        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE
        {
            /// <summary>
            /// A cpMax of -1 means up to the end of the text.
            /// </summary>
            public int cpMin;
            public int cpMax;
        }

        /// <summary>
        /// Defines a rectangle.
        /// </summary>
        /// 
        /// <remarks>
        /// This structure is used in the FORMATRANGE so that RichEdit knows
        /// the target device context's output rectangles.
        /// </remarks>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Passed with EM_FORMATRANGE.
        /// </summary>
        /// 
        /// <remarks>Used to interface with RichEdit for RTF Print Support.</remarks>
        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            /// <summary>
            /// Field order and types must match the native FORMATRANGE layout, because the struct
            /// is copied byte for byte with StructureToPtr.
            /// </summary>
            public IntPtr hdc;               // Device context to render
            public IntPtr hdcTarget;         // Device context to format for
            public RECT rc;               // Size of print area
            public RECT rcPage;           // Size of page information
            public CHARRANGE chrg;             // What to print
        }

        /// <summary>
        /// Specifies character formatting attributes for EM_SETCHARFORMAT.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 4)]
        private struct CHARFORMAT
        {
            // Size of this structure.  Use Marshal.SizeOf
            public Int32 cbSize;

            // Indicates valid members
            public UInt32 dwMask;

            // Indicates effects when RTF the text is rendered.
            public UInt32 dwEffects;

            // Size of characters, in twips
            public Int32 yHeight;

            // Character offset from the baseline
            public readonly Int32 yOffset;

            // Text color
            public readonly Int32 crTextColor;

            // Specifies the character set.
            public readonly byte bCharSet;

            /// <summary>
            /// Specifies the font's pitch and font family.
            /// </summary>
            public readonly byte bPitchAndFamily;

            /// <summary>
            /// Name of the font.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szFaceName;
        }
    }
}
