/*
 * Builds print, print preview and RTF export output for a container of printable items with a
 * single DevExpress PrintingSystem, reached through a lazily created shared instance. Print and
 * PrintToFile store the container and the selection mode, rebuild a CompositeLink that holds one
 * PrintableLink per item, then create the document and print, export or preview it. While the
 * document is built, the page's client size is cached in pixels, and a running remaining height
 * decides where each item's title and scaled image go and when a page break is needed. The preview
 * gets an extra combo box that switches the selection and rebuilds the link, and its header and
 * footer layout is kept in an XML file between previews. Printer settings from the print dialog or
 * the preview's print command are applied when printing starts, with the page range adjusted to
 * the document.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Diagnostics;
using ch.AlraBex.Lantaria.Winform.Properties;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Print
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public class PrintManager
    {
        #region Fields

        /// <summary>
        /// Vertical pixels left on the current page for detail areas; any value at or below zero
        /// means the next item starts from a full page height, so it is reset to -1 whenever the
        /// link is rebuilt or the page setup changes.
        /// </summary>
        private double _remainingDistance;
        private static PrintManager _instance;

        /// <summary>
        /// Set by Print and PrintToFile, and read later when the links and the page header are
        /// built.
        /// </summary>
        private IPrintableContainer _printableContainer;
        /// <summary>
        /// Replaced by InitializeCompositeLink on every print, export and selection change in the
        /// preview.
        /// </summary>
        private CompositeLink _compositeLink;
        /// <summary>
        /// Created once in the constructor and shared by every composite link and child link; its
        /// event handlers stay attached for the life of this instance.
        /// </summary>
        private PrintingSystem _printingSystem;
        /// <summary>
        /// Null until the print dialog is confirmed or the preview's print command reports
        /// settings; OnPrintingSystemStartPrint does nothing while it is null.
        /// </summary>
        private PrinterSettings _printerSettings;

        /// <summary>
        /// Client page size in pixels, refreshed by RecalculateSize and used for image scaling,
        /// title width and pagination.
        /// </summary>
        private int _pageWidthInPixels;
        private int _pageHeightInPixels;
        /// <summary>
        /// Chooses the content: ActiveView prints every item under a centred container title, while
        /// ActivePlot prints only the active item.
        /// </summary>
        private CheckSelection _checkActiveSelection;
        #endregion

        #region Properties

        /// <summary>
        /// The folder path and file name are joined by plain concatenation, so any separator has to
        /// come from the folder path itself.
        /// </summary>
        private static string PrintPreviewConfigurationFilePath
        {
            get { return $"{LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.LocalUserApplicationData, null)}{LantariaConfigurationVariables.PrintPreviewFilename}"; }
        }

        /// <summary>
        /// Creates the instance on first read; the constructor is public, so separately created
        /// instances each get their own PrintingSystem.
        /// </summary>
        public static PrintManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PrintManager();
                }
                return _instance;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Sets the preview localizer through a static property, so it affects every preview, and
        /// defaults the selection to the active plot.
        /// </summary>
        public PrintManager()
        {
            // Use our localizer back-end
            PreviewLocalizer.Active = new PrintPreviewLocalizer();
            _checkActiveSelection = CheckSelection.ActivePlot;

            InitializePrintingSystem();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Throws ArgumentNullException for a null container before any state changes. With
        /// showPreview the preview builds the document itself; otherwise, if the dialog is
        /// cancelled, nothing is printed but the rebuilt link is kept.
        /// </summary>
        public void Print(IPrintableContainer printableContainer, CheckSelection checkActiveSelection, bool showPreview = false)
        {
            _printableContainer = printableContainer ?? throw new ArgumentNullException(nameof(printableContainer));
            _checkActiveSelection = checkActiveSelection;
            // Cleared so that settings from an earlier print are not applied to this one by the
            // StartPrint handler.
            _printerSettings = null;

            InitializeCompositeLink();

            if (showPreview)
            {
                ShowPreviewDialog();
            }
            else
            {
                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.AllowSomePages = true;
                    printDialog.ShowHelp = false;

                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Orientation and paper kind are copied before CreateDocument, because the
                        // page size drives RecalculateSize and pagination.
                        _compositeLink.Landscape = printDialog.PrinterSettings.DefaultPageSettings.Landscape;
                        _compositeLink.PaperKind = printDialog.PrinterSettings.DefaultPageSettings.PaperSize.Kind;

                        _compositeLink.CreateDocument();

                        // Stored before Print so that OnPrintingSystemStartPrint, raised while
                        // printing, can apply the chosen page range.
                        _printerSettings = printDialog.PrinterSettings;
                        _compositeLink.Print(printDialog.PrinterSettings.PrinterName);
                    }
                }
            }
        }

        /// <summary>
        /// Always uses ActiveView, so every item is exported under the container title; a null or
        /// empty filename falls back to the name from the resources. The document is created only
        /// once the save dialog is confirmed.
        /// </summary>
        public void PrintToFile(IPrintableContainer printableContainer, string filename = null)
        {
            _printableContainer = printableContainer ?? throw new ArgumentNullException(nameof(printableContainer));
            _checkActiveSelection = CheckSelection.ActiveView;

            InitializeCompositeLink();

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                FileName = string.IsNullOrEmpty(filename) ? ch.AlraBex.Lantaria.Winform.Properties.Resources.PrintPdfFilename : filename,
                DefaultExt = ".rtf",
                Filter = Winform.Properties.Resources.Printing_Extension_select
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _compositeLink.CreateDocument();

                // Exports one RTF file laid out page by page, including watermarks.
                RtfExportOptions options = new RtfExportOptions
                {
                    ExportMode = RtfExportMode.SingleFilePageByPage,
                    
                };
                options.ExportWatermarks = true;

                try
                {
                    // Only an IOException is turned into a warning naming the file; any other
                    // exception from the export reaches the caller.
                    _printingSystem.ExportToRtf(saveFileDialog.FileName, options);
                }
                catch (System.IO.IOException)
                {
                    LantariaMessageBox.ShowWarning(string.Format(Resources.ErrorExportToRtf, saveFileDialog.FileName));
                }
            }
        }


        /// <summary>
        /// Starts whatever the path names and waits until it is idle for input; any exception from
        /// starting or waiting is rethrown as a general Exception with the resource message and the
        /// original as inner exception.
        /// </summary>
        public void StartProcess(string path)
        {
            Process process = new Process();

            try
            {
                process.StartInfo.FileName = path;
                process.Start();
                process.WaitForInputIdle();
            }
            catch (Exception e)
            {
                throw new Exception(Resources.UnableToStartProcess, e);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The handlers attached here cover every composite link, because all links share this
        /// PrintingSystem.
        /// </summary>
        private void InitializePrintingSystem()
        {
            _printingSystem = new PrintingSystem();
            _printingSystem.AfterMarginsChange += OnPrintingSystemAfterMarginsChange;
            _printingSystem.PageSettingsChanged += OnPrintingSystemPageSettingsChanged;
            _printingSystem.StartPrint += OnPrintingSystemStartPrint;
            // Image export writes one file laid out page by page.
            _printingSystem.ExportOptions.Image.ExportMode = ImageExportMode.SingleFilePageByPage;
            //hide the toolbar button whose tags are "Background" (watermark)
            HidePrintingSystemCommand(PrintingSystemCommand.Watermark);

            //hide the toolbar button whose tags are "Header" and "Footer"
            HidePrintingSystemCommand(PrintingSystemCommand.EditPageHF);

            //hide the toolbar button whose tags are "Page setup"
            HidePrintingSystemCommand(PrintingSystemCommand.PageSetup);

            //hide the toolbar button whose tags are "Margins"
            HidePrintingSystemCommand(PrintingSystemCommand.Margins);

            //Hides the toolbar button allowing export to the system clipboard, e.g. the "Tools|Copy" menu item in the ASPxPrintPreview's toolbar.
            HidePrintingSystemCommand(PrintingSystemCommand.CopyToClipboard);

            // The commands below remove e-mail sending and native document saving from the
            // preview.
            HidePrintingSystemCommand(PrintingSystemCommand.NewEmailMessage);

            HidePrintingSystemCommand(PrintingSystemCommand.SendPdf);

            HidePrintingSystemCommand(PrintingSystemCommand.SendGraphic);

            HidePrintingSystemCommand(PrintingSystemCommand.SendMht);

            HidePrintingSystemCommand(PrintingSystemCommand.SendPdf);

            HidePrintingSystemCommand(PrintingSystemCommand.SaveDocument);
        }

        /// <summary>
        /// Returns the visible bar link of the custom margins button, or null when there is no
        /// preview form, no preview bar or no such visible button; a null result makes the combo
        /// box go at the end of the bar.
        /// </summary>
        private DevExpress.XtraBars.BarItemLink FindBarItemLinkInsertBefore()
        {
            PrintBarManager printBarManager = _printingSystem.PreviewFormEx?.PrintBarManager;

            if (printBarManager?.PreviewBar != null)
            {
                Bar bar = printBarManager.PreviewBar;
                for (int i = 0; i < bar.VisibleLinks.Count; i++)
                {
                    BarItemLink barItemLink = bar.VisibleLinks[i];
                    if (barItemLink.Item is PrintPreviewBarItem printPreviewBarItem && printPreviewBarItem.Command == PrintingSystemCommand.CustomMargins)
                    {
                        return barItemLink;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Does nothing until the preview form exists. The combo lists one entry per CheckSelection
        /// value, shows the current selection, and is placed before the custom margins button when
        /// that button is found.
        /// </summary>
        private void AddCustomPrintWhatComboBox()
        {
            if (_printingSystem.PreviewFormEx != null)
            {
                PrintBarManager printBarManager = _printingSystem.PreviewFormEx.PrintBarManager;
                BarItemLink barItemLinkInsertBefore = FindBarItemLinkInsertBefore();

                if (printBarManager?.PreviewBar != null)
                {
                    Bar bar = printBarManager.PreviewBar;

                    printBarManager.BeginInit();

                    RepositoryItemComboBox repositoryItemComboBox = new RepositoryItemComboBox
                    {
                        AutoHeight = false
                    };
                    repositoryItemComboBox.BeginInit();
                    repositoryItemComboBox.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });

                    // Items use GetName, and the change handler maps text back with GetFromName,
                    // so those two have to stay inverse.
                    foreach (object checkSelection in System.Enum.GetValues(typeof(CheckSelection)))
                    {
                        repositoryItemComboBox.Items.Add(new ImageComboBoxItem(((CheckSelection)checkSelection).GetName()));
                    }

                    // Prevents to change from previction dialog
                    repositoryItemComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                    repositoryItemComboBox.SelectedIndexChanged += OnComboBoxActiveSelectionSelectedIndexChanged;

                    BarEditItem barItem = new BarEditItem
                    {
                        Width = 100,
                        Caption = "Current items:",
                        Edit = repositoryItemComboBox,
                        EditValue = _checkActiveSelection.GetName()
                    };

                    if (barItemLinkInsertBefore != null)
                    {
                        bar.InsertItem(barItemLinkInsertBefore, barItem);
                    }
                    else
                    {
                        bar.AddItem(barItem);
                    }

                    printBarManager.EndInit();
                    repositoryItemComboBox.EndInit();

                    // Applies the bar changes made between BeginInit and EndInit, so the combo
                    // shows up in the preview already open.
                    printBarManager.ForceInitialize();
                }
            }
        }

        /// <summary>
        /// Reads the Description of the chosen item and ignores empty text. It then rebuilds the
        /// link for the new selection and recreates the document so the open preview shows the new
        /// content.
        /// </summary>
        private void OnComboBoxActiveSelectionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBoxEdit comboBoxEdit)
            {
                string name = (comboBoxEdit.SelectedItem as ImageComboBoxItem)?.Description;
                if (!string.IsNullOrEmpty(name))
                {
                    CheckSelection checkSelection = CheckSelectionExtension.GetFromName(name);
                    _checkActiveSelection = checkSelection;

                    // Rebuilding also resets _remainingDistance to -1, so pagination starts again
                    // from the first page.
                    InitializeCompositeLink();
                    RecalculateSize();
                    _compositeLink.CreateDocument();
                }
            }
        }

        /// <summary>
        /// Sets visibility to None only when the command is not hidden already.
        /// </summary>
        private void HidePrintingSystemCommand(PrintingSystemCommand printingSystemCommand)
        {
            if (_printingSystem.GetCommandVisibility(printingSystemCommand) != CommandVisibility.None)
            {
                _printingSystem.SetCommandVisibility(printingSystemCommand, CommandVisibility.None);
            }
        }

        /// <summary>
        /// Detaching the old handlers and clearing the old child links keeps previous
        /// PrintableLinks from drawing again into the shared PrintingSystem. The new link then gets
        /// margins from the print settings, the footer and one child link per selected item.
        /// </summary>
        private void InitializeCompositeLink()
        {
            // remove action to print more than once the same plot
            if (_compositeLink != null)
            {
                _compositeLink.BeforeCreateAreas -= OnLinkBeforeCreateAreas;
                _compositeLink.CreateMarginalHeaderArea -= OnCreateMarginalHeaderArea;

                foreach (LinkBase link in _compositeLink.Links)
                {
                    link.CreateDetailArea -= OnLinkCreateDetailArea;
                }

                _compositeLink.Links.Clear();
            }

            _compositeLink = new CompositeLink(_printingSystem)
            {
                Margins = new Margins(
                Winform.Properties.PrintSettings.Default.PageMarginLeft,
                Winform.Properties.PrintSettings.Default.PageMarginRight,
                Winform.Properties.PrintSettings.Default.PageMarginTop,
                Winform.Properties.PrintSettings.Default.PageMarginBottom)
            };

            InitializeFooter();

            _compositeLink.BeforeCreateAreas += OnLinkBeforeCreateAreas;

            // ActivePlot with no active item leaves the link without children, which yields an
            // empty document; any CheckSelection value other than these two adds no links.
            switch (_checkActiveSelection)
            {
                case CheckSelection.ActiveView:
                    _compositeLink.CreateMarginalHeaderArea += OnCreateMarginalHeaderArea;
                    CreateAreaForActiveView(_printableContainer);
                    break;
                case CheckSelection.ActivePlot:
                    // For ActivePlot the title comes from the item's own container, not from
                    // _printableContainer.
                    IPrintableItem printableItem = _printableContainer.ActivePrintableItem;
                    if (printableItem != null)
                    {
                        CreateAreaForActivePlot(printableItem, printableItem.PrintableContainer.Title);
                    }
                    break;
            }

            _remainingDistance = -1;
            // A new handler is registered on each rebuild; it reports printer settings chosen from
            // the preview's print command so StartPrint can apply them.
            PrintCommandHandler printCommandHandler = new PrintCommandHandler(_compositeLink);
            printCommandHandler.PrinterSettingsChanged += OnPrintCommandHandlerPrinterSettingsChanged;
            _printingSystem.AddCommandHandler(printCommandHandler);
        }


        private void OnPrintCommandHandlerPrinterSettingsChanged(object sender, EventArgs<PrinterSettings> e)
        {
            _printerSettings = e.Data;
        }

        /// <summary>
        /// Applies only when the header and footer are a PageHeaderFooter: page count in the left
        /// cell, an empty middle cell, print date in the right cell, aligned to the far edge.
        /// </summary>
        private void InitializeFooter()
        {
            if (_compositeLink.PageHeaderFooter is PageHeaderFooter pageHeaderFooter)
            {
                PageArea footer = pageHeaderFooter.Footer;
                footer.Content.Clear();
                footer.Content.AddRange(new[] { ch.AlraBex.Lantaria.Winform.Properties.Resources.PrintFooterPagesCount, string.Empty, ch.AlraBex.Lantaria.Winform.Properties.Resources.PrintFooterDatePrinted });
                footer.LineAlignment = BrickAlignment.Far;
            }
        }

        /// <summary>
        /// The main reason why the code is written this way is in order to preserve the footer data
        /// stored in the xml when the user closes the preview dialog. 
        /// The program will fail if the saved data does not match with the code in the class.
        /// This method of saving the initializing header footer data is used to prevent such a mismatch.
        /// </summary>
        private void ShowPreviewDialog()
        {
            // Restored before the preview opens, so saved header and footer edits replace the
            // defaults set by InitializeFooter.
            if (File.Exists(PrintPreviewConfigurationFilePath))
            {
                _compositeLink.RestorePageHeaderFooterFromXml(PrintPreviewConfigurationFilePath);
            }

            AddCustomPrintWhatComboBox();
            _compositeLink.ShowPreviewDialog();


            // Runs after the preview closes and writes the file every time, creating it on the
            // first preview.
            _compositeLink.SavePageHeaderFooterToXml(PrintPreviewConfigurationFilePath);

        }

        private void CreateAreaForActivePlot(IPrintableItem printableItem, string titleText)
        {
            CreatePrintableLink(printableItem, titleText);
        }

        /// <summary>
        /// One link per item in container order, each titled with its item's container title.
        /// </summary>
        private void CreateAreaForActiveView(IPrintableContainer printableContainer)
        {
            foreach (IPrintableItem printableItem in printableContainer.PrintableItems)
            {
                CreatePrintableLink(printableItem, printableItem.PrintableContainer.Title);
            }
        }

        /// <summary>
        /// Each child link uses the shared PrintingSystem and the same margins as the composite
        /// link; the actual drawing is done in OnLinkCreateDetailArea.
        /// </summary>
        private void CreatePrintableLink(IPrintableItem printableItem, string titleText)
        {
            PrintableLink link = new PrintableLink(printableItem, titleText)
            {
                PrintingSystem = _printingSystem,
                Margins = new Margins(
                Winform.Properties.PrintSettings.Default.PageMarginLeft,
                Winform.Properties.PrintSettings.Default.PageMarginRight,
                Winform.Properties.PrintSettings.Default.PageMarginTop,
                Winform.Properties.PrintSettings.Default.PageMarginBottom)
            };

            link.CreateDetailArea += OnLinkCreateDetailArea;

            _compositeLink.Links.Add(link);
        }

        /// <summary>
        /// The page unit is set before ClientPageSize is read so the size comes back in pixels;
        /// flooring turns, for example, 793.7 into 793.
        /// </summary>
        private void RecalculateSize()
        {
            // change units to pixels for calculating image dimensions
            _printingSystem.Graph.PageUnit = DXGraphicsUnit.Pixel;
            _pageWidthInPixels = Convert.ToInt32(Math.Floor(_printingSystem.Graph.ClientPageSize.Width));
            _pageHeightInPixels = Convert.ToInt32(Math.Floor(_printingSystem.Graph.ClientPageSize.Height));
        }

        #endregion
        #region Event handlers

        /// <summary>
        /// Refreshes the cached size before any area is built, so images are scaled against the
        /// current page.
        /// </summary>
        private void OnLinkBeforeCreateAreas(object sender, EventArgs e)
        {
            RecalculateSize();
        }

        /// <summary>
        /// A margin change alters the client size, so the size is recomputed, pagination restarted
        /// and the document rebuilt.
        /// </summary>
        private void OnPrintingSystemAfterMarginsChange(object sender, MarginsChangeEventArgs e)
        {
            RecalculateSize();
            _remainingDistance = -1;
            _compositeLink.CreateDocument();
        }

        /// <summary>
        /// Same as a margin change: recompute, restart pagination, rebuild.
        /// </summary>
        private void OnPrintingSystemPageSettingsChanged(object sender, EventArgs e)
        {
            RecalculateSize();
            _remainingDistance = -1;
            _compositeLink.CreateDocument();
        }

        /// <summary>
        /// This only has an effect after printer settings were reported by a print started from
        /// the preview or chosen in the print dialog.
        /// </summary>
        private void OnPrintingSystemStartPrint(object sender, PrintDocumentEventArgs e)
        {
            if (_printerSettings != null)
            {
                int fromPage = _printerSettings.FromPage;
                int toPage = _printerSettings.ToPage;

                PrinterSettings printerSettings = e.PrintDocument.PrinterSettings;
                
                // AllPages takes the document's own range; SomePages keeps the user's range but
                // caps ToPage, so a request for 2–10 on a document ending at page 6 prints 2–6.
                // Other ranges keep the stored values.
                switch (_printerSettings.PrintRange)
                {
                    case PrintRange.AllPages:
                        fromPage = printerSettings.FromPage;
                        toPage = printerSettings.ToPage;
                        break;

                    case PrintRange.SomePages:
                        if (toPage > printerSettings.ToPage)
                        {
                            toPage = printerSettings.ToPage;
                        }
                        break;
                }
                
                // The stored object itself is assigned, so writing FromPage and ToPage next also
                // changes _printerSettings.
                e.PrintDocument.PrinterSettings = _printerSettings;
                e.PrintDocument.PrinterSettings.FromPage = fromPage;
                e.PrintDocument.PrinterSettings.ToPage = toPage;
            }
        }

        /// <summary>
        /// Attached only for ActiveView; draws the container title centred in the page header.
        /// </summary>
        private void OnCreateMarginalHeaderArea(object sender, CreateAreaEventArgs args)
        {
            if (_printableContainer != null)
            {
                string title = _printableContainer.Title;
                DrawTitle(args.Graph, title, GetTitleHeight(title), HorzAlignment.Center);
            }
        }

        /// <summary>
        /// Worked example with a 700x1000 page, a 40 px title and a 1400x900 image: width capped to
        /// 700, height 900*0.5=450, needed space 40+450+20=510, leaving 490; a second such item
        /// needs 510 &gt; 490, so a break is inserted and 1000-510=490 remains.
        /// </summary>
        private void OnLinkCreateDetailArea(object sender, CreateAreaEventArgs args)
        {
            if (sender is PrintableLink printableLink && printableLink.PrintableItem != null)
            {
                Image image = printableLink.PrintableItem.Element;
                string title = printableLink.Title;
                int titleHeight = GetTitleHeight(title);
                // The 20 pixels match the bottom padding of the image brick below.
                double maxImageSizeContentHeight = _pageHeightInPixels - titleHeight - 20;
                double maxImageSizeContentWidth = _pageWidthInPixels;
                double imageWidth = image.Width;
                double imageHeight = image.Height;
                // Images narrower than the page keep their width; wider ones are scaled down to
                // the page width.
                int newPlotWidth = (int)imageWidth > (int)maxImageSizeContentWidth ? (int)maxImageSizeContentWidth : (int)imageWidth;
                int newPlotHeight = (int)(imageHeight * (newPlotWidth / imageWidth));
                // Clamping the height alone changes the aspect ratio; the Squeeze size mode then
                // fits the image inside the rectangle.
                if (newPlotHeight > maxImageSizeContentHeight)
                {
                    newPlotHeight = (int)maxImageSizeContentHeight;
                }

                double neededVerticalSpace = titleHeight + newPlotHeight + 20;
                if (_remainingDistance <= 0)
                {
                    _remainingDistance = _pageHeightInPixels;
                }
                if (neededVerticalSpace > _remainingDistance)
                {
                    // The break is inserted at position 0 of this area, so the title and image
                    // start on the next page.
                    args.Graph.PrintingSystem.InsertPageBreak(0);
                    _remainingDistance = _pageHeightInPixels - neededVerticalSpace;
                }
                else
                {
                    _remainingDistance -= neededVerticalSpace;
                }

                DrawTitle(args.Graph, title, titleHeight);

                ImageBrick imageBrick = new ImageBrick
                {
                    Image = image,
                    BackColor = Color.White,
                    BorderWidth = 0,
                    SizeMode = ImageSizeMode.Squeeze,
                    Padding = new PaddingInfo(0, 0, 0, 20)
                };

                // Centres the image horizontally with integer division and places it just below
                // the title.
                args.Graph.DrawBrick(imageBrick, new RectangleF(_pageWidthInPixels / 2 - newPlotWidth / 2, titleHeight, newPlotWidth, newPlotHeight));

            }
            
        }

        /// <summary>
        /// Draws nothing when the graphics are null; otherwise draws a full-width text brick of the
        /// given height at the top of the area, styled from the print settings and aligned to the
        /// left by default.
        /// </summary>
        private void DrawTitle(BrickGraphics brickGraphics, string title, int titleHeight, HorzAlignment horizontalAlignment = HorzAlignment.Near)
        {
            if (brickGraphics != null)
            {
                TextBrick textBrick = new TextBrick
                {
                    Text = title,
                    Font = Winform.Properties.PrintSettings.Default.PlotTitleFont,
                    BorderWidth = 0,
                    Padding = new PaddingInfo(
                    Winform.Properties.PrintSettings.Default.PlotTitleMarginLeft,
                    Winform.Properties.PrintSettings.Default.PlotTitleMarginRight,
                    Winform.Properties.PrintSettings.Default.PlotTitleMarginTop,
                    Winform.Properties.PrintSettings.Default.PlotTitleMarginBottom),
                    ForeColor = Winform.Properties.PrintSettings.Default.PlotTitleForeColor,
                    BackColor = Winform.Properties.PrintSettings.Default.PlotTitleBackColor,
                    HorzAlignment = horizontalAlignment,
                    VertAlignment = VertAlignment.Center
                };

                brickGraphics.DrawBrick(textBrick, new RectangleF(0, 0, _pageWidthInPixels, titleHeight));
            }
            
        }

        /// <summary>
        /// The cast applies only to the measured height, so a measured 25.6 with top and bottom
        /// margins of 5 gives 25 + 5 + 5 = 35 pixels; the text is measured wrapped at the page
        /// width.
        /// </summary>
        private int GetTitleHeight(string title)
        {
            return (int) BrickGraphics.MeasureString(title, Winform.Properties.PrintSettings.Default.PlotTitleFont,
                _pageWidthInPixels, DXStringFormat.CreateGenericDefault(), DXGraphicsUnit.Pixel)
                //There is no information about how margin works in this implementation, so these two values are added manually
                .Height + Winform.Properties.PrintSettings.Default.PlotTitleMarginBottom + Winform.Properties.PrintSettings.Default.PlotTitleMarginTop;
        }
        #endregion

    }


}
