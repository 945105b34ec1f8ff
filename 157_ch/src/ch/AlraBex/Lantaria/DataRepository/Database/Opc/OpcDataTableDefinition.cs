using System;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Opc
{
  public sealed class OpcDataTableDefinition : ColumnsDataTableDefinition
  {
    public static OpcDataTableDefinition Instance { get; } = new OpcDataTableDefinition();

    public override string TableName => "DataValuesOpc";

    public override Type EntityType => typeof(OpcDataEntity);

    private OpcDataTableDefinition()
      : base(
        new DataTableColumn(global::StringTable.Get(11132), typeof(DateTime)),
        new DataTableColumn(global::StringTable.Get(11126), typeof(int)),
        new DataTableColumn(global::StringTable.Get(11115), typeof(int)),
        new DataTableColumn(global::StringTable.Get(11094), typeof(float)),
        new DataTableColumn(global::StringTable.Get(11084), typeof(byte)),
        new DataTableColumn(global::StringTable.Get(11074), typeof(byte)),
        new DataTableColumn(global::StringTable.Get(11066), typeof(DateTime)))
    {
    }
  }
}
