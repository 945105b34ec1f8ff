/*
 * Adapts a LightningChart X axis for bar charts, where the labels come from custom ticks instead
 * of numeric ones. The constructor rejects any axis other than the Cartesian X axis. Initialize
 * switches the axis to custom ticks and hides its major grid, and the IBarXAxisAdapter members
 * add, remove or clear those ticks. ApplyStyle recolors the labels and refreshes the title inside
 * an update bracket.
 */
using System;
using System.Collections.Generic;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public sealed class LightningBarXAxisAdapter : LightningXValueAxisAdapter, IBarXAxisAdapter
    {
        public LightningBarXAxisAdapter(ChartValueAxisBase chartValueAxisBase, Chart chart)
            : base(chartValueAxisBase, chart)
        {
            // The check runs after the base constructor, so a wrong axis throws only once base
            // construction is done; only AxisId.CartesianX passes.
            if (chartValueAxisBase.AxisId != AxisId.CartesianX)
            {
                throw new NotSupportedException("Only support AxisId.CartesianX");
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Custom ticks are enabled so the labels added through this adapter are the ones
            // shown, and the major grid is hidden with them.
            LightningAxisXy.CustomTicksEnabled = true;
            LightningAxisXy.MajorGrid.Visible = false;
        }

        #region IBarXAxisAdapter

        /// <summary>
        /// Adds one large, visible tick per label, in enumeration order. Nothing is deduplicated,
        /// so a repeated value produces a second tick. Each tick's color is read from the style at
        /// the moment the tick is added.
        /// </summary>
        public void AddCustomLabels(IEnumerable<ValueAxisCustomLabel> valueAxisCustomLabels)
        {
            foreach (var customLabel in valueAxisCustomLabels)
            {
                LightningAxisXy.CustomTicks.Add(new CustomAxisTick
                                            {
                                                AxisValue = customLabel.Value,
                                                Color = ChartValueAxisBase.Style.LabelColor,
                                                LabelText = customLabel.Text,
                                                Style = CustomTickStyle.LargeTick,
                                                Visible = true
                                            });
            }
        }

        /// <summary>
        /// Builds the same kind of tick as AddCustomLabels, for a single label.
        /// </summary>
        public void AddCustomLabel(ValueAxisCustomLabel valueAxisCustomLabel)
        {
            LightningAxisXy.CustomTicks.Add(new CustomAxisTick
                                        {
                                            AxisValue = valueAxisCustomLabel.Value,
                                            Color = ChartValueAxisBase.Style.LabelColor,
                                            LabelText = valueAxisCustomLabel.Text,
                                            Style = CustomTickStyle.LargeTick,
                                            Visible = true
                                        });
        }

        public void RemoveCustomLabel(ValueAxisCustomLabel valueAxisCustomLabel)
        {
            // Removes the first tick whose axis value matches the label's value.
            for (int i = 0; i < LightningAxisXy.CustomTicks.Count; i++)
            {
                // Labels match only by exact double equality on the value, and their text is
                // ignored. If nothing matches, the ticks are left unchanged.
                if (LightningAxisXy.CustomTicks[i].AxisValue == valueAxisCustomLabel.Value)
                {
                    LightningAxisXy.CustomTicks.RemoveAt(i);
                    break;
                }
            }
        }

        public void ClearCustomLabels()
        {
            // Removes every custom tick on the axis in one call.
            LightningAxisXy.CustomTicks.Clear();
        }

        #endregion

        protected override void ApplyStyle()
        {
            // The work goes through InvokeIfRequired, and BeginUpdate/EndUpdate bracket the
            // changes. The finally block makes EndUpdate run even if recoloring or the title
            // update throws.
            InvokeIfRequired(() =>
                                 {
                                     BeginUpdate();
                                     try
                                     {
                                         LightningAxisXy.LabelsColor = ChartValueAxisBase.Style.LabelColor;
                                         UpdateAxisTitle();
                                     }
                                     finally
                                     {
                                         EndUpdate();
                                     }
                                 });
        }
    }
}
