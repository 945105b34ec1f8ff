/*
 * Builds DevExpress diagram shapes for logical function gates and picks the designer tool from the
 * mouse position. Shape templates come from XAML resource dictionaries loaded when the type
 * initializes. They are registered as two global stencils, one for normal and one for inverted
 * gates, and callers may register a per-owner stencil with only the shapes they want shown.
 * GetShape finds a gate's template in those stencils. The generate handlers turn gate and
 * connector models into diagram items, and the mouse-move handler switches between the pointer and
 * connector tools.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Windows.Extension;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Diagram;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.LogicalFunction;

public static class LogicalFunctionDiagramHelper
{
    public const string VOTING_INPUT_ID = LogicalFunctionConstants.SHAPE_INPUT_NAME;
    public const string VOTING_OUTPUT_ID = LogicalFunctionConstants.SHAPE_OUTPUT_NAME;
    public const string VOTING_AND_ID = LogicalFunctionConstants.SHAPE_AND_NAME;
    public const string VOTING_OR_ID = LogicalFunctionConstants.SHAPE_OR_NAME;
    public const string VOTING_NOT_ID = LogicalFunctionConstants.SHAPE_NOT_NAME;
    public const string VOTEGATE_ID = "VoteGateSymbol";
    /// <summary>
    /// GetShape looks templates up by these stencil ids.
    /// </summary>
    private const string STENCIL_ID = "CustomShapesId";
    private const string INVERTED_STENCIL_ID = "InvertedCustomShapesId";
    private const string STENCIL_NAME = "CustomShapes";
    private const string INVERTED_STENCIL_NAME = "InvertedCustomShapes";
    /// <summary>
    /// Y coordinate given to an output gate that has no saved position yet.
    /// </summary>
    private const double OUTPUT_GATE_POSITION_Y = 200;

    /// <summary>
    /// Each dictionary loads from an application pack URI during type initialization, so a missing
    /// resource fails the whole type.
    /// </summary>
    private static readonly ResourceDictionary
        _inputShapeResourceDictionary =
            new() { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Input.xaml") };

    private static readonly ResourceDictionary
        _outputShapeResourceDictionary =
            new() { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Output.xaml") };

    private static readonly ResourceDictionary
        _andGateShapeResourceDictionary =
            new() { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_And.xaml") };

    private static readonly ResourceDictionary
        _notGateShapeResourceDictionary =
            new() { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Not.xaml") };

    private static readonly ResourceDictionary
        _orGateShapeResourceDictionary =
            new() { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Or.xaml") };

    private static readonly ResourceDictionary _voteGateShapeResourceDictionary = new()
        { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Vote.xaml") };

    private static readonly ResourceDictionary _invertedInputShapeResourceDictionary = new()
        { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Input_Inverted.xaml") };

    private static readonly ResourceDictionary _nandGateShapeResourceDictionary = new()
        { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Nand.xaml") };

    private static readonly ResourceDictionary _norGateShapeResourceDictionary = new()
        { Source = new Uri("pack://application:,,,/Resources/Icons/Logical_Function_Nor.xaml") };

    /// <summary>
    /// RegisterVisibleShapes throws KeyNotFoundException for any enum value absent from this map.
    /// </summary>
    private static readonly Dictionary<LogicalFunctionShape, ResourceDictionary> _shapes = new()
    {
        { LogicalFunctionShape.Input, _inputShapeResourceDictionary }, {
            LogicalFunctionShape.Output, _outputShapeResourceDictionary
        },
        { LogicalFunctionShape.And, _andGateShapeResourceDictionary },
        { LogicalFunctionShape.Not, _notGateShapeResourceDictionary },
        { LogicalFunctionShape.Or, _orGateShapeResourceDictionary },
        { LogicalFunctionShape.Vote, _voteGateShapeResourceDictionary },
        { LogicalFunctionShape.InvertedInput, _invertedInputShapeResourceDictionary }
        , { LogicalFunctionShape.Nand, _nandGateShapeResourceDictionary }
        , { LogicalFunctionShape.Nor, _norGateShapeResourceDictionary }
    };

    /// <summary>
    /// Builds the normal stencil from the input, output, AND, NOT, OR and vote templates, and the
    /// inverted stencil from the inverted input, NAND and NOR templates. Both are registered once
    /// with the global toolbox registrator.
    /// </summary>
    static LogicalFunctionDiagramHelper()
    {
        Dictionary<ShapeKey, ShapeTemplate> shapeDictionary = new();

        AddToShapeDictionary(_inputShapeResourceDictionary, shapeDictionary);
        AddToShapeDictionary(_outputShapeResourceDictionary, shapeDictionary);
        AddToShapeDictionary(_andGateShapeResourceDictionary, shapeDictionary);
        AddToShapeDictionary(_notGateShapeResourceDictionary, shapeDictionary);
        AddToShapeDictionary(_orGateShapeResourceDictionary, shapeDictionary);
        AddToShapeDictionary(_voteGateShapeResourceDictionary, shapeDictionary);

        Dictionary<ShapeKey, ShapeTemplate> invertedShapeDictionary = new();
        AddToShapeDictionary(_invertedInputShapeResourceDictionary, invertedShapeDictionary);
        AddToShapeDictionary(_nandGateShapeResourceDictionary, invertedShapeDictionary);
        AddToShapeDictionary(_norGateShapeResourceDictionary, invertedShapeDictionary);


        DiagramToolboxRegistrator.RegisterStencil(DiagramStencil.Create(STENCIL_ID,
            STENCIL_NAME, shapeDictionary, shapeName => shapeName, true));

        DiagramToolboxRegistrator.RegisterStencil(DiagramStencil.Create(INVERTED_STENCIL_ID,
            INVERTED_STENCIL_NAME, invertedShapeDictionary, shapeName => shapeName, true));
    }

    /// <summary>
    /// Registers one stencil per owner Guid, keyed by the Guid's string form, and selects it on the
    /// given control. Registration happens only on the first call for a Guid, so a later call with
    /// another shape list reuses the first set. A repeated shape in the list makes Dictionary.Add
    /// throw ArgumentException.
    /// </summary>
    public static void RegisterVisibleShapes(LogicalFunctionDiagramDesignerControl logicalFunctionDiagramDesignerControl, Guid logicalFunctionShapeOwnerId, IEnumerable<LogicalFunctionShape> visibleShapes)
    {
        string uniqueStencilId = logicalFunctionShapeOwnerId.ToString();
        if (DiagramToolboxRegistrator.GetStencil(uniqueStencilId) == null)
        {
            Dictionary<ShapeKey, ShapeTemplate> shapeDictionary = new();
            foreach (LogicalFunctionShape shape in visibleShapes)
            {
                AddToShapeDictionary(_shapes[shape], shapeDictionary);
            }

            DiagramToolboxRegistrator.RegisterStencil(DiagramStencil.Create(uniqueStencilId,
                uniqueStencilId, shapeDictionary, shapeName => shapeName, true));
        }

        logicalFunctionDiagramDesignerControl.SelectedStencils.Add(uniqueStencilId);
    }

    /// <summary>
    /// The output check comes first, so output gates always use the normal stencil. An invertible
    /// gate uses the inverted stencil only when Inverted is true. The lookup by ShapeName may
    /// return null if that stencil lacks the name.
    /// </summary>
    public static ShapeDescription? GetShape(ILogicalFunctionGate logicalFunctionGate)
    {
        string stencilName;

        if (logicalFunctionGate is LogicalFunctionOutputGate)
        {
            stencilName = STENCIL_ID;
        }
        else if (logicalFunctionGate is IInvertibleLogicalFunctionGate invertibleGate)
        {
            stencilName = invertibleGate.Inverted ? INVERTED_STENCIL_ID : STENCIL_ID;
        }
        else
        {
            stencilName = STENCIL_ID;
        }

        return DiagramToolboxRegistrator.GetStencil(stencilName).GetShape(logicalFunctionGate.ShapeName);
    }

    /// <summary>
    /// While the left button is held, the current tool is kept so that a drag in progress is not
    /// interrupted.
    /// </summary>
    public static void HandleDiagramPreviewMouseMove(LogicalFunctionDiagramDesignerControl diagram, MouseEventArgs e)
    {
        if (Mouse.LeftButton == MouseButtonState.Pressed)
        {
            return;
        }

        Point mousePosition = e.GetPosition(diagram);
        DiagramItem? hitItem = diagram.CalcHitItem(mousePosition);

        if (hitItem is null)
        {
            diagram.ActiveTool = new PointerTool();
            return;
        }

        switch (hitItem)
        {
            case DiagramConnector:
                diagram.ActiveTool = diagram.ConnectorTool;
                return;
        }

        // Bounds and cursor are both in document coordinates. A cursor within 15 units of the
        // shape's edge gets the connector tool, and one deeper inside gets the pointer. Example: a
        // 60 by 40 shape at (100,100) shrinks to x 115..145 and y 115..125, so (105,120) gives the
        // connector tool and (130,120) gives the pointer.
        Rect shapeBounds = new(hitItem.Position, new Size(hitItem.Width, hitItem.Height));
        Point shapeCenter = diagram.PointToDocument(mousePosition);
        if (shapeBounds.Contains(shapeCenter))
        {
            // Rect.Inflate turns the rectangle Empty when a size goes negative. A shape narrower
            // or lower than 30 units is therefore all border and gives the connector tool.
            shapeBounds.Inflate(-15, -15);

            if (!shapeBounds.Contains(shapeCenter))
            {
                diagram.ActiveTool = diagram.ConnectorTool;
                return;
            }
        }

        diagram.ActiveTool = new PointerTool();
    }

    /// <summary>
    /// Turns a gate model into a diagram shape. Any other data object leaves e.Item unset.
    /// </summary>
    public static void HandleGenerateItem(LogicalFunctionDiagramDesignerControl diagram,
        DiagramGenerateItemEventArgs e)
    {
        if (e.DataObject is not LogicalFunctionGate logicalFunctionGate)
        {
            return;
        }

        ShapeDescription? shape = GetShape(logicalFunctionGate);

        if (logicalFunctionGate is LogicalFunctionOutputGate)
        {
            // An output gate without a position goes a quarter of the way into the output zone, at
            // a fixed height, with the zone's column index. For example, zone X 600 and width 200
            // give (650, 200).
            if (!logicalFunctionGate.Position.HasValue)
            {
                double x = diagram.OutputZone.Position.X + diagram.OutputZone.Width / 4;
                LantariaConfiguration? configuration = logicalFunctionGate.Parent?.Root as LantariaConfiguration;


                // Tracking on the root configuration is re-enabled in finally even if an
                // assignment throws. If the gate has no parent or the root is not a
                // LantariaConfiguration, the assignments run unwrapped.
                try
                {
                    configuration?.DisableTracking();

                    logicalFunctionGate.Position = new Lantaria.Points.Point2D(x, OUTPUT_GATE_POSITION_Y);
                    logicalFunctionGate.ColumnIndex = diagram.OutputZone.Index;
                }
                finally
                {
                    configuration?.EnableTracking();
                }
            }
        }

        // Output gates cannot be deleted, and no shape allows in-place text editing.
        DiagramShape item = new()
        {
            Shape = shape,
            Height = shape.DefaultSize.Height,
            Width = shape.DefaultSize.Width,
            Position = logicalFunctionGate.Position.ToWindowsPoint(),
            CanDelete = logicalFunctionGate is not LogicalFunctionOutputGate,
            Content = logicalFunctionGate.DisplayName,
            CanEdit = false
        };

        e.Item = item;
    }

    /// <summary>
    /// Builds an arrowless connector from the model's point indices. When both ends are gates, it
    /// adds the model to the target's inputs and the source's outputs.
    /// </summary>
    public static void HandleGenerateConnector(DiagramGenerateConnectorEventArgs e)
    {
        if (e.DataObject is not LogicalFunctionConnector logicalFunctionConnector)
        {
            return;
        }

        e.Connector = new DiagramConnector
        {
            BeginItemPointIndex = logicalFunctionConnector.ConnectionFromItemPointIndex,
            EndItemPointIndex = logicalFunctionConnector.ConnectionToItemPointIndex,
            EndArrow = null,
            CanEdit = false
        };


        if (e.To is LogicalFunctionGate toGate && e.From is LogicalFunctionGate fromGate)
        {
            toGate.InputConnectors.Add(logicalFunctionConnector);
            fromGate.OutputConnectors.Add(logicalFunctionConnector);
        }
    }

    /// <summary>
    /// Copies only ShapeKey-to-ShapeTemplate entries and skips other resources in the XAML. A
    /// ShapeKey already present makes Dictionary.Add throw ArgumentException.
    /// </summary>
    private static void AddToShapeDictionary(ResourceDictionary resourceDictionary,
        IDictionary<ShapeKey, ShapeTemplate> shapeDictionary)
    {
        foreach (DictionaryEntry entry in resourceDictionary)
        {
            if (entry.Key is not ShapeKey shapeKey) continue;

            if (entry.Value is not ShapeTemplate shapeTemplate) continue;

            shapeDictionary.Add(shapeKey, shapeTemplate);
        }
    }
}
