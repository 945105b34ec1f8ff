namespace ch.AlraBex.Lantaria.Controls.DataGridView
{
    public class LantariaDataGridViewIntegerTextEditColumn : LantariaDataGridViewNumericTextBoxColumn
    {
        public LantariaDataGridViewIntegerTextEditColumn()
        {
            NumericType = NumericType.Int32;
        }

        public object EditValue { get; set; }
    }
}
