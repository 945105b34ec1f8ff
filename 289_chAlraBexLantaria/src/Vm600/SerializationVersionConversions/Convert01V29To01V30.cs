/*
 * Upgrades a serialized XML configuration document from format version 1.29 to 1.30 by adding
 * state entries to it. The class passes a package id, the source and target versions and its
 * static DoUpdate method to the GenericXmlUpgrade base constructor. DoUpdate runs a fixed,
 * straight-line sequence: 87 single additions through
 * StatesConfigurationNodesHelper.AddAlarmStateEntity, then nine AddGenericStateEntities calls that
 * each attach a list of name and Guid pairs under one parent name. The only object the calls share
 * is the XDocument that is passed in and then returned.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions {
    /// <summary>
    /// Declares no fields. All of its behavior comes from the arguments given to the base
    /// constructor and from the static DoUpdate method.
    /// </summary>
    public class Convert01V29To01V30 : GenericXmlUpgrade {

        /// <summary>
        /// Version(1, 29) and Version(1, 30) are the input and output format versions. DoUpdate is
        /// passed as a method group, so the base receives a delegate to a static method. Because
        /// that method is static, it can be referenced in the base-constructor call, which instance
        /// members cannot be, since the object is not yet constructed there.
        /// </summary>
        public Convert01V29To01V30()
            : base(GlobalProvider.PackageId, new Version(1, 29), new Version(1, 30), DoUpdate) {
        }

        /// <summary>
        /// Returns the same XDocument instance it receives, so every change must be made in place
        /// by the helper calls, and callers holding the original reference see the upgraded
        /// content. The calls run in source order, and each gets its literal name exactly as
        /// written, so adding, removing or reordering a line directly changes what the upgrade
        /// does. This method does not check the document for null; it hands it straight to the
        /// helpers.
        /// </summary>
        private static XDocument DoUpdate(XDocument document) {
            // Each AddAlarmStateEntity call takes only the document and one literal name. None of
            // the 87 calls in this run uses a value produced by another, so a single name can be
            // added or dropped by editing one line.
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_142277");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_142189");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_142142");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_141532");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_143883");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_144215");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_144175");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_143527");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_143487");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_143442");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_145844");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_145810");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_145763");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_181213");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_181023");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_181572");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_188382");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_188235");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_187576");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_187738");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_189179");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_189091");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_189412");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_189295");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_189221");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_188643");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_188578");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_188484");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_188868");
            // The names are plain string literals with no shared constant behind them. A typo in
            // one is therefore not caught by the compiler and would only show up as a wrongly
            // named entry in the upgraded document.
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_190061");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_189994");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_190433");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_191379");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_190938");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_190837");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_192230");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_192111");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_192511");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_192387");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_192264");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_191637");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_191531");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_191916");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_191827");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_193249");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_193133");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_193531");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_193437");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_193350");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_195346");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_194760");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_194689");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_195053");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_194988");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_194905");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_195709");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_195625");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_196043");
            // The literal names follow no numeric order. To check whether a name is already
            // requested, you have to scan every call rather than rely on sorting.
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165628");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165543");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165467");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165399");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165840");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165774");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165702");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165637");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165064");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165019");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_164953");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_164873");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165315");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165230");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_165147");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_166524");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_167346");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_169622");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_169558");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_169487");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_169922");
            // This is the last block of single alarm additions. Every name added after it goes
            // through AddGenericStateEntities and carries an explicit Guid.
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213604");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213528");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213966");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213889");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213809");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213219");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213140");
            StatesConfigurationNodesHelper.AddAlarmStateEntity(document, "UNREADABLE_213073");
            // AddGenericStateEntities takes a parent name and a collection expression of (name,
            // Guid) tuples. Each Guid.Parse runs on a constant string while the collection is
            // built, before the helper is entered. As a result, every run yields the same 15
            // identifier values, whichever document is converted. A malformed literal would throw
            // FormatException at that point, ending DoUpdate before this helper is reached.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_213014",
                                          [
                                              ("UNREADABLE_213473",
                                               Guid.Parse("00000000-0000-0000-0000-000000213449")),
                                              ("UNREADABLE_213414",
                                               Guid.Parse("00000000-0000-0000-0000-000000213397")),
                                              ("UNREADABLE_213362",
                                               Guid.Parse("00000000-0000-0000-0000-000000213350")),
                                              ("UNREADABLE_213315",
                                               Guid.Parse("00000000-0000-0000-0000-000000213286")),
                                              ("UNREADABLE_214700",
                                               Guid.Parse("00000000-0000-0000-0000-000000214671")),
                                              ("UNREADABLE_214615",
                                               Guid.Parse("00000000-0000-0000-0000-000000214559")),
                                              ("UNREADABLE_214063",
                                               Guid.Parse("00000000-0000-0000-0000-000000214033")),
                                              ("UNREADABLE_214489",
                                               Guid.Parse("00000000-0000-0000-0000-000000214447")),
                                              ("UNREADABLE_214396",
                                               Guid.Parse("00000000-0000-0000-0000-000000214301")),
                                              ("UNREADABLE_215774",
                                               Guid.Parse("00000000-0000-0000-0000-000000215672")),
                                              ("UNREADABLE_216679",
                                               Guid.Parse("00000000-0000-0000-0000-000000217007")),
                                              ("UNREADABLE_216963",
                                               Guid.Parse("00000000-0000-0000-0000-000000217509")),
                                              ("UNREADABLE_218830",
                                               Guid.Parse("00000000-0000-0000-0000-000000218645")),
                                              ("UNREADABLE_219035",
                                               Guid.Parse("00000000-0000-0000-0000-000000218307")),
                                              ("UNREADABLE_218228",
                                               Guid.Parse("00000000-0000-0000-0000-000000218213"))
                                          ]);
            // Repeats the exact 15 pairs of the previous call, names and Guids alike, under a
            // different parent name. Both parents therefore receive identical id values for
            // matching entries. An edit to one list has to be copied to the other to keep them
            // identical.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_219314",
                                          [
                                              ("UNREADABLE_213473",
                                               Guid.Parse("00000000-0000-0000-0000-000000213449")),
                                              ("UNREADABLE_213414",
                                               Guid.Parse("00000000-0000-0000-0000-000000213397")),
                                              ("UNREADABLE_213362",
                                               Guid.Parse("00000000-0000-0000-0000-000000213350")),
                                              ("UNREADABLE_213315",
                                               Guid.Parse("00000000-0000-0000-0000-000000213286")),
                                              ("UNREADABLE_214700",
                                               Guid.Parse("00000000-0000-0000-0000-000000214671")),
                                              ("UNREADABLE_214615",
                                               Guid.Parse("00000000-0000-0000-0000-000000214559")),
                                              ("UNREADABLE_214063",
                                               Guid.Parse("00000000-0000-0000-0000-000000214033")),
                                              ("UNREADABLE_214489",
                                               Guid.Parse("00000000-0000-0000-0000-000000214447")),
                                              ("UNREADABLE_214396",
                                               Guid.Parse("00000000-0000-0000-0000-000000214301")),
                                              ("UNREADABLE_215774",
                                               Guid.Parse("00000000-0000-0000-0000-000000215672")),
                                              ("UNREADABLE_216679",
                                               Guid.Parse("00000000-0000-0000-0000-000000217007")),
                                              ("UNREADABLE_216963",
                                               Guid.Parse("00000000-0000-0000-0000-000000217509")),
                                              ("UNREADABLE_218830",
                                               Guid.Parse("00000000-0000-0000-0000-000000218645")),
                                              ("UNREADABLE_219035",
                                               Guid.Parse("00000000-0000-0000-0000-000000218307")),
                                              ("UNREADABLE_218228",
                                               Guid.Parse("00000000-0000-0000-0000-000000218213"))
                                          ]);
            // A 4-entry list whose first pair has the same name and Guid as the eleventh pair of
            // both 15-entry lists above. Counting the three 4-entry calls, that one Guid is
            // supplied under five different parent names in total.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_221896",
                                          [
                                              ("UNREADABLE_216679",
                                               Guid.Parse("00000000-0000-0000-0000-000000217007")),
                                              ("UNREADABLE_223073",
                                               Guid.Parse("00000000-0000-0000-0000-000000223028")),
                                              ("UNREADABLE_224244",
                                               Guid.Parse("00000000-0000-0000-0000-000000224212")),
                                              ("UNREADABLE_224164",
                                               Guid.Parse("00000000-0000-0000-0000-000000224137"))
                                          ]);
            // Same four pairs, in the same order, as the previous call, applied to another parent
            // name.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_224081",
                                          [
                                              ("UNREADABLE_216679",
                                               Guid.Parse("00000000-0000-0000-0000-000000217007")),
                                              ("UNREADABLE_223073",
                                               Guid.Parse("00000000-0000-0000-0000-000000223028")),
                                              ("UNREADABLE_224244",
                                               Guid.Parse("00000000-0000-0000-0000-000000224212")),
                                              ("UNREADABLE_224164",
                                               Guid.Parse("00000000-0000-0000-0000-000000224137"))
                                          ]);
            // Third use of the same four pairs, so three parents in a row receive identical names
            // and Guids. Changing one pair means changing it in all three calls, and in the
            // 15-entry lists if it is the shared first pair.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_225199",
                                          [
                                              ("UNREADABLE_216679",
                                               Guid.Parse("00000000-0000-0000-0000-000000217007")),
                                              ("UNREADABLE_223073",
                                               Guid.Parse("00000000-0000-0000-0000-000000223028")),
                                              ("UNREADABLE_224244",
                                               Guid.Parse("00000000-0000-0000-0000-000000224212")),
                                              ("UNREADABLE_224164",
                                               Guid.Parse("00000000-0000-0000-0000-000000224137"))
                                          ]);
            // A one-element collection expression is still passed in the same list form, holding a
            // single (name, Guid) tuple. The helper is called the same way whether a parent gets
            // one child or fifteen.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_225133",
                                          [("UNREADABLE_225095",
                                            Guid.Parse("00000000-0000-0000-0000-000000224463"))]);
            // Starts a group of three calls that share the same two pairs, supplied in the same
            // order for each parent name.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_224408",
                                          [
                                              ("UNREADABLE_224666",
                                               Guid.Parse("00000000-0000-0000-0000-000000224642")),
                                              ("UNREADABLE_224528",
                                               Guid.Parse("00000000-0000-0000-0000-000000224516"))
                                          ]);
            // Second parent with the same two pairs as the call above. The Guid values are parsed
            // again here from the same literals, so they are equal to, but not shared with, the
            // earlier ones.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_226017",
                                          [
                                              ("UNREADABLE_224666",
                                               Guid.Parse("00000000-0000-0000-0000-000000224642")),
                                              ("UNREADABLE_224528",
                                               Guid.Parse("00000000-0000-0000-0000-000000224516"))
                                          ]);
            // Third and last parent with the same two pairs. This ends the generic additions;
            // nothing after it touches the document.
            StatesConfigurationNodesHelper.AddGenericStateEntities(document, "UNREADABLE_225931",
                                          [
                                              ("UNREADABLE_224666",
                                               Guid.Parse("00000000-0000-0000-0000-000000224642")),
                                              ("UNREADABLE_224528",
                                               Guid.Parse("00000000-0000-0000-0000-000000224516"))
                                          ]);

            // Returns the input reference rather than a new XDocument, so whatever calls DoUpdate
            // through the delegate gets back the same object it passed in.
            return document;
        }
    }
}
