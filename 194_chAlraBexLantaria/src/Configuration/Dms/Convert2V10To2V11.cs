/*
 * Upgrades the package configuration from 2.10 to 2.11 through a static DoUpdate that the
 * constructor hands to the base upgrade class along with both versions. DoUpdate works in two
 * phases on the same document. First come eighteen AddAlarmStateEntity calls, each given one
 * string table key. Then come thirteen AddGenericStateEntities calls, each given a target key and
 * an array of name and GUID pairs. Several pair lists recur across calls, and two keys from the
 * first phase are used again as targets in the second. The document passed in is the one returned.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Dms;




namespace ch.AlraBex.Lantaria.Configuration.Dms
{
  /// <summary>
  /// Holds no fields. Its source version 2.10 is the target version of Convert2V09To2V10.
  /// </summary>
  internal class Convert2V10To2V11 : GenericXmlUpgrade
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Convert2V10To2V11" /> class.
    /// </summary>
    public Convert2V10To2V11()
      : base(DmsGlobalProvider.PackageId, new Version(2, 10), new Version(2, 11), DoUpdate)
    {
    }

    /// <summary>
    /// The alarm-state phase runs before the generic-state phase. The last two generic calls target
    /// keys 60017 and 59597, which the first phase has already passed to AddAlarmStateEntity, so
    /// swapping the phases changes the order in which those keys reach the helpers.
    /// </summary>
    private static XDocument DoUpdate(XDocument document)
    {
      // Each call takes the document and one looked-up key, and its result is not used. All
      // eighteen keys in this phase are distinct, so no key is handed in twice here.
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(61323));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(61232));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(61203));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60585));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60528));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60453));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60429));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60906));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60893));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60804));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60771));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60747));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60724));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60693));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60158));
      // Key 60017 comes back later in this method as the target of an AddGenericStateEntities
      // call, so both calls receive the same looked-up string.
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(60017));
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(59918));
      // Key 59597 likewise comes back later as a generic-state target, with the same three pairs
      // as 60017.
      StatesConfigurationNodesHelper.AddAlarmStateEntity ( document, global::StringTable.Get(59597));
      
      // The array holds 24 pairs. ValueTuple<String, Guid> and ValueTuple<string, Guid> are the
      // same type, so the mixed spellings still infer one array element type. Guid.Parse throws
      // FormatException on text that is not a GUID, which ends DoUpdate partway: changes made by
      // earlier calls remain on the document.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(59086), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(59044), Guid.Parse (global::StringTable.Get(58251))), new ValueTuple<string, Guid> (global::StringTable.Get(58224), Guid.Parse (global::StringTable.Get(58190))), new ValueTuple<String, Guid> (global::StringTable.Get(58155), Guid.Parse (global::StringTable.Get(58169))), new ValueTuple<String, Guid> (global::StringTable.Get(57574), Guid.Parse (global::StringTable.Get(57549))), new ValueTuple<String, Guid> (global::StringTable.Get(57514), Guid.Parse (global::StringTable.Get(57476))), new ValueTuple<String, Guid> (global::StringTable.Get(57855), Guid.Parse (global::StringTable.Get(64804))), new ValueTuple<string, Guid> (global::StringTable.Get(64792), Guid.Parse (global::StringTable.Get(64160))), new ValueTuple<string, Guid> (global::StringTable.Get(64141), Guid.Parse (global::StringTable.Get(64147))), new ValueTuple<string, Guid> (global::StringTable.Get(64120), Guid.Parse (global::StringTable.Get(64037))), new ValueTuple<String, Guid> (global::StringTable.Get(64002), Guid.Parse (global::StringTable.Get(64030))), new ValueTuple<String, Guid> (global::StringTable.Get(64507), Guid.Parse (global::StringTable.Get(64470))), new ValueTuple<string, Guid> (global::StringTable.Get(64435), Guid.Parse (global::StringTable.Get(64399))), new ValueTuple<string, Guid> (global::StringTable.Get(64372), Guid.Parse (global::StringTable.Get(64345))), new ValueTuple<String, Guid> (global::StringTable.Get(64262), Guid.Parse (global::StringTable.Get(64280))), new ValueTuple<String, Guid> (global::StringTable.Get(63694), Guid.Parse (global::StringTable.Get(62124))), new ValueTuple<String, Guid> (global::StringTable.Get(4079), Guid.Parse (global::StringTable.Get(3970))), new ValueTuple<String, Guid> (global::StringTable.Get(7406), Guid.Parse (global::StringTable.Get(7359))), new ValueTuple<String, Guid> (global::StringTable.Get(7226), Guid.Parse (global::StringTable.Get(7521))), new ValueTuple<String, Guid> (global::StringTable.Get(7444), Guid.Parse (global::StringTable.Get(6862))), new ValueTuple<string, Guid> (global::StringTable.Get(6746), Guid.Parse (global::StringTable.Get(6717))), new ValueTuple<string, Guid> (global::StringTable.Get(6682), Guid.Parse (global::StringTable.Get(7159))), new ValueTuple<string, Guid> (global::StringTable.Get(5248), Guid.Parse (global::StringTable.Get(5210))), new ValueTuple<string, Guid> (global::StringTable.Get(11999), Guid.Parse (global::StringTable.Get(10263))), new ValueTuple<String, Guid> (global::StringTable.Get(9639), Guid.Parse (global::StringTable.Get(8966))) } );
      // Same 24 pairs as the previous call, in the same order, for a different target key. Each
      // call builds its own array and parses its own GUIDs, so editing one list leaves the others
      // as they are.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(15699), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(59044), Guid.Parse (global::StringTable.Get(58251))), new ValueTuple<string, Guid> (global::StringTable.Get(58224), Guid.Parse (global::StringTable.Get(58190))), new ValueTuple<String, Guid> (global::StringTable.Get(58155), Guid.Parse (global::StringTable.Get(58169))), new ValueTuple<String, Guid> (global::StringTable.Get(57574), Guid.Parse (global::StringTable.Get(57549))), new ValueTuple<String, Guid> (global::StringTable.Get(57514), Guid.Parse (global::StringTable.Get(57476))), new ValueTuple<String, Guid> (global::StringTable.Get(57855), Guid.Parse (global::StringTable.Get(64804))), new ValueTuple<string, Guid> (global::StringTable.Get(64792), Guid.Parse (global::StringTable.Get(64160))), new ValueTuple<string, Guid> (global::StringTable.Get(64141), Guid.Parse (global::StringTable.Get(64147))), new ValueTuple<string, Guid> (global::StringTable.Get(64120), Guid.Parse (global::StringTable.Get(64037))), new ValueTuple<String, Guid> (global::StringTable.Get(64002), Guid.Parse (global::StringTable.Get(64030))), new ValueTuple<String, Guid> (global::StringTable.Get(64507), Guid.Parse (global::StringTable.Get(64470))), new ValueTuple<string, Guid> (global::StringTable.Get(64435), Guid.Parse (global::StringTable.Get(64399))), new ValueTuple<string, Guid> (global::StringTable.Get(64372), Guid.Parse (global::StringTable.Get(64345))), new ValueTuple<String, Guid> (global::StringTable.Get(64262), Guid.Parse (global::StringTable.Get(64280))), new ValueTuple<String, Guid> (global::StringTable.Get(63694), Guid.Parse (global::StringTable.Get(62124))), new ValueTuple<String, Guid> (global::StringTable.Get(4079), Guid.Parse (global::StringTable.Get(3970))), new ValueTuple<String, Guid> (global::StringTable.Get(7406), Guid.Parse (global::StringTable.Get(7359))), new ValueTuple<String, Guid> (global::StringTable.Get(7226), Guid.Parse (global::StringTable.Get(7521))), new ValueTuple<String, Guid> (global::StringTable.Get(7444), Guid.Parse (global::StringTable.Get(6862))), new ValueTuple<string, Guid> (global::StringTable.Get(6746), Guid.Parse (global::StringTable.Get(6717))), new ValueTuple<string, Guid> (global::StringTable.Get(6682), Guid.Parse (global::StringTable.Get(7159))), new ValueTuple<string, Guid> (global::StringTable.Get(5248), Guid.Parse (global::StringTable.Get(5210))), new ValueTuple<string, Guid> (global::StringTable.Get(11999), Guid.Parse (global::StringTable.Get(10263))), new ValueTuple<String, Guid> (global::StringTable.Get(9639), Guid.Parse (global::StringTable.Get(8966))) } );
      // Third copy of that 24-pair list. A change meant for all three targets needs the same edit
      // in each copy.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(13734), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(59044), Guid.Parse (global::StringTable.Get(58251))), new ValueTuple<string, Guid> (global::StringTable.Get(58224), Guid.Parse (global::StringTable.Get(58190))), new ValueTuple<String, Guid> (global::StringTable.Get(58155), Guid.Parse (global::StringTable.Get(58169))), new ValueTuple<String, Guid> (global::StringTable.Get(57574), Guid.Parse (global::StringTable.Get(57549))), new ValueTuple<String, Guid> (global::StringTable.Get(57514), Guid.Parse (global::StringTable.Get(57476))), new ValueTuple<String, Guid> (global::StringTable.Get(57855), Guid.Parse (global::StringTable.Get(64804))), new ValueTuple<string, Guid> (global::StringTable.Get(64792), Guid.Parse (global::StringTable.Get(64160))), new ValueTuple<string, Guid> (global::StringTable.Get(64141), Guid.Parse (global::StringTable.Get(64147))), new ValueTuple<string, Guid> (global::StringTable.Get(64120), Guid.Parse (global::StringTable.Get(64037))), new ValueTuple<String, Guid> (global::StringTable.Get(64002), Guid.Parse (global::StringTable.Get(64030))), new ValueTuple<String, Guid> (global::StringTable.Get(64507), Guid.Parse (global::StringTable.Get(64470))), new ValueTuple<string, Guid> (global::StringTable.Get(64435), Guid.Parse (global::StringTable.Get(64399))), new ValueTuple<string, Guid> (global::StringTable.Get(64372), Guid.Parse (global::StringTable.Get(64345))), new ValueTuple<String, Guid> (global::StringTable.Get(64262), Guid.Parse (global::StringTable.Get(64280))), new ValueTuple<String, Guid> (global::StringTable.Get(63694), Guid.Parse (global::StringTable.Get(62124))), new ValueTuple<String, Guid> (global::StringTable.Get(4079), Guid.Parse (global::StringTable.Get(3970))), new ValueTuple<String, Guid> (global::StringTable.Get(7406), Guid.Parse (global::StringTable.Get(7359))), new ValueTuple<String, Guid> (global::StringTable.Get(7226), Guid.Parse (global::StringTable.Get(7521))), new ValueTuple<String, Guid> (global::StringTable.Get(7444), Guid.Parse (global::StringTable.Get(6862))), new ValueTuple<string, Guid> (global::StringTable.Get(6746), Guid.Parse (global::StringTable.Get(6717))), new ValueTuple<string, Guid> (global::StringTable.Get(6682), Guid.Parse (global::StringTable.Get(7159))), new ValueTuple<string, Guid> (global::StringTable.Get(5248), Guid.Parse (global::StringTable.Get(5210))), new ValueTuple<string, Guid> (global::StringTable.Get(11999), Guid.Parse (global::StringTable.Get(10263))), new ValueTuple<String, Guid> (global::StringTable.Get(9639), Guid.Parse (global::StringTable.Get(8966))) } );
      // This call and the next three each receive one identical pair, built from keys 12931 and
      // 12906. Each call parses that GUID again on its own.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(12964), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(12931), Guid.Parse (global::StringTable.Get(12906))) } );
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(12838), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(12931), Guid.Parse (global::StringTable.Get(12906))) } );
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(13131), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(12931), Guid.Parse (global::StringTable.Get(12906))) } );
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(13107), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(12931), Guid.Parse (global::StringTable.Get(12906))) } );
      // This call and the next one share the pair built from keys 12447 and 19473.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(12465), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(12447), Guid.Parse (global::StringTable.Get(19473))) } );
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(19739), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(12447), Guid.Parse (global::StringTable.Get(19473))) } );
      // The pair built from keys 19364 and 19267 is also the second entry of the next call's
      // array.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(18985), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(19364), Guid.Parse (global::StringTable.Get(19267))) } );
      // Two pairs: a new one from keys 18463 and 18893, followed by the same 19364 and 19267 pair
      // as the previous call.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(18484), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(18463), Guid.Parse (global::StringTable.Get(18893))), new ValueTuple<string, Guid> (global::StringTable.Get(19364), Guid.Parse (global::StringTable.Get(19267))) } );
      // Target 60017 was already given to AddAlarmStateEntity in the first phase. The third pair
      // reuses name key 7444 from the 24-pair lists, but with GUID key 17418 instead of 6862.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(60017), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(18811), Guid.Parse (global::StringTable.Get(18737))), new ValueTuple<string, Guid> (global::StringTable.Get(18715), Guid.Parse (global::StringTable.Get(17447))), new ValueTuple<string, Guid> (global::StringTable.Get(7444), Guid.Parse (global::StringTable.Get(17418))) } );
      // Same three pairs as the call for 60017, here for the other first-phase key, 59597.
      StatesConfigurationNodesHelper.AddGenericStateEntities ( document, global::StringTable.Get(59597), new [] { new ValueTuple<String, Guid> (global::StringTable.Get(18811), Guid.Parse (global::StringTable.Get(18737))), new ValueTuple<string, Guid> (global::StringTable.Get(18715), Guid.Parse (global::StringTable.Get(17447))), new ValueTuple<string, Guid> (global::StringTable.Get(7444), Guid.Parse (global::StringTable.Get(17418))) } );

      // Returns the instance passed in. The helpers' results are not captured, so their work shows
      // only through changes to that instance.
      return document;
    }
  }
}
