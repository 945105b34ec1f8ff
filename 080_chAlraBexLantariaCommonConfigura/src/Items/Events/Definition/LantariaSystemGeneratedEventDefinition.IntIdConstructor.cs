using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
   public partial class LantariaSystemGeneratedEventDefinition
   {
       public LantariaSystemGeneratedEventDefinition(int id, DataDomain dataDomain, LantariaEventLevel level)
           : this(new Guid(id, 0, 0, new byte[8]), dataDomain, level)
        { }
   }
}
