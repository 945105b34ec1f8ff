/*
 * Ties a machine series to the Lightning chart's machine Y axis and marks the band of axis lines
 * that belongs to one machine. A custom tick placed at the middle of the band carries the machine
 * name as its label. A white constant line marks where the band starts whenever that start is not
 * zero. Every change runs inside InvokeInChartControlWithBeginEndUpdate and ends by invalidating
 * the axis custom ticks so the axis redraws. The constructor adds the tick, and Dispose removes it
 * along with any constant line.
 */
using System.Drawing;
using System.Linq;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
   public class LightningMachineChartSeriesAdapter : LightningChartSeriesAdapter, IMachineChartSeriesAdapter
   {
      private readonly MachineChartSeries m_machineChartSeries;
      private readonly AxisY             m_lightningMachineAxis;
      /// <summary>
      /// The label tick sits at the start index plus half the line count, so it stays centred on
      /// the band; it has zero length and starts hidden.
      /// </summary>
      private readonly CustomAxisTick    m_machineNode;
      /// <summary>
      /// This is null while the start index is zero and is created the first time a non-zero start
      /// is set.
      /// </summary>
      private ConstantLine               m_axisConstLine;
      private int                        m_startLine;
      private int                        m_lineCount;

      protected override ChartSeries ChartSeries => m_machineChartSeries;

       public int StartingLineIndex
       {
           set
           {
               // The field defaults to 0, so setting 0 on a new adapter does no chart work.
               if (value == m_startLine)
                   {
                       return;
                   }

                   InvokeInChartControlWithBeginEndUpdate(() => 
                   {
                       // A band starting at zero needs no separator, so any existing line is
                       // removed and the field is cleared so a later non-zero value builds a new
                       // one.
                       if (value == 0)
                       {
                           if (m_axisConstLine != null)
                           {
                               m_lightningMachineAxis.OwnerView.ConstantLines.Remove(m_axisConstLine);
                               m_axisConstLine = null;
                           }
                       }
                       else
                       {
                           if (m_axisConstLine == null)
                           {
                               // The line is placed against the view's first X axis and the
                               // machine axis, and users cannot drag it.
                               m_axisConstLine = new ConstantLine(m_lightningMachineAxis.OwnerView, m_lightningMachineAxis.OwnerView.XAxes[0] , m_lightningMachineAxis)
                               {
                                   AllowMoveByUser = false,
                                   LineStyle = { Color = Color.White, Width = 2, Pattern = LinePattern.Solid }
                               };
                               m_axisConstLine.Highlight = Highlight.None;
                               m_axisConstLine.Behind = false;
                               m_lightningMachineAxis.OwnerView.ConstantLines.Add(m_axisConstLine);
                           }

                           m_axisConstLine.Value = value;
                       }

                       m_startLine = value;
                       // For example, a start of 4 with 3 lines puts the tick at 4 + 1.5 = 5.5;
                       // dividing by 2.0 keeps the half that integer division would drop.
                       m_machineNode.AxisValue = m_startLine + m_lineCount / 2.0;
                       m_lightningMachineAxis.InvalidateCustomTicks();
                   });
           }
           
       }

      public int LinesCount
      {
         set
         {
            if (m_lineCount == value)
            {
               return;
            }

            // The count is stored before the delegate runs, so the delegate reads the new value.
            m_lineCount = value;
            InvokeInChartControlWithBeginEndUpdate(() =>
                                                   {
                                                      // A machine with no lines shows no name.
                                                      m_machineNode.Visible   = m_lineCount != 0;
                                                      m_machineNode.AxisValue = m_startLine + m_lineCount / 2.0;
                                                      m_lightningMachineAxis.InvalidateCustomTicks();
                                                   });
         }
      }

      public int MachineIndex { get; set; }

      public void UpdateMachineName(string machineName)
      {
         InvokeInChartControlWithBeginEndUpdate(() =>
                                                {
                                                   m_machineNode.LabelText = machineName;
                                                   m_lightningMachineAxis.InvalidateCustomTicks();
                                                });
      }

      public LightningMachineChartSeriesAdapter(MachineChartSeries machineChartSeries,  PlotDisplayMode displayMode) : base(machineChartSeries.Chart.ChartControl)
      {
         m_machineChartSeries = machineChartSeries;
         // This uses the first Y axis that is a ChartMachineAxis; First throws if the trend chart
         // has no such axis.
         m_lightningMachineAxis = (AxisY) LightningAxisXyAdapterExtensions.GetLightningAxisXy(machineChartSeries.TrendChart.YChartAxes.First(a => a is ChartMachineAxis).AxisAdapter);
         // The tick stays hidden until LinesCount is set to a non-zero value.
         m_machineNode = new CustomAxisTick(m_lightningMachineAxis) {Visible = false, Color = Color.Black, Length = 0, Style = CustomTickStyle.TickAndGrid};

         InvokeInChartControlWithBeginEndUpdate(() =>
         {
             m_lightningMachineAxis.CustomTicks.Add(m_machineNode);
             m_lightningMachineAxis.InvalidateCustomTicks();
         });
      }

      public override void Dispose()
      {
         // This undoes what the constructor and StartingLineIndex added to the axis and its view.
         InvokeInChartControlWithBeginEndUpdate(() =>
                                                {
                                                   m_lightningMachineAxis.CustomTicks.Remove(m_machineNode);
                                                   if (m_axisConstLine != null)
                                                   {
                                                      m_lightningMachineAxis.OwnerView.ConstantLines.Remove(m_axisConstLine);
                                                      m_axisConstLine = null;
                                                   }
                                                });
      }
   }
}
