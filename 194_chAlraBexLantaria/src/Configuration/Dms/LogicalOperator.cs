namespace ch.AlraBex.Lantaria.Configuration.Dms
{
   /// <summary>
   /// Logical operator
   /// </summary>
   public enum LogicalOperator
   {
      /// <summary>
      /// And
      /// </summary>
      And,

      /// <summary>
      /// Or
      /// </summary>
      Or,

      /// <summary>
      /// Voting
      /// </summary>
      Voting
   }
}
