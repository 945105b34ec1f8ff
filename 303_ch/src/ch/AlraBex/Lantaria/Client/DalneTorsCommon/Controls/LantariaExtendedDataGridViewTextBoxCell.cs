using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
   public class LantariaExtendedDataGridViewTextBoxCell : DataGridViewTextBoxCell
   {
      private string m_defaultText = string.Empty;

      public string DefaultText
      {
         get
         {
            return m_defaultText;
         }
         set
         {
            m_defaultText = value ?? string.Empty;
         }
      }

      public override object Clone()
      {
         LantariaExtendedDataGridViewTextBoxCell cell = (LantariaExtendedDataGridViewTextBoxCell)base.Clone();
         cell.DefaultText = DefaultText;
         return cell;
      }

      protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
      {
         if ((value == null || value == DBNull.Value || (value is string text && text.Length == 0)) && (context & DataGridViewDataErrorContexts.Display) != 0)
         {
            cellStyle.ForeColor = SystemColors.GrayText;
            return DefaultText;
         }
         return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
      }
   }

   public class LantariaExtendedDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
   {
   }
}
