using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    public class LantariaDataGridViewColorButtonCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                return typeof(LantariaDataGridViewColorButtonEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(Color);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(Color);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return Color.Empty;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            if (DataGridView.EditingControl is LantariaDataGridViewColorButtonEditingControl editingControl)
            {
                editingControl.Color = initialFormattedValue is Color color ? color : Color.Empty;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return value is Color color ? color : Color.Empty;
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue is Color color ? color : Color.Empty;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText, cellStyle, advancedBorderStyle,
                paintParts & ~DataGridViewPaintParts.ContentForeground);
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != 0 && formattedValue is Color color && !color.IsEmpty)
            {
                Rectangle box = new Rectangle(cellBounds.X + 3, cellBounds.Y + 3, Math.Max(0, cellBounds.Width - 7), Math.Max(0, cellBounds.Height - 7));
                using (SolidBrush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, box);
                }
                graphics.DrawRectangle(Pens.Black, box);
            }
        }
    }
}
