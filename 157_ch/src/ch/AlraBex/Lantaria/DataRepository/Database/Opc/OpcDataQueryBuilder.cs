namespace ch.AlraBex.Lantaria.DataRepository.Database.Opc
{
  /// <summary>
  /// DataSet raw query builder for Opc values
  /// </summary>
  internal class OpcDataQueryBuilder : DatabaseDataQueryBuilder
  {
    #region constructor
    /// <summary>
    /// Constructs a new <see cref="OpcDataQueryBuilder"/> instance
    /// </summary>
    public OpcDataQueryBuilder(IRowParser parser)
      : base(parser, OpcDataTableDefinition.Instance)
    {
    }
    #endregion
  }
}
