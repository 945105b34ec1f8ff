/*
 * Supplies the single, lazily created descriptor for the overview pane. It passes "OverviewID" to
 * the base, reports a fixed sort index of 0, and builds a new pane on each CreateInstance call.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Panes
{
  public partial class ModbusServerOverviewPane
  {
    internal class Descriptor : BasePaneDescriptor
    {
      private static Descriptor m_instance;

      public static Descriptor Instance
      {
          get
          {
              if (m_instance == null)
              {
                  m_instance = new Descriptor();
              }
              return m_instance;
          }
      }

      public override int SortIndex
      {
          get { return 0; }
      }

      /// <summary>
      /// Private, so the only instance comes from Instance.
      /// </summary>
      private Descriptor() : base("OverviewID")
      {
      }

      public override SystemManagerNodePane CreateInstance()
      {
        return new ModbusServerOverviewPane();
      }
    }
  }
}
