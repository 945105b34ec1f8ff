/*
 * Lets code that only holds an IChartOwner call the Control overload of InvokeIfRequired. The
 * owner must be a WinForms Control; for null or any other type it throws NotSupportedException
 * naming the actual type, or NULL.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public static class ChartOwnerExtensions
  {
    public static void InvokeIfRequired(this IChartOwner chartOwner, Action action)
    {
      var control = chartOwner as Control;

      if (!(chartOwner is Control))
      {
        throw new NotSupportedException($"The '{nameof(IChartOwner)}' was expected to be a 'Control' but it was of type '{(chartOwner == null ? "NULL" : chartOwner.GetType().FullName)}'.");
      }

      control.InvokeIfRequired(action);
    }
  }
}
