/*
 * Wraps a LantariaRichTextBox and a Nevron formatting toolbar in one user control and keeps the
 * two in step. Toolbar clicks apply a format to the text box selection and then raise Modified.
 * When the caret moves, OnCursorPositionChanged reads the selection's font, alignment and list
 * state back into the toolbar's checked states and combo texts. Cut, copy and paste, from the
 * context menu or from Ctrl+X/C/V, set EditOperation on the EditingHelper singleton, and a mouse
 * down records the text box as its SelectedObject. Objects pasted into the text box are passed on
 * through this control's ObjectPastedToTextBox event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    /// <summary>
    /// Rich-text editor built from an LantariaRichTextBox below a Nevron formatting toolbar. The toolbar
    /// follows the formatting at the caret, and the cut, copy and paste commands go through the
    /// shared EditingHelper instead of the text box's built-in shortcuts.
    /// </summary>
    [ToolboxItem(true)]
    public class LantariaTextEditor : UserControl
    {
        #region events

        /// <summary>
        /// Raised after every toolbar formatting change, through NotifyModification.
        /// </summary>
        public event EventHandler Modified;

        /// <summary>
        /// Passes on the text box's own paste event unchanged, so handlers receive the text box as
        /// sender, not this editor.
        /// </summary>
        public event EventHandler<LantariaRichTextBoxPasteEventArgs> ObjectPastedToTextBox;

        #endregion

        #region properties
        /// <summary>
        /// Gives callers direct access to the inner text box, for example to read or load its
        /// content.
        /// </summary>
        public LantariaRichTextBox EditingControl
        {
            get
            {
                return m_richTextBox;
            }
        }

        [Browsable(false)]
        public System.Collections.Generic.IList<NCommand> FormattingCommands
        {
            // Each call copies the toolbar's commands into a new list, so adding or removing items
            // in the result leaves the toolbar unchanged; the command objects themselves are
            // shared.
            get { return new System.Collections.Generic.List<NCommand>(m_mnuFormatting.Commands.ToArray()); }
        }

        /// <summary>
        /// Hides or shows only the formatting toolbar; the text box and its context menu keep
        /// working either way.
        /// </summary>
        public bool ToolbarVisible
        {
            get { return m_mnuFormatting.Visible; }
            set { m_mnuFormatting.Visible = value; }
        }


        #endregion

        #region private methods

        /// <summary>
        /// The null check keeps the call from throwing when no one has subscribed to Modified.
        /// </summary>
        private void NotifyModification()
        {
            if (Modified != null)
            {
                Modified(this, new EventArgs());
            }
        }

        #region event handlers
        /// <summary>
        /// Forwards a change from the text box as this control's Modified event.
        /// </summary>
        private void OnTextBoxModified(object sender, EventArgs e)
        {
            NotifyModification();
        }
        /// <summary>
        /// RichTextBox returns a null SelectionFont when the selection mixes several fonts, so each
        /// font-based button is then unchecked and both font combos are blanked rather than showing
        /// one part's values.
        /// </summary>
        private void OnCursorPositionChanged(object sender, EventArgs e)
        {
            // Reads SelectionFont once per property; all of these lines share the same null
            // fallback.
            m_cmdItalic.Checked = m_richTextBox.SelectionFont != null ? m_richTextBox.SelectionFont.Italic : false;
            m_cmdBold.Checked = m_richTextBox.SelectionFont != null ? m_richTextBox.SelectionFont.Bold : false;
            m_cmdUnderline.Checked = m_richTextBox.SelectionFont != null ? m_richTextBox.SelectionFont.Underline : false;
            m_cmdStrikeThrough.Checked = m_richTextBox.SelectionFont != null ? m_richTextBox.SelectionFont.Strikeout : false;
            m_cmdFontName.HostedControl.Text = m_richTextBox.SelectionFont != null ? m_richTextBox.SelectionFont.Name : "";
            m_cmdFontSize.ControlText = m_richTextBox.SelectionFont != null ? m_richTextBox.SelectionFont.SizeInPoints.ToString() : "";

            // At most one alignment button ends up checked, matching the radio-style handling in
            // OnSetTextAlignment.
            m_cmdAlignLeft.Checked = m_richTextBox.SelectionAlignment == HorizontalAlignment.Left;
            m_cmdAlignRight.Checked = m_richTextBox.SelectionAlignment == HorizontalAlignment.Right;
            m_cmdAlignCenter.Checked = m_richTextBox.SelectionAlignment == HorizontalAlignment.Center;

            m_cmdListBulleting.Checked = m_richTextBox.SelectionBullet;
            m_cmdNumberulleting.Checked = m_richTextBox.SelectionNumbered;
        }
        /// <summary>
        /// Runs when the font combo is committed; the typed or picked text must name an installed
        /// family.
        /// </summary>
        private void OnChangeFont(object sender, CommandEventArgs e)
        {
            FontFamily family;
            try
            {
                // The FontFamily constructor throws ArgumentException for an unknown name, such as
                // a typo; the handler then returns with no change and no Modified event.
                family = new FontFamily(m_cmdFontName.ControlText);
            }
            catch (ArgumentException)
            {
                return;
            }
            e.Command.Checked = !e.Command.Checked;
            // Applies the resolved family's Name, not the raw combo text.
            m_richTextBox.SetSelectionFont(family.Name);

            NotifyModification();
        }
        /// <summary>
        /// Text that does not parse, such as "abc", is ignored without raising Modified.
        /// </summary>
        private void OnFontSizeChanged(object sender, CommandEventArgs e)
        {
            float fontSize;
            if (Single.TryParse(m_cmdFontSize.ControlText, out fontSize) == true)
            {
                // The cast drops any fraction: entering 10.5 applies size 10.
                m_richTextBox.SetSelectionSize((int)fontSize);

                NotifyModification();
            }
        }
        /// <summary>
        /// Underline, italic, bold, strike-through and both list kinds use the same toggle: flip
        /// the button's checked state, then push that state to the selection.
        /// </summary>
        private void OnSetSelectionUnderline(object sender, CommandEventArgs e)
        {
            e.Command.Checked = !e.Command.Checked;
            m_richTextBox.SetSelectionUnderlined(e.Command.Checked);

            NotifyModification();
        }
        private void OnSetSelectionItalic(object sender, CommandEventArgs e)
        {
            e.Command.Checked = !e.Command.Checked;
            m_richTextBox.SetSelectionItalic(e.Command.Checked);

            NotifyModification();
        }
        private void OnSetSelectionBold(object sender, CommandEventArgs e)
        {
            e.Command.Checked = !e.Command.Checked;
            m_richTextBox.SetSelectionBold(e.Command.Checked);

            NotifyModification();
        }
        /// <summary>
        /// Works like a radio group: the clicked button is always checked and the other two are
        /// cleared before the matching alignment is set on the selection.
        /// </summary>
        private void OnSetTextAlignment(object sender, CommandEventArgs e)
        {
            e.Command.Checked = true;
            if (e.Command == m_cmdAlignLeft)
            {
                m_cmdAlignCenter.Checked = false;
                m_cmdAlignRight.Checked = false;
                m_richTextBox.SelectionAlignment = HorizontalAlignment.Left;
            }
            else if (e.Command == m_cmdAlignCenter)
            {
                m_cmdAlignLeft.Checked = false;
                m_cmdAlignRight.Checked = false;
                m_richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            }
            else if (e.Command == m_cmdAlignRight)
            {
                m_cmdAlignCenter.Checked = false;
                m_cmdAlignLeft.Checked = false;
                m_richTextBox.SelectionAlignment = HorizontalAlignment.Right;
            }

            NotifyModification();
        }
        private void OnSetSelectionBulleting(object sender, CommandEventArgs e)
        {
            e.Command.Checked = !e.Command.Checked;
            m_richTextBox.SelectionBullet = e.Command.Checked;

            NotifyModification();
        }

        /// <summary>
        /// Each click adds 40 pixels to the selection's indent; starting from 0, two clicks give
        /// 80.
        /// </summary>
        private void OnIndentSelection(object sender, CommandEventArgs e)
        {
            m_richTextBox.SelectionIndent = m_richTextBox.SelectionIndent + 40;

            NotifyModification();
        }
        /// <summary>
        /// Subtracts the same 40 pixels that OnIndentSelection adds, so an indent of 80 goes back
        /// to 40.
        /// </summary>
        private void OnDescreaseIndentation(object sender, CommandEventArgs e)
        {
            m_richTextBox.SelectionIndent = m_richTextBox.SelectionIndent - 40;

            NotifyModification();
        }
        private void OnInsertHorizontalLine(object sender, CommandEventArgs e)
        {
            // The horizontal line is inserted as an image from the project resources at the caret.
            m_richTextBox.InsertImage(Properties.Resources.hline);

            NotifyModification();
        }

        private void OnSetSelectionStrike(object sender, CommandEventArgs e)
        {
            e.Command.Checked = !e.Command.Checked;
            m_richTextBox.SetSelectionStrike(e.Command.Checked);

            NotifyModification();
        }
        /// <summary>
        /// Wired to the palette's ColorChanged, so picking a colour applies it at once, with no
        /// further click.
        /// </summary>
        private void OnChangeSelectionColor(object sender, EventArgs e)
        {
            m_richTextBox.SelectionColor = m_cmdColorPicker.Color;

            NotifyModification();
        }
        private void OnChangeHighlightColor(object sender, EventArgs e)
        {
            m_richTextBox.SelectionBackColor = m_cmdHighlightColorPicker.Color;

            NotifyModification();
        }
        private void OnSetNumberBulleting(object sender, CommandEventArgs e)
        {
            e.Command.Checked = !e.Command.Checked;
            m_richTextBox.SelectionNumbered = e.Command.Checked;

            NotifyModification();
        }

        /// <summary>
        /// Attached to QueryUIState of all three context menu commands, so whichever command is
        /// queried refreshes all three enabled states from EditingHelper.
        /// </summary>
        private void OnBeforeShowEditingMenu(object sender, QueryCommandUIStateEventArgs e)
        {
            m_cmdCopy.Enabled = EditingHelper.Instance.CanCopy;
            m_cmdCut.Enabled = EditingHelper.Instance.CanCut;
            m_cmdPaste.Enabled = EditingHelper.Instance.CanPaste;
        }

        /// <summary>
        /// Paste is requested only when EditingHelper allows it; otherwise the click does nothing.
        /// </summary>
        private void OnPaste(object sender, CommandEventArgs e)
        {
            if (EditingHelper.Instance.CanPaste)
            {
                EditingHelper.Instance.EditOperation = EditOperation.Paste;
            }
        }

        /// <summary>
        /// Copy sets the operation without first checking CanCopy.
        /// </summary>
        private void OnCopy(object sender, CommandEventArgs e)
        {
            EditingHelper.Instance.EditOperation = EditOperation.Copy;
        }

        /// <summary>
        /// Cut is requested only when EditingHelper allows it.
        /// </summary>
        private void OnCut(object sender, CommandEventArgs e)
        {
            if (EditingHelper.Instance.CanCut)
            {
                EditingHelper.Instance.EditOperation = EditOperation.Cut;
            }
        }

        /// <summary>
        /// Any mouse click in the box, including the right click that opens the context menu, first
        /// records this text box as EditingHelper's SelectedObject.
        /// </summary>
        private void OnRichTextBoxMouseDown(object sender, MouseEventArgs e)
        {
            EditingHelper.Instance.SelectedObject = m_richTextBox;
        }

        /// <summary>
        /// The designer sets ShortcutsEnabled to false, so the box's built-in clipboard keys are
        /// off and these keys go through EditingHelper as the menu commands do.
        /// </summary>
        private void OnRichTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // The check needs Control alone: Ctrl+Shift+V has extra modifiers and matches none of
            // the cases.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        // Null arguments are fine because the three edit handlers never read
                        // sender or e.
                        OnCopy(null, null);
                        break;

                    case Keys.X:
                        OnCut(null, null);
                        break;

                    case Keys.V:
                        OnPaste(null, null);
                        break;
                }
            }
        }

        private void OnObjectPastedToTextBox(object sender, LantariaRichTextBoxPasteEventArgs e)
        {
            if (ObjectPastedToTextBox != null)
            {
                ObjectPastedToTextBox(sender, e);
            }
        }

        #endregion
        #endregion

        #region life cycle

        /// <summary>
        /// The components container owns the ImageList and the command bars manager, both created
        /// with it, so disposing it releases them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaTextEditor));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_richTextBox = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_lantariaEditingContextMenu = new LantariaContextMenuStrip();
            this.m_ctxEditing = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.m_cmdCut = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdCopy = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdPaste = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_listImages = new System.Windows.Forms.ImageList(this.components);
            this.nCommandBarsManager1 = new Nevron.UI.WinForm.Controls.NCommandBarsManager(this.components);
            this.m_mnuFormatting = new Nevron.UI.WinForm.Controls.NMenuBar();
            this.m_cmdFontName = new Nevron.UI.WinForm.Controls.NFontComboBoxCommand();
            this.m_cmdFontSize = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
            this.m_cmdSelectionColor = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdColorPicker = new Nevron.UI.WinForm.Controls.NPaletteColorPaneCommand();
            this.m_cmdHighlightColor = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdHighlightColorPicker = new Nevron.UI.WinForm.Controls.NPaletteColorPaneCommand();
            this.m_cmdBold = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdItalic = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdUnderline = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdStrikeThrough = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdAlignLeft = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdAlignCenter = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdAlignRight = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdListBulleting = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdNumberulleting = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdIncreaseIndent = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdDecreaseIndent = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdInsertLine = new Nevron.UI.WinForm.Controls.NCommand();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCommandBarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_richTextBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // m_richTextBox
            // 
            this.m_richTextBox.ContextMenuStrip = this.m_lantariaEditingContextMenu;
            resources.ApplyResources(this.m_richTextBox, "m_richTextBox");
            this.m_richTextBox.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_richTextBox.Name = "m_richTextBox";
            this.m_richTextBox.SelectionNumbered = false;
            this.m_richTextBox.ShortcutsEnabled = false;
            this.m_richTextBox.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_richTextBox.ObjectPastedToTextBox += new System.EventHandler<ch.AlraBex.Lantaria.Controls.LantariaRichTextBoxPasteEventArgs>(this.OnObjectPastedToTextBox);
            this.m_richTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnRichTextBoxKeyDown);
            this.m_richTextBox.CursorPositionChanged += new System.EventHandler(this.OnCursorPositionChanged);
            this.m_richTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnRichTextBoxMouseDown);
            // 
            // m_lantariaEditingContextMenu
            // 
            this.m_lantariaEditingContextMenu.CustomContextMenu = this.m_ctxEditing;
            this.m_lantariaEditingContextMenu.Name = "m_lantariaEditingContextMenu";
            resources.ApplyResources(this.m_lantariaEditingContextMenu, "m_lantariaEditingContextMenu");
            // 
            // m_ctxEditing
            // 
            this.m_ctxEditing.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.m_cmdCut,
            this.m_cmdCopy,
            this.m_cmdPaste});
            this.m_ctxEditing.ImageList = this.m_listImages;
            // 
            // m_cmdCut
            // 
            this.m_cmdCut.Properties.Text = resources.GetString("resource.Text");
            this.m_cmdCut.QueryUIState += new Nevron.UI.WinForm.Controls.QueryCommandUIStateEventHandler(this.OnBeforeShowEditingMenu);
            this.m_cmdCut.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnCut);
            // 
            // m_cmdCopy
            // 
            this.m_cmdCopy.Properties.Text = resources.GetString("resource.Text1");
            this.m_cmdCopy.QueryUIState += new Nevron.UI.WinForm.Controls.QueryCommandUIStateEventHandler(this.OnBeforeShowEditingMenu);
            this.m_cmdCopy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnCopy);
            // 
            // m_cmdPaste
            // 
            this.m_cmdPaste.Properties.Text = resources.GetString("resource.Text2");
            this.m_cmdPaste.QueryUIState += new Nevron.UI.WinForm.Controls.QueryCommandUIStateEventHandler(this.OnBeforeShowEditingMenu);
            this.m_cmdPaste.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnPaste);
            // 
            // m_listImages
            // 
            this.m_listImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_listImages.ImageStream")));
            this.m_listImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_listImages.Images.SetKeyName(0, "");
            this.m_listImages.Images.SetKeyName(1, "");
            this.m_listImages.Images.SetKeyName(2, "");
            this.m_listImages.Images.SetKeyName(3, "");
            this.m_listImages.Images.SetKeyName(4, "");
            this.m_listImages.Images.SetKeyName(5, "");
            this.m_listImages.Images.SetKeyName(6, "");
            this.m_listImages.Images.SetKeyName(7, "");
            this.m_listImages.Images.SetKeyName(8, "");
            this.m_listImages.Images.SetKeyName(9, "");
            this.m_listImages.Images.SetKeyName(10, "");
            this.m_listImages.Images.SetKeyName(11, "");
            this.m_listImages.Images.SetKeyName(12, "");
            this.m_listImages.Images.SetKeyName(13, "");
            this.m_listImages.Images.SetKeyName(14, "");
            // 
            // nCommandBarsManager1
            // 
            this.nCommandBarsManager1.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Windows7;
            this.nCommandBarsManager1.Palette.CheckedDark = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(69)));
            this.nCommandBarsManager1.Palette.CheckedLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(235)), ((byte)(198)));
            this.nCommandBarsManager1.Palette.ControlBorder = System.Drawing.Color.FromArgb(((byte)(180)), ((byte)(180)), ((byte)(180)));
            this.nCommandBarsManager1.Palette.ControlDark = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(225)), ((byte)(225)));
            this.nCommandBarsManager1.Palette.ControlLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.nCommandBarsManager1.Palette.Highlight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(158)), ((byte)(0)));
            this.nCommandBarsManager1.Palette.HighlightDark = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(174)), ((byte)(46)));
            this.nCommandBarsManager1.Palette.HighlightLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(236)), ((byte)(201)));
            this.nCommandBarsManager1.Palette.Menu = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.nCommandBarsManager1.Palette.PressedLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(69)));
            this.nCommandBarsManager1.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(((byte)(250)), ((byte)(250)), ((byte)(250)));
            this.nCommandBarsManager1.Palette.SelectedBorder = System.Drawing.Color.FromArgb(((byte)(180)), ((byte)(180)), ((byte)(180)));
            this.nCommandBarsManager1.Palette.Window = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.nCommandBarsManager1.ParentControl = this.panel1;
            this.nCommandBarsManager1.Toolbars.Add(this.m_mnuFormatting);
            // 
            // m_mnuFormatting
            // 
            this.m_mnuFormatting.AllowRename = false;
            this.m_mnuFormatting.AutoDropDownDelay = false;
            this.m_mnuFormatting.BackgroundType = ((Nevron.UI.WinForm.Controls.BackgroundType)(2));
            this.m_mnuFormatting.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] { this.m_cmdFontName, this.m_cmdFontSize, this.m_cmdSelectionColor, this.m_cmdHighlightColor, this.m_cmdBold, this.m_cmdItalic, this.m_cmdUnderline, this.m_cmdStrikeThrough, this.m_cmdAlignLeft, this.m_cmdAlignCenter, this.m_cmdAlignRight, this.m_cmdListBulleting, this.m_cmdNumberulleting, this.m_cmdIncreaseIndent, this.m_cmdDecreaseIndent, this.m_cmdInsertLine });
            this.m_mnuFormatting.DefaultCommandStyle = Nevron.UI.WinForm.Controls.CommandStyle.ImageBeforeText;
            this.m_mnuFormatting.DefaultLocation = new System.Drawing.Point(0, 0);
            this.m_mnuFormatting.HasPendantCommand = false;
            this.m_mnuFormatting.ImageList = this.m_listImages;
            this.m_mnuFormatting.Name = "m_mnuFormatting";
            this.m_mnuFormatting.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Windows7;
            this.m_mnuFormatting.Palette.CheckedDark = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(69)));
            this.m_mnuFormatting.Palette.CheckedLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(235)), ((byte)(198)));
            this.m_mnuFormatting.Palette.ControlBorder = System.Drawing.Color.FromArgb(((byte)(180)), ((byte)(180)), ((byte)(180)));
            this.m_mnuFormatting.Palette.ControlDark = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(225)), ((byte)(225)));
            this.m_mnuFormatting.Palette.ControlLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.m_mnuFormatting.Palette.Highlight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(158)), ((byte)(0)));
            this.m_mnuFormatting.Palette.HighlightDark = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(174)), ((byte)(46)));
            this.m_mnuFormatting.Palette.HighlightLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(236)), ((byte)(201)));
            this.m_mnuFormatting.Palette.Menu = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.m_mnuFormatting.Palette.PressedLight = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(192)), ((byte)(69)));
            this.m_mnuFormatting.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(((byte)(250)), ((byte)(250)), ((byte)(250)));
            this.m_mnuFormatting.Palette.SelectedBorder = System.Drawing.Color.FromArgb(((byte)(180)), ((byte)(180)), ((byte)(180)));
            this.m_mnuFormatting.Palette.Window = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.m_mnuFormatting.PrefferedRowIndex = 0;
            this.m_mnuFormatting.RowIndex = 0;
            this.m_mnuFormatting.ShowTooltips = false;
            resources.ApplyResources(this.m_mnuFormatting, "m_mnuFormatting");
            // 
            // m_cmdFontName
            // 
            this.m_cmdFontName.ControlText = "Arial";
            this.m_cmdFontName.Editable = true;
            this.m_cmdFontName.ExceedBoundsLogic = ((Nevron.UI.WinForm.Controls.ExceedBoundsLogic)(2));
            this.m_cmdFontName.FontDisplayStyle = ((Nevron.UI.WinForm.Controls.FontDisplayStyle)(1));
            this.m_cmdFontName.ListProperties.ColumnOnLeft = false;
            this.m_cmdFontName.ListProperties.Sorted = true;
            this.m_cmdFontName.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdFontName.Properties.TooltipHeading = false;
            this.m_cmdFontName.Properties.TooltipImage = false;
            this.m_cmdFontName.Properties.TooltipShortcut = false;
            this.m_cmdFontName.Properties.TooltipText = "Arial";
            this.m_cmdFontName.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnChangeFont);
            // 
            // m_cmdFontSize
            // 
            this.m_cmdFontSize.ControlText = "12";
            this.m_cmdFontSize.Editable = true;
            this.m_cmdFontSize.ExceedBoundsLogic = ((Nevron.UI.WinForm.Controls.ExceedBoundsLogic)(2));
            this.m_cmdFontSize.Items.AddRange(new object[] {
            new Nevron.UI.WinForm.Controls.NListBoxItem("8", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("9", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("12", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("14", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("16", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("18", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("20", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("22", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("24", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("26", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("28", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("36", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("48", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("72", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("96", -1, false, 0, new System.Drawing.Size(0, 0))});
            this.m_cmdFontSize.ListProperties.ColumnOnLeft = false;
            this.m_cmdFontSize.Properties.MenuOptions.ColumnOnLeft = false;
            this.m_cmdFontSize.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdFontSize.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageBeforeText;
            this.m_cmdFontSize.Properties.TooltipHeading = false;
            this.m_cmdFontSize.Properties.TooltipImage = false;
            this.m_cmdFontSize.Properties.TooltipShortcut = false;
            this.m_cmdFontSize.Properties.TooltipText = "12";
            this.m_cmdFontSize.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnFontSizeChanged);
            // 
            // m_cmdSelectionColor
            // 
            this.m_cmdSelectionColor.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.m_cmdColorPicker});
            this.m_cmdSelectionColor.Properties.BeginGroup = true;
            this.m_cmdSelectionColor.Properties.ImageIndex = 0;
            this.m_cmdSelectionColor.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdSelectionColor.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdSelectionColor.Properties.TooltipShortcut = false;
            this.m_cmdSelectionColor.Properties.TooltipText = "Change font color";
            // 
            // m_cmdColorPicker
            // 
            this.m_cmdColorPicker.Color = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_cmdColorPicker.Columns = 8;
            this.m_cmdColorPicker.ControlText = "";
            this.m_cmdColorPicker.PrefferedHeight = 20;
            this.m_cmdColorPicker.Properties.Designable = false;
            this.m_cmdColorPicker.Properties.Selectable = false;
            this.m_cmdColorPicker.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdColorPicker.Properties.TooltipShortcut = false;
            this.m_cmdColorPicker.ColorChanged += new System.EventHandler(this.OnChangeSelectionColor);
            // 
            // m_cmdHighlightColor
            // 
            this.m_cmdHighlightColor.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.m_cmdHighlightColorPicker});
            this.m_cmdHighlightColor.Properties.ImageIndex = 1;
            this.m_cmdHighlightColor.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdHighlightColor.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdHighlightColor.Properties.TooltipShortcut = false;
            this.m_cmdHighlightColor.Properties.TooltipText = "Change hightlight color";
            // 
            // m_cmdHighlightColorPicker
            // 
            this.m_cmdHighlightColorPicker.Color = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_cmdHighlightColorPicker.Columns = 8;
            this.m_cmdHighlightColorPicker.ControlText = "";
            this.m_cmdHighlightColorPicker.PrefferedHeight = 20;
            this.m_cmdHighlightColorPicker.Properties.Designable = false;
            this.m_cmdHighlightColorPicker.Properties.Selectable = false;
            this.m_cmdHighlightColorPicker.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdHighlightColorPicker.Properties.TooltipShortcut = false;
            this.m_cmdHighlightColorPicker.ColorChanged += new System.EventHandler(this.OnChangeHighlightColor);
            // 
            // m_cmdBold
            // 
            this.m_cmdBold.Properties.BeginGroup = true;
            this.m_cmdBold.Properties.ImageIndex = 2;
            this.m_cmdBold.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdBold.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdBold.Properties.TooltipHeading = false;
            this.m_cmdBold.Properties.TooltipText = "Bold (Ctrl + B)";
            this.m_cmdBold.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetSelectionBold);
            // 
            // m_cmdItalic
            // 
            this.m_cmdItalic.Properties.ImageIndex = 3;
            this.m_cmdItalic.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdItalic.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdItalic.Properties.TooltipText = "Italic (Ctrl + I)";
            this.m_cmdItalic.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetSelectionItalic);
            // 
            // m_cmdUnderline
            // 
            this.m_cmdUnderline.Properties.ImageIndex = 4;
            this.m_cmdUnderline.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdUnderline.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdUnderline.Properties.TooltipShortcut = false;
            this.m_cmdUnderline.Properties.TooltipText = "Underlined (Ctrl + U)";
            this.m_cmdUnderline.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetSelectionUnderline);
            // 
            // m_cmdStrikeThrough
            // 
            this.m_cmdStrikeThrough.Properties.ImageIndex = 5;
            this.m_cmdStrikeThrough.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdStrikeThrough.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdStrikeThrough.Properties.TooltipShortcut = false;
            this.m_cmdStrikeThrough.Properties.TooltipText = "Strike Through";
            this.m_cmdStrikeThrough.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetSelectionStrike);
            // 
            // m_cmdAlignLeft
            // 
            this.m_cmdAlignLeft.Properties.BeginGroup = true;
            this.m_cmdAlignLeft.Properties.ImageIndex = 6;
            this.m_cmdAlignLeft.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdAlignLeft.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdAlignLeft.Properties.TooltipShortcut = false;
            this.m_cmdAlignLeft.Properties.TooltipText = "Align Text Left";
            this.m_cmdAlignLeft.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetTextAlignment);
            // 
            // m_cmdAlignCenter
            // 
            this.m_cmdAlignCenter.Properties.ImageIndex = 7;
            this.m_cmdAlignCenter.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdAlignCenter.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdAlignCenter.Properties.TooltipShortcut = false;
            this.m_cmdAlignCenter.Properties.TooltipText = "Align Text Center";
            this.m_cmdAlignCenter.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetTextAlignment);
            // 
            // m_cmdAlignRight
            // 
            this.m_cmdAlignRight.Properties.ImageIndex = 8;
            this.m_cmdAlignRight.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdAlignRight.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdAlignRight.Properties.TooltipShortcut = false;
            this.m_cmdAlignRight.Properties.TooltipText = "Align Text Right";
            this.m_cmdAlignRight.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetTextAlignment);
            // 
            // m_cmdListBulleting
            // 
            this.m_cmdListBulleting.Properties.BeginGroup = true;
            this.m_cmdListBulleting.Properties.ImageIndex = 9;
            this.m_cmdListBulleting.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdListBulleting.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdListBulleting.Properties.TooltipText = "Bullets";
            this.m_cmdListBulleting.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetSelectionBulleting);
            // 
            // m_cmdNumberulleting
            // 
            this.m_cmdNumberulleting.Properties.ImageIndex = 10;
            this.m_cmdNumberulleting.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdNumberulleting.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdNumberulleting.Properties.TooltipShortcut = false;
            this.m_cmdNumberulleting.Properties.TooltipText = "Numbered List";
            this.m_cmdNumberulleting.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnSetNumberBulleting);
            // 
            // m_cmdIncreaseIndent
            // 
            this.m_cmdIncreaseIndent.Properties.BeginGroup = true;
            this.m_cmdIncreaseIndent.Properties.ImageIndex = 11;
            this.m_cmdIncreaseIndent.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdIncreaseIndent.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdIncreaseIndent.Properties.TooltipShortcut = false;
            this.m_cmdIncreaseIndent.Properties.TooltipText = "Increase Indent";
            this.m_cmdIncreaseIndent.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnIndentSelection);
            // 
            // m_cmdDecreaseIndent
            // 
            this.m_cmdDecreaseIndent.Properties.ImageIndex = 12;
            this.m_cmdDecreaseIndent.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdDecreaseIndent.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdDecreaseIndent.Properties.TooltipShortcut = false;
            this.m_cmdDecreaseIndent.Properties.TooltipText = "Decrease Indent";
            this.m_cmdDecreaseIndent.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnDescreaseIndentation);
            // 
            // m_cmdInsertLine
            // 
            this.m_cmdInsertLine.Properties.BeginGroup = true;
            this.m_cmdInsertLine.Properties.ImageIndex = 13;
            this.m_cmdInsertLine.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.OnSelect;
            this.m_cmdInsertLine.Properties.Style = Nevron.UI.WinForm.Controls.CommandStyle.ImageOnly;
            this.m_cmdInsertLine.Properties.TooltipShortcut = false;
            this.m_cmdInsertLine.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnInsertHorizontalLine);
            // 
            // LantariaTextEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LantariaTextEditor";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nCommandBarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Hosts the formatting toolbar inside panel1, the top row of the table layout.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NCommandBarsManager nCommandBarsManager1;
        private Nevron.UI.WinForm.Controls.NMenuBar m_mnuFormatting;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_richTextBox;
        /// <summary>
        /// Its commit fires OnChangeFont; the designer starts it at "Arial".
        /// </summary>
        private Nevron.UI.WinForm.Controls.NFontComboBoxCommand m_cmdFontName;
        /// <summary>
        /// Its commit fires OnFontSizeChanged; the list offers sizes from 8 to 96 and the field
        /// starts at "12".
        /// </summary>
        private Nevron.UI.WinForm.Controls.NComboBoxCommand m_cmdFontSize;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdBold;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdItalic;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdUnderline;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdStrikeThrough;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdAlignLeft;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdAlignCenter;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdAlignRight;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdListBulleting;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdNumberulleting;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdIncreaseIndent;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdDecreaseIndent;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdInsertLine;
        private System.Windows.Forms.ImageList m_listImages;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdSelectionColor;
        /// <summary>
        /// Sub-command of m_cmdSelectionColor; its colour becomes the selection's text colour.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NPaletteColorPaneCommand m_cmdColorPicker;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdHighlightColor;
        /// <summary>
        /// Sub-command of m_cmdHighlightColor; its colour becomes the selection's background
        /// colour.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NPaletteColorPaneCommand m_cmdHighlightColorPicker;
        /// <summary>
        /// Holds the cut, copy and paste commands and is shown through
        /// m_lantariaEditingContextMenu.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NContextMenu m_ctxEditing;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdCut;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdCopy;
        private Nevron.UI.WinForm.Controls.NCommand m_cmdPaste;
        /// <summary>
        /// Set as the text box's ContextMenuStrip, with m_ctxEditing as its CustomContextMenu.
        /// </summary>
        private LantariaContextMenuStrip m_lantariaEditingContextMenu;
        #endregion
    }
}
