/*
 * Grid cell that holds a TimeSpan, shows it as text through LantariaTimeSpanBox.GetString and
 * edits it with a LantariaTimeSpanBox editing control. When the cell sits in a
 * LantariaDataGridViewTimeSpanBoxColumn, that column supplies the units for display and editing,
 * and its ShowZero setting applies unless the cell's own nullable ShowZero is set. Raw values that
 * are not a TimeSpan are read as TimeSpan.Zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
   /// <summary>
   /// Defines a DataGridViewCell that can host <see cref="LantariaTimeSpanBox"/>.
   /// </summary>
   public class LantariaDataGridViewTimeSpanBoxCell : DataGridViewTextBoxCell
   {
      /// <summary>
      /// To show or not the zeroTimeSpan. This override the setting of column.
      /// </summary>
      public bool? ShowZero { get; set; }

      ///<inheritdoc/>
      public override Type EditType
      {
         // The grid creates an editing control of this type when editing starts.
         get
         {
            return typeof( LantariaDataGridViewTimeSpanBoxEditingControl );
         }
      }

      ///<inheritdoc/>
      public override Type ValueType
      {
         get
         {
            return typeof( TimeSpan );
         }
      }

      ///<inheritdoc/> 
      protected override object GetFormattedValue( object value, int rowIndex, ref DataGridViewCellStyle cellStyle
                                                 , TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter
                                                 , DataGridViewDataErrorContexts context ) 
      {
         // A null or non-TimeSpan value is formatted as zero.
         var timeSpan
            = value as TimeSpan? ?? TimeSpan.Zero;

         // Null when the cell is placed in any other column type.
         var column
            = this.DataGridView.Columns[ColumnIndex] as LantariaDataGridViewTimeSpanBoxColumn;

         if ( column is not null )
         {
            // The cell setting wins when it is set: with the cell null, the column false and a
            // zero value, the text is empty.
            if ( !(this.ShowZero ?? column.ShowZero) && timeSpan == TimeSpan.Zero )
            {
               return string.Empty;
            }

            return LantariaTimeSpanBox.GetString( timeSpan, column.GetUsedUnits() );
         }
         
         // Outside such a column only an explicit false on the cell hides the text; null shows it.
         if ( this.ShowZero is false )
         {
            return string.Empty;
         }
         
         // Called without a unit list, since there is no column to supply one.
         return LantariaTimeSpanBox.GetString( timeSpan );
      }


      ///<inheritdoc/>
      public override void InitializeEditingControl( int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle )
      {
         // Runs first so the base setup is done before the value and unit flags are overwritten.
         base.InitializeEditingControl( rowIndex, initialFormattedValue, dataGridViewCellStyle );

         // Only an editing control that is an LantariaTimeSpanBox is set up here. Any other is left as
         // the base class configured it.
         var editingControl
            = this.DataGridView.EditingControl as LantariaTimeSpanBox;

         if ( !( editingControl is null ) )
         {
            // Parses the formatted text first, then falls back to a raw TimeSpan, and otherwise
            // uses TimeSpan.Zero.
            editingControl.Value = initialFormattedValue is string text
                                   && LantariaTimeSpanBox.TryParse( text, out var timeSpan )
                                   ? timeSpan
                                   : initialFormattedValue is TimeSpan initialSpan
                                   ? initialSpan
                                   : default;

            var column
               = this.DataGridView.Columns[ColumnIndex] as LantariaDataGridViewTimeSpanBoxColumn;

            // Copies the column's unit flags, so editing offers the same units the display uses.
            if ( column is not null )
            {
               editingControl.UseMilliseconds = column.UseMilliseconds;
               editingControl.UseSeconds = column.UseSeconds;
               editingControl.UseMinutes = column.UseMinutes;
               editingControl.UseHours = column.UseHours;
               editingControl.UseDays = column.UseDays;
               editingControl.UseWeeks = column.UseWeeks;
               editingControl.UseMonths = column.UseMonths;
               editingControl.UseYears = column.UseYears;
            }
         }
      }

      ///<inheritdoc/>
      protected override object GetValue( int rowIndex ) 
      {
         var value
            = base.GetValue( rowIndex );

         // A null, DBNull or other non-TimeSpan value reads as TimeSpan.Zero.
         return value is TimeSpan ? value : TimeSpan.Zero;
      }
   }
}
