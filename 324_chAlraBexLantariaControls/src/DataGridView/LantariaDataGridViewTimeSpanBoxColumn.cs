using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
   /// <summary>
   /// Defines a DataGridViewColumn that can host <see cref="LantariaTimeSpanBox"/>.
   /// </summary>
   public class LantariaDataGridViewTimeSpanBoxColumn : DataGridViewTextBoxColumn
   {
      /// <summary>
      /// Gets or sets a value indicating whether to use the milliseconds part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(true)]
      public bool UseMilliseconds { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the seconds part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(true)]
      public bool UseSeconds { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the minutes part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(true)]
      public bool UseMinutes { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the hours part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(true)]
      public bool UseHours { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the days part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(true)]
      public bool UseDays { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the weeks part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(false)]
      public bool UseWeeks { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the months part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(false)]
      public bool UseMonths { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether to use the years part of the <see cref="LantariaDataGridViewTimeSpanBoxCell.TimeSpan"/> or not.
      /// </summary>
      [Browsable(true), DefaultValue(false)]
      public bool UseYears { get; set; }

      /// <summary>
      /// Get or set a value indicating whether to display a zero timespan or not.
      /// Defaults to <b>true</b>.
      /// </summary>
      [Browsable(true), DefaultValue(true)]
      public bool ShowZero { get; set; }


      /// <summary>
      /// Initializes a new instance of the <see cref="LantariaDataGridViewTimeSpanBoxColumn"/> class.
      /// </summary>
      public LantariaDataGridViewTimeSpanBoxColumn()
      {
         // DefaultValue only tells the designer which values it need not serialize; it does not
         // set anything. These assignments must match the attributes above, or a value left at its
         // real default may not be saved.
         UseMilliseconds = true;
         UseSeconds = true;
         UseMinutes = true;
         UseHours = true;
         UseDays = true;
         UseWeeks = false;
         UseMonths = false;
         UseYears = false;
         ShowZero = true;
         // Every cell the column creates is cloned from this template. Its formatting and editing
         // read the unit flags back from the column.
         CellTemplate = new LantariaDataGridViewTimeSpanBoxCell();
         SortMode = DataGridViewColumnSortMode.Automatic;
      }

      /// <summary>
      /// Gets the array of <see cref="LantariaTimeSpanBox.Unit"/> currently defined for this column.
      /// </summary>
      /// <returns>
      /// The array of the currently used <see cref="LantariaTimeSpanBox.Unit"/>.
      /// </returns>
      public LantariaTimeSpanBox.Unit[] GetUsedUnits()
      {
         // Units are listed from smallest to largest, whatever flags are set. The defaults give
         // Milliseconds, Seconds, Minutes, Hours, Days. With every flag false the result is an
         // empty array.
         var units = new List<LantariaTimeSpanBox.Unit>();

         if( UseMilliseconds )
         {
            units.Add( LantariaTimeSpanBox.Unit.Milliseconds );
         }

         if( UseSeconds )
         {
            units.Add( LantariaTimeSpanBox.Unit.Seconds );
         }

         if( UseMinutes )
         {
            units.Add( LantariaTimeSpanBox.Unit.Minutes );
         }

         if( UseHours )
         {
            units.Add( LantariaTimeSpanBox.Unit.Hours );
         }

         if( UseDays )
         {
            units.Add( LantariaTimeSpanBox.Unit.Days );
         }

         if( UseWeeks )
         {
            units.Add( LantariaTimeSpanBox.Unit.Weeks );
         }

         if( UseMonths )
         {
            units.Add( LantariaTimeSpanBox.Unit.Months );
         }

         if( UseYears )
         {
            units.Add( LantariaTimeSpanBox.Unit.Years );
         }

         // Each call builds a new array, so changing the returned array does not change the
         // column.
         return units.ToArray();
      } 

      /// <summary>
      /// Creates an exact copy of this column, including the unit flags and <see cref="ShowZero"/>.
      /// </summary>
      /// <returns>The cloned column.</returns>
      public override object Clone()
      {
         var column = (LantariaDataGridViewTimeSpanBoxColumn)base.Clone();
         column.UseMilliseconds = UseMilliseconds;
         column.UseSeconds = UseSeconds;
         column.UseMinutes = UseMinutes;
         column.UseHours = UseHours;
         column.UseDays = UseDays;
         column.UseWeeks = UseWeeks;
         column.UseMonths = UseMonths;
         column.UseYears = UseYears;
         column.ShowZero = ShowZero;
         return column;
      }
   }
}
