/*
 * Builds, once and at type initialization, a fixed description of one system made of two buses: a
 * 64-line bus and a 16-line bus. Each line descriptor pairs a Guid, parsed from a string that
 * EmbeddedStrings returns for a numeric key, with the line's number on its bus. Each bus
 * descriptor gathers its line objects into a list, together with its own Guid, a name string, a
 * BusType and an int list. The system descriptor then gathers both buses. Static field
 * initializers run in the order they are written, so every object exists before the field that
 * refers to it is built, and callers only read the finished fields.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Bus;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

namespace ch.AlraBex.Lantaria.Vm600.Bus
{
    /// <summary>
    /// Being a static class, it has no instances, and all its state lives in the fields below. The
    /// first access to any field runs every initializer from top to bottom. If any Guid.Parse
    /// throws (a FormatException for a malformed string), the whole type fails to initialize. Every
    /// later access to any field, not only the bad one, then throws TypeInitializationException, so
    /// one wrong string key breaks the entire descriptor.
    /// </summary>
    public static class Vm6001USystemDescriptor
    {
        /// <summary>
        /// The second argument is the line's number on its bus. It matches the field name's suffix
        /// and the field's position in the RawBus list below, so RawBusLine05 carries 5 and is the
        /// sixth list entry. When adding, removing or reordering lines, keep the number, the name
        /// and the list position in step, because nothing in this class checks that they agree.
        /// </summary>
        public static SystemBusLineDescriptor RawBusLine00 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127623)), 0);
        public static SystemBusLineDescriptor RawBusLine01 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127571)), 1);
        public static SystemBusLineDescriptor RawBusLine02 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127528)), 2);
        public static SystemBusLineDescriptor RawBusLine03 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127952)), 3);
        public static SystemBusLineDescriptor RawBusLine04 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127917)), 4);
        public static SystemBusLineDescriptor RawBusLine05 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127882)), 5);
        public static SystemBusLineDescriptor RawBusLine06 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127847)), 6);
        public static SystemBusLineDescriptor RawBusLine07 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127804)), 7);
        public static SystemBusLineDescriptor RawBusLine08 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127769)), 8);
        public static SystemBusLineDescriptor RawBusLine09 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127222)), 9);
        public static SystemBusLineDescriptor RawBusLine10 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127187)), 10);
        public static SystemBusLineDescriptor RawBusLine11 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127144)), 11);
        public static SystemBusLineDescriptor RawBusLine12 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(127109)), 12);
        public static SystemBusLineDescriptor RawBusLine13 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(126999)), 13);
        public static SystemBusLineDescriptor RawBusLine14 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(112896)), 14);
        public static SystemBusLineDescriptor RawBusLine15 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114670)), 15);
        public static SystemBusLineDescriptor RawBusLine16 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114635)), 16);
        public static SystemBusLineDescriptor RawBusLine17 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114557)), 17);
        public static SystemBusLineDescriptor RawBusLine18 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114522)), 18);
        public static SystemBusLineDescriptor RawBusLine19 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114444)), 19);
        public static SystemBusLineDescriptor RawBusLine20 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(113843)), 20);
        public static SystemBusLineDescriptor RawBusLine21 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(113800)), 21);
        public static SystemBusLineDescriptor RawBusLine22 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(113730)), 22);
        public static SystemBusLineDescriptor RawBusLine23 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(113695)), 23);
        public static SystemBusLineDescriptor RawBusLine24 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114129)), 24);
        public static SystemBusLineDescriptor RawBusLine25 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114094)), 25);
        public static SystemBusLineDescriptor RawBusLine26 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(114016)), 26);
        public static SystemBusLineDescriptor RawBusLine27 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(113981)), 27);
        public static SystemBusLineDescriptor RawBusLine28 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148215)), 28);
        public static SystemBusLineDescriptor RawBusLine29 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148137)), 29);
        public static SystemBusLineDescriptor RawBusLine30 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148102)), 30);
        public static SystemBusLineDescriptor RawBusLine31 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148067)), 31);
        public static SystemBusLineDescriptor RawBusLine32 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148024)), 32);
        public static SystemBusLineDescriptor RawBusLine33 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147989)), 33);
        public static SystemBusLineDescriptor RawBusLine34 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148466)), 34);
        public static SystemBusLineDescriptor RawBusLine35 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148431)), 35);
        public static SystemBusLineDescriptor RawBusLine36 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148388)), 36);
        public static SystemBusLineDescriptor RawBusLine37 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148353)), 37);
        public static SystemBusLineDescriptor RawBusLine38 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148287)), 38);
        public static SystemBusLineDescriptor RawBusLine39 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(148244)), 39);
        public static SystemBusLineDescriptor RawBusLine40 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147697)), 40);
        public static SystemBusLineDescriptor RawBusLine41 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147662)), 41);
        public static SystemBusLineDescriptor RawBusLine42 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147627)), 42);
        public static SystemBusLineDescriptor RawBusLine43 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147584)), 43);
        public static SystemBusLineDescriptor RawBusLine44 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147549)), 44);
        public static SystemBusLineDescriptor RawBusLine45 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147489)), 45);
        public static SystemBusLineDescriptor RawBusLine46 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147966)), 46);
        public static SystemBusLineDescriptor RawBusLine47 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147931)), 47);
        public static SystemBusLineDescriptor RawBusLine48 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147888)), 48);
        public static SystemBusLineDescriptor RawBusLine49 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147853)), 49);
        public static SystemBusLineDescriptor RawBusLine50 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147783)), 50);
        public static SystemBusLineDescriptor RawBusLine51 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(147740)), 51);
        public static SystemBusLineDescriptor RawBusLine52 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(149206)), 52);
        public static SystemBusLineDescriptor RawBusLine53 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(149171)), 53);
        public static SystemBusLineDescriptor RawBusLine54 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(149491)), 54);
        public static SystemBusLineDescriptor RawBusLine55 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(150740)), 55);
        public static SystemBusLineDescriptor RawBusLine56 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(150856)), 56);
        public static SystemBusLineDescriptor RawBusLine57 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(150821)), 57);
        public static SystemBusLineDescriptor RawBusLine58 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(152273)), 58);
        public static SystemBusLineDescriptor RawBusLine59 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(152238)), 59);
        public static SystemBusLineDescriptor RawBusLine60 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(151946)), 60);
        public static SystemBusLineDescriptor RawBusLine61 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(151911)), 61);
        public static SystemBusLineDescriptor RawBusLine62 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(151828)), 62);
        /// <summary>
        /// This is the last line of the first bus. Numbers run from 0 to 63, which gives 64 line
        /// fields, and all 64 appear in the RawBus list in the same order.
        /// </summary>
        public static SystemBusLineDescriptor RawBusLine63 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(153282)), 63);

        /// <summary>
        /// This declaration must stay below all 64 line fields. C# runs static initializers in
        /// textual order, so if it were moved above them, the list would be filled with null
        /// references and no compile error would appear. The list stores the references the fields
        /// hold at this moment. Because the fields are not readonly, later assigning a new object
        /// to a RawBusLine field changes the field but not the list. Besides the lines, the
        /// constructor receives a Guid and a name string, both read from EmbeddedStrings, then
        /// BusType.RawBus and the int list { 0, 1 }. OcBus receives the same int list.
        /// </summary>
        public static SystemBusDescriptor RawBus = new SystemBusDescriptor(Guid.Parse(EmbeddedStrings.GetString(153233)), EmbeddedStrings.GetString(153417), BusType.RawBus, new List<int>() { 0, 1 }, new List<SystemBusLineDescriptor>() {
            RawBusLine00,
            RawBusLine01,
            RawBusLine02,
            RawBusLine03,
            RawBusLine04,
            RawBusLine05,
            RawBusLine06,
            RawBusLine07,
            RawBusLine08,
            RawBusLine09,
            RawBusLine10,
            RawBusLine11,
            RawBusLine12,
            RawBusLine13,
            RawBusLine14,
            RawBusLine15,
            RawBusLine16,
            RawBusLine17,
            RawBusLine18,
            RawBusLine19,
            RawBusLine20,
            RawBusLine21,
            RawBusLine22,
            RawBusLine23,
            RawBusLine24,
            RawBusLine25,
            RawBusLine26,
            RawBusLine27,
            RawBusLine28,
            RawBusLine29,
            RawBusLine30,
            RawBusLine31,
            RawBusLine32,
            RawBusLine33,
            RawBusLine34,
            RawBusLine35,
            RawBusLine36,
            RawBusLine37,
            RawBusLine38,
            RawBusLine39,
            RawBusLine40,
            RawBusLine41,
            RawBusLine42,
            RawBusLine43,
            RawBusLine44,
            RawBusLine45,
            RawBusLine46,
            RawBusLine47,
            RawBusLine48,
            RawBusLine49,
            RawBusLine50,
            RawBusLine51,
            RawBusLine52,
            RawBusLine53,
            RawBusLine54,
            RawBusLine55,
            RawBusLine56,
            RawBusLine57,
            RawBusLine58,
            RawBusLine59,
            RawBusLine60,
            RawBusLine61,
            RawBusLine62,
            RawBusLine63
        });

        /// <summary>
        /// The second bus follows the same pattern, and its line numbers start again at 0. A line
        /// number alone therefore does not pick out one line in the system. OcBusBusLine00 and
        /// RawBusLine00 both carry 0 and differ only in the bus that holds them and the key their
        /// Guid is read from.
        /// </summary>
        public static SystemBusLineDescriptor OcBusBusLine00 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(152811)), 0);
        public static SystemBusLineDescriptor OcBusBusLine01 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(152768)), 1);
        public static SystemBusLineDescriptor OcBusBusLine02 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154528)), 2);
        public static SystemBusLineDescriptor OcBusBusLine03 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154490)), 3);
        public static SystemBusLineDescriptor OcBusBusLine04 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154375)), 4);
        public static SystemBusLineDescriptor OcBusBusLine05 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(153805)), 5);
        public static SystemBusLineDescriptor OcBusBusLine06 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(155474)), 6);
        public static SystemBusLineDescriptor OcBusBusLine07 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(155439)), 7);
        public static SystemBusLineDescriptor OcBusBusLine08 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(155396)), 8);
        public static SystemBusLineDescriptor OcBusBusLine09 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154748)), 9);
        public static SystemBusLineDescriptor OcBusBusLine10 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154715)), 10);
        public static SystemBusLineDescriptor OcBusBusLine11 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154674)), 11);
        public static SystemBusLineDescriptor OcBusBusLine12 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(155085)), 12);
        public static SystemBusLineDescriptor OcBusBusLine13 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(154974)), 13);
        public static SystemBusLineDescriptor OcBusBusLine14 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(157290)), 14);
        /// <summary>
        /// This is the last line of the second bus. Numbers run from 0 to 15, which gives 16 line
        /// fields, each listed in OcBus in index order.
        /// </summary>
        public static SystemBusLineDescriptor OcBusBusLine15 = new SystemBusLineDescriptor(Guid.Parse(EmbeddedStrings.GetString(157212)), 15);

        /// <summary>
        /// The same ordering rule applies here: this field must follow OcBusBusLine00 to
        /// OcBusBusLine15, or its list would hold nulls. It is built like RawBus, except for its
        /// own Guid and name keys, BusType.OcBus and a 16-entry line list.
        /// </summary>
        public static SystemBusDescriptor OcBus = new SystemBusDescriptor(Guid.Parse(EmbeddedStrings.GetString(158459)), EmbeddedStrings.GetString(158330), BusType.OcBus, new List<int>() { 0, 1 }, new List<SystemBusLineDescriptor>() {
            OcBusBusLine00,
            OcBusBusLine01,
            OcBusBusLine02,
            OcBusBusLine03,
            OcBusBusLine04,
            OcBusBusLine05,
            OcBusBusLine06,
            OcBusBusLine07,
            OcBusBusLine08,
            OcBusBusLine09,
            OcBusBusLine10,
            OcBusBusLine11,
            OcBusBusLine12,
            OcBusBusLine13,
            OcBusBusLine14,
            OcBusBusLine15
        });

        /// <summary>
        /// This field has to come last because it refers to RawBus and OcBus, which must already be
        /// built; placed earlier, it would receive null entries just as the bus lists would. The
        /// list order, RawBus first and OcBus second, decides each bus's position in the system's
        /// list. The integer 2 is a literal passed as given, so it is not derived from the list.
        /// The Guid is read from its own EmbeddedStrings key, like every other Guid here, so a bad
        /// string at this key also stops the whole type from initializing.
        /// </summary>
        public static SystemDescriptor Vm6001USystem = new SystemDescriptor(Guid.Parse(EmbeddedStrings.GetString(158252)), 2, new List<SystemBusDescriptor>()
        {
            RawBus,OcBus
        });
    }
}
