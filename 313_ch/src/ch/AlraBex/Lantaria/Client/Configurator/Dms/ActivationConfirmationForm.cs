/*
 * Shows a confirmation dialog that lists the DMS modules about to be activated, grouped under
 * their measurement blocks, with a print button on each row. The constructor builds the tree once
 * from the given modules. Each row keeps its configuration node in Tag, and the print handler
 * reads it back to find a printer for the single selected row. Ok and Cancel close the dialog with
 * Yes and No, so callers read the answer from ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.NodePrinting;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms;

public partial class ActivationConfirmationForm : LantariaDialogBox
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ActivationConfirmationForm));

    /// <summary>
    /// Maps a configuration node object to its index in the shared image collection, so a node
    /// appended again reuses its image instead of adding a copy.
    /// </summary>
    private readonly Dictionary<object, int> m_treeImagesIndexes = new();

    /// <summary>
    /// Runs the designer setup; the public constructor chains here so the tree list exists before
    /// any node is appended.
    /// </summary>
    private ActivationConfirmationForm()
    {
        InitializeComponent();
    }

    public ActivationConfirmationForm(IEnumerable<DmsModule> modules) : this()
    {
        ConstructTree(modules);
    }

    /// <summary>
    /// Each distinct measurement block becomes a root, and only the given modules appear beneath
    /// it, in the order the block lists them. For example, if a block holds A, B, C and only A and
    /// C were passed, the block shows A then C.
    /// </summary>
    private void ConstructTree(IEnumerable<DmsModule> modules)
    {
        IEnumerable<DmsMeasurementBlock> allMeasurementBlocks = modules.Select(m => m.MeasurementBlock).Distinct();

        foreach (DmsMeasurementBlock currentMeasurementBlock in allMeasurementBlocks)
        {
            TreeListNode measurementBlockNode = CreateTreeListNode(currentMeasurementBlock, null);

            foreach (DmsModule module in currentMeasurementBlock.Modules)
            {
                if (modules.Contains(module))
                {
                    CreateTreeListNode(module, measurementBlockNode);
                }
            }

            // Expanded so every listed module is visible without user action.
            measurementBlockNode.ExpandAll();
        }
    }

    /// <summary>
    /// A null parentNode makes a root. The configuration node goes into Tag for the print handler,
    /// and its name fills the first column.
    /// </summary>
    private TreeListNode CreateTreeListNode(IConfigurationNode treeNode, TreeListNode parentNode)
    {
        TreeListNode node = m_tlModules.AppendNode(treeNode, parentNode);

        node.Tag = treeNode;
        node.SetValue(m_colMeasurementBlock, treeNode.Name);

        Image nodeImage = treeNode.Type.Icon;
        if (!m_treeImagesIndexes.TryGetValue(treeNode, out int imageIndex))
        {
            imageIndex = m_treeImages.Images.Add(nodeImage);
            m_treeImagesIndexes.Add(treeNode, imageIndex);
        }

        // Using the same index for the normal and the selected image keeps the icon unchanged when
        // the row is focused.
        node.ImageIndex = imageIndex;
        node.SelectImageIndex = imageIndex;

        return node;
    }

    /// <summary>
    /// Wired to the print column's button. Nothing is printed unless exactly one row is selected; a
    /// Tag that is not a configuration node, or a node without a printer provider, is only logged.
    /// </summary>
    private void OnPrintButtonClick(object sender, ButtonPressedEventArgs e)
    {
        _logger.Trace(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_Entry);

        //prevent to print all 
        if ((m_tlModules.Selection != null) && (m_tlModules.Selection.Count == 1))
        {
            object obj = m_tlModules.Selection[0].Tag;
            if (!(obj is IConfigurationNode))
            {
                _logger.Trace(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_TagNotHandled, obj == null ? "null" : obj.GetType().ToString());
            }
            else
            {
                IConfigurationNode node = (IConfigurationNode)obj;
                _logger.Trace(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_ConstructPrinter, node.Name);

                IConfigurationNodePrinterProvider nodePrinter = ConfigurationNodePrinterProvider.GetNodePrinter(node);

                if (nodePrinter != null)
                {
                    ConfigurationNodePrinter printer = nodePrinter.GetPrinter(node);
                    _logger.Trace(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_PrinterConstructed, node.Name, printer.GetType());

                    try
                    {
                        // Modal to the owning form; an exception thrown while showing the print
                        // dialog is logged and reported to the user instead of propagating.
                        new ConfigurationNodePrintForm(printer).ShowDialog(ParentForm);
                        _logger.Trace(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_PrintEnded, node.Name);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_Error);
                        LantariaMessageBox.ShowUnhandledError(Properties.Resources.Print_Failure, exception);
                    }
                }
                else
                {
                    _logger.Warning(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_NodePrinterProviderNotFound, node.Name);
                }
            }
        }
        else
        {
            _logger.Trace(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.OnPrintButtonClick_InvalidSelection);
        }
    }
}
