using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
   /// <summary>
   /// Lantaria extended DataGridView TextBoxColumn.
   /// </summary>
   public class LantariaExtendedDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
   {
      /// <summary>
      /// LantariaExtendedDataGridViewTextBoxColumn constructor.
      /// </summary>
      public LantariaExtendedDataGridViewTextBoxColumn()
         : base()
      {
         // The template must be this cell type: DefaultText casts CellTemplate to it and throws
         // InvalidCastException otherwise.
         CellTemplate = new LantariaExtendedDataGridViewTextBoxCell();
      }

      /// <summary>
      /// Gets and sets the default text value.
      /// </summary>
      [
       Category("Appearance")
      ]
      public string DefaultText
      {
         get
         {
            if (CellTemplate == null)
               throw new InvalidOperationException("No CellTemplate has been defined.");

            return ((LantariaExtendedDataGridViewTextBoxCell)CellTemplate).DefaultText;
         }
         set
         {
            // Comparing through the getter means a null CellTemplate throws here too.
            if (DefaultText != value)
            {
               ((LantariaExtendedDataGridViewTextBoxCell)CellTemplate).DefaultText = value;
               if (DataGridView != null)
               {
                  // The template change only affects new cells, so existing rows are updated one
                  // by one through shared rows, which avoids unsharing them.
                  DataGridViewRowCollection dataGridViewRows = DataGridView.Rows;
                  int rowCount = dataGridViewRows.Count;
                  for (int rowIndex = 0; rowIndex < rowCount; ++rowIndex)
                  {
                     LantariaExtendedDataGridViewTextBoxCell cell = dataGridViewRows.SharedRow(rowIndex).Cells[Index] as LantariaExtendedDataGridViewTextBoxCell;
                     // Rows whose cell in this column is of another type are skipped.
                     if (cell != null)
                        cell.DefaultText = value;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Only stored here; nothing in this column reads it.
      /// </summary>
      private FontStyle m_fontStyle;
      /// <summary>
      /// Gets or sets font style.
      /// </summary>
      [
       Browsable(false)
      ]
      public FontStyle FontStyle
      {
         set
         {
            m_fontStyle = value;
         }
         get
         {
            return m_fontStyle;
         }
      }
   }

   /// <summary>
   /// Specific implementation of a DataGridViewCheckBoxColumn for the CymeDor Software. It handles the rendering of requires additional editable options
   /// </summary>
   public class LantariaExtendedDataGridViewCheckBoxColumn : DataGridViewColumn
   {
      #region Constructors

      /// <summary>
      /// Creates a new instance of the LantariaExtendedDataGridViewCheckBoxColumn class
      /// </summary>
      public LantariaExtendedDataGridViewCheckBoxColumn()
         : base(new LantariaExtendedDataGridViewCheckBoxCell())
      {
      }

      #endregion Constructors
   }

}
