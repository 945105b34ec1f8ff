/*
 * Builds a fixed bus description from static getters: numbered physical jumpers, named virtual
 * jumpers, numbered input/output identifiers, and five jumper matrices that tie identifiers and
 * jumper names together. Nothing is cached, so every getter constructs new objects on each read
 * and callers never share state through this class. The matrices reuse the identifier getters, and
 * some identifiers are outputs of one matrix and inputs of another. The data matrix outputs the
 * sixteen control signals that feed the relay matrix, and the tacho matrix outputs the five status
 * channels that feed the status matrix. Inside the matrices, jumpers are named only by strings
 * that match the text passed to the PhysicalJumper constructors.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

namespace ch.AlraBex.Lantaria.Mpc4g2.Bus
{
    /// <summary>
    /// Holds no fields, so the class keeps no state between calls. Every member is a read-only
    /// property whose getter calls a constructor or builds a matrix. Two reads of the same property
    /// give two distinct objects, so reference comparison between them fails, and changing one
    /// returned object leaves later reads unchanged.
    /// </summary>
    public static class Mpc4g2BusDefinition
    {
        /// <summary>
        /// Physical jumpers follow one rule: the name string is "Jumper" plus a three-digit number,
        /// and that same number is the second constructor argument. Jumper000 gets name "Jumper000"
        /// and number 0, and Jumper415 gets "Jumper415" and 415. Keep the two in step, because the
        /// matrices below look jumpers up by the name text alone.
        /// </summary>
        public static PhysicalJumper Jumper000
        {
            // A fresh PhysicalJumper is built on every read, so repeated reads in a loop allocate
            // each time.
            get { return new PhysicalJumper("Jumper000", 0); }
        }

        public static PhysicalJumper Jumper001
        {
            get { return new PhysicalJumper("Jumper001", 1); }
        }

        public static PhysicalJumper Jumper002
        {
            get { return new PhysicalJumper("Jumper002", 2); }
        }

        public static PhysicalJumper Jumper003
        {
            get { return new PhysicalJumper("Jumper003", 3); }
        }

        public static PhysicalJumper Jumper004
        {
            get { return new PhysicalJumper("Jumper004", 4); }
        }

        /// <summary>
        /// Numbering jumps from 4 to 100. The 100 series then runs through 115, sixteen jumpers,
        /// the same count as each of the 200, 300 and 400 series.
        /// </summary>
        public static PhysicalJumper Jumper100
        {
            get { return new PhysicalJumper("Jumper100", 100); }
        }

        public static PhysicalJumper Jumper101
        {
            get { return new PhysicalJumper("Jumper101", 101); }
        }

        public static PhysicalJumper Jumper102
        {
            get { return new PhysicalJumper("Jumper102", 102); }
        }

        public static PhysicalJumper Jumper103
        {
            get { return new PhysicalJumper("Jumper103", 103); }
        }

        public static PhysicalJumper Jumper104
        {
            get { return new PhysicalJumper("Jumper104", 104); }
        }

        public static PhysicalJumper Jumper105
        {
            get { return new PhysicalJumper("Jumper105", 105); }
        }

        public static PhysicalJumper Jumper106
        {
            get { return new PhysicalJumper("Jumper106", 106); }
        }

        public static PhysicalJumper Jumper107
        {
            get { return new PhysicalJumper("Jumper107", 107); }
        }

        public static PhysicalJumper Jumper108
        {
            get { return new PhysicalJumper("Jumper108", 108); }
        }

        public static PhysicalJumper Jumper109
        {
            get { return new PhysicalJumper("Jumper109", 109); }
        }

        public static PhysicalJumper Jumper110
        {
            get { return new PhysicalJumper("Jumper110", 110); }
        }

        public static PhysicalJumper Jumper111
        {
            get { return new PhysicalJumper("Jumper111", 111); }
        }

        public static PhysicalJumper Jumper112
        {
            get { return new PhysicalJumper("Jumper112", 112); }
        }

        public static PhysicalJumper Jumper113
        {
            get { return new PhysicalJumper("Jumper113", 113); }
        }

        public static PhysicalJumper Jumper114
        {
            get { return new PhysicalJumper("Jumper114", 114); }
        }

        public static PhysicalJumper Jumper115
        {
            get { return new PhysicalJumper("Jumper115", 115); }
        }

        /// <summary>
        /// The 200 series covers 200 to 215. DataJumperMatrix pairs it one-to-one with the 100
        /// series, and RelayJumperMatrix groups it in fours.
        /// </summary>
        public static PhysicalJumper Jumper200
        {
            get { return new PhysicalJumper("Jumper200", 200); }
        }

        public static PhysicalJumper Jumper201
        {
            get { return new PhysicalJumper("Jumper201", 201); }
        }

        public static PhysicalJumper Jumper202
        {
            get { return new PhysicalJumper("Jumper202", 202); }
        }

        public static PhysicalJumper Jumper203
        {
            get { return new PhysicalJumper("Jumper203", 203); }
        }

        public static PhysicalJumper Jumper204
        {
            get { return new PhysicalJumper("Jumper204", 204); }
        }

        public static PhysicalJumper Jumper205
        {
            get { return new PhysicalJumper("Jumper205", 205); }
        }

        public static PhysicalJumper Jumper206
        {
            get { return new PhysicalJumper("Jumper206", 206); }
        }

        public static PhysicalJumper Jumper207
        {
            get { return new PhysicalJumper("Jumper207", 207); }
        }

        public static PhysicalJumper Jumper208
        {
            get { return new PhysicalJumper("Jumper208", 208); }
        }

        public static PhysicalJumper Jumper209
        {
            get { return new PhysicalJumper("Jumper209", 209); }
        }

        public static PhysicalJumper Jumper210
        {
            get { return new PhysicalJumper("Jumper210", 210); }
        }

        public static PhysicalJumper Jumper211
        {
            get { return new PhysicalJumper("Jumper211", 211); }
        }

        public static PhysicalJumper Jumper212
        {
            get { return new PhysicalJumper("Jumper212", 212); }
        }

        public static PhysicalJumper Jumper213
        {
            get { return new PhysicalJumper("Jumper213", 213); }
        }

        public static PhysicalJumper Jumper214
        {
            get { return new PhysicalJumper("Jumper214", 214); }
        }

        public static PhysicalJumper Jumper215
        {
            get { return new PhysicalJumper("Jumper215", 215); }
        }

        /// <summary>
        /// The 300 series covers 300 to 315. DataJumperMatrix pairs 300 to 304 with 000 to 004, and
        /// the tacho and redline matrices also refer to it.
        /// </summary>
        public static PhysicalJumper Jumper300
        {
            get { return new PhysicalJumper("Jumper300", 300); }
        }

        public static PhysicalJumper Jumper301
        {
            get { return new PhysicalJumper("Jumper301", 301); }
        }

        public static PhysicalJumper Jumper302
        {
            get { return new PhysicalJumper("Jumper302", 302); }
        }

        public static PhysicalJumper Jumper303
        {
            get { return new PhysicalJumper("Jumper303", 303); }
        }

        public static PhysicalJumper Jumper304
        {
            get { return new PhysicalJumper("Jumper304", 304); }
        }

        public static PhysicalJumper Jumper305
        {
            get { return new PhysicalJumper("Jumper305", 305); }
        }

        public static PhysicalJumper Jumper306
        {
            get { return new PhysicalJumper("Jumper306", 306); }
        }

        public static PhysicalJumper Jumper307
        {
            get { return new PhysicalJumper("Jumper307", 307); }
        }

        public static PhysicalJumper Jumper308
        {
            get { return new PhysicalJumper("Jumper308", 308); }
        }

        public static PhysicalJumper Jumper309
        {
            get { return new PhysicalJumper("Jumper309", 309); }
        }

        public static PhysicalJumper Jumper310
        {
            get { return new PhysicalJumper("Jumper310", 310); }
        }

        public static PhysicalJumper Jumper311
        {
            get { return new PhysicalJumper("Jumper311", 311); }
        }

        public static PhysicalJumper Jumper312
        {
            get { return new PhysicalJumper("Jumper312", 312); }
        }

        public static PhysicalJumper Jumper313
        {
            get { return new PhysicalJumper("Jumper313", 313); }
        }

        public static PhysicalJumper Jumper314
        {
            get { return new PhysicalJumper("Jumper314", 314); }
        }

        public static PhysicalJumper Jumper315
        {
            get { return new PhysicalJumper("Jumper315", 315); }
        }

        /// <summary>
        /// The 400 series covers 400 to 415. It appears only in RedlineJumperMatrix and
        /// StatusJumperMatrix.
        /// </summary>
        public static PhysicalJumper Jumper400
        {
            get { return new PhysicalJumper("Jumper400", 400); }
        }

        public static PhysicalJumper Jumper401
        {
            get { return new PhysicalJumper("Jumper401", 401); }
        }

        public static PhysicalJumper Jumper402
        {
            get { return new PhysicalJumper("Jumper402", 402); }
        }

        public static PhysicalJumper Jumper403
        {
            get { return new PhysicalJumper("Jumper403", 403); }
        }

        public static PhysicalJumper Jumper404
        {
            get { return new PhysicalJumper("Jumper404", 404); }
        }

        public static PhysicalJumper Jumper405
        {
            get { return new PhysicalJumper("Jumper405", 405); }
        }

        public static PhysicalJumper Jumper406
        {
            get { return new PhysicalJumper("Jumper406", 406); }
        }

        public static PhysicalJumper Jumper407
        {
            get { return new PhysicalJumper("Jumper407", 407); }
        }

        public static PhysicalJumper Jumper408
        {
            get { return new PhysicalJumper("Jumper408", 408); }
        }

        public static PhysicalJumper Jumper409
        {
            get { return new PhysicalJumper("Jumper409", 409); }
        }

        public static PhysicalJumper Jumper410
        {
            get { return new PhysicalJumper("Jumper410", 410); }
        }

        public static PhysicalJumper Jumper411
        {
            get { return new PhysicalJumper("Jumper411", 411); }
        }

        public static PhysicalJumper Jumper412
        {
            get { return new PhysicalJumper("Jumper412", 412); }
        }

        public static PhysicalJumper Jumper413
        {
            get { return new PhysicalJumper("Jumper413", 413); }
        }

        public static PhysicalJumper Jumper414
        {
            get { return new PhysicalJumper("Jumper414", 414); }
        }

        public static PhysicalJumper Jumper415
        {
            get { return new PhysicalJumper("Jumper415", 415); }
        }

        /// <summary>
        /// Twenty-eight virtual jumpers, 00 to 27, are built from a name alone. Their name text has
        /// a space, "Virtual Jumper00", unlike the property name. They are not yielded by Jumpers,
        /// and none of their names appears in the matrix definitions below.
        /// </summary>
        public static VirtualJumper VirtualJumper00
        {
            get { return new VirtualJumper("Virtual Jumper00"); }
        }

        public static VirtualJumper VirtualJumper01
        {
            get { return new VirtualJumper("Virtual Jumper01"); }
        }

        public static VirtualJumper VirtualJumper02
        {
            get { return new VirtualJumper("Virtual Jumper02"); }
        }

        public static VirtualJumper VirtualJumper03
        {
            get { return new VirtualJumper("Virtual Jumper03"); }
        }

        public static VirtualJumper VirtualJumper04
        {
            get { return new VirtualJumper("Virtual Jumper04"); }
        }

        public static VirtualJumper VirtualJumper05
        {
            get { return new VirtualJumper("Virtual Jumper05"); }
        }

        public static VirtualJumper VirtualJumper06
        {
            get { return new VirtualJumper("Virtual Jumper06"); }
        }

        public static VirtualJumper VirtualJumper07
        {
            get { return new VirtualJumper("Virtual Jumper07"); }
        }

        public static VirtualJumper VirtualJumper08
        {
            get { return new VirtualJumper("Virtual Jumper08"); }
        }

        public static VirtualJumper VirtualJumper09
        {
            get { return new VirtualJumper("Virtual Jumper09"); }
        }

        public static VirtualJumper VirtualJumper10
        {
            get { return new VirtualJumper("Virtual Jumper10"); }
        }

        public static VirtualJumper VirtualJumper11
        {
            get { return new VirtualJumper("Virtual Jumper11"); }
        }

        public static VirtualJumper VirtualJumper12
        {
            get { return new VirtualJumper("Virtual Jumper12"); }
        }

        public static VirtualJumper VirtualJumper13
        {
            get { return new VirtualJumper("Virtual Jumper13"); }
        }

        public static VirtualJumper VirtualJumper14
        {
            get { return new VirtualJumper("Virtual Jumper14"); }
        }

        public static VirtualJumper VirtualJumper15
        {
            get { return new VirtualJumper("Virtual Jumper15"); }
        }

        public static VirtualJumper VirtualJumper16
        {
            get { return new VirtualJumper("Virtual Jumper16"); }
        }

        public static VirtualJumper VirtualJumper17
        {
            get { return new VirtualJumper("Virtual Jumper17"); }
        }

        public static VirtualJumper VirtualJumper18
        {
            get { return new VirtualJumper("Virtual Jumper18"); }
        }

        public static VirtualJumper VirtualJumper19
        {
            get { return new VirtualJumper("Virtual Jumper19"); }
        }

        public static VirtualJumper VirtualJumper20
        {
            get { return new VirtualJumper("Virtual Jumper20"); }
        }

        public static VirtualJumper VirtualJumper21
        {
            get { return new VirtualJumper("Virtual Jumper21"); }
        }

        public static VirtualJumper VirtualJumper22
        {
            get { return new VirtualJumper("Virtual Jumper22"); }
        }

        public static VirtualJumper VirtualJumper23
        {
            get { return new VirtualJumper("Virtual Jumper23"); }
        }

        public static VirtualJumper VirtualJumper24
        {
            get { return new VirtualJumper("Virtual Jumper24"); }
        }

        public static VirtualJumper VirtualJumper25
        {
            get { return new VirtualJumper("Virtual Jumper25"); }
        }

        public static VirtualJumper VirtualJumper26
        {
            get { return new VirtualJumper("Virtual Jumper26"); }
        }

        public static VirtualJumper VirtualJumper27
        {
            get { return new VirtualJumper("Virtual Jumper27"); }
        }

        /// <summary>
        /// Lazy iterator. Nothing is built until it is enumerated, and each enumeration calls every
        /// getter again, so each pass yields new objects. It yields 69 physical jumpers: 5 from the
        /// 000 series and 16 from each of the 100, 200, 300 and 400 series. A new physical jumper
        /// property is not listed here unless a yield line is added for it.
        /// </summary>
        public static IEnumerable<Jumper> Jumpers
        {
            get
            {
                // Jumpers come out in ascending numeric order, series by series. Code that depends
                // on position in this sequence depends on this order.
                yield return Jumper000;
                yield return Jumper001;
                yield return Jumper002;
                yield return Jumper003;
                yield return Jumper004;
                yield return Jumper100;
                yield return Jumper101;
                yield return Jumper102;
                yield return Jumper103;
                yield return Jumper104;
                yield return Jumper105;
                yield return Jumper106;
                yield return Jumper107;
                yield return Jumper108;
                yield return Jumper109;
                yield return Jumper110;
                yield return Jumper111;
                yield return Jumper112;
                yield return Jumper113;
                yield return Jumper114;
                yield return Jumper115;
                yield return Jumper200;
                yield return Jumper201;
                yield return Jumper202;
                yield return Jumper203;
                yield return Jumper204;
                yield return Jumper205;
                yield return Jumper206;
                yield return Jumper207;
                yield return Jumper208;
                yield return Jumper209;
                yield return Jumper210;
                yield return Jumper211;
                yield return Jumper212;
                yield return Jumper213;
                yield return Jumper214;
                yield return Jumper215;
                yield return Jumper300;
                yield return Jumper301;
                yield return Jumper302;
                yield return Jumper303;
                yield return Jumper304;
                yield return Jumper305;
                yield return Jumper306;
                yield return Jumper307;
                yield return Jumper308;
                yield return Jumper309;
                yield return Jumper310;
                yield return Jumper311;
                yield return Jumper312;
                yield return Jumper313;
                yield return Jumper314;
                yield return Jumper315;
                yield return Jumper400;
                yield return Jumper401;
                yield return Jumper402;
                yield return Jumper403;
                yield return Jumper404;
                yield return Jumper405;
                yield return Jumper406;
                yield return Jumper407;
                yield return Jumper408;
                yield return Jumper409;
                yield return Jumper410;
                yield return Jumper411;
                yield return Jumper412;
                yield return Jumper413;
                yield return Jumper414;
                yield return Jumper415;
            }
        }

        /// <summary>
        /// The first constructor argument counts from 0 to 43 in declaration order across all
        /// identifiers in this class. ControlSignal48 to 63 take 0 to 15, InputChannel1 to 4 take
        /// 16 to 19, the tacho channels 20 and 21, the status channels 22 to 26, RelayCmd1 to 16
        /// take 27 to 42, and RedLine 43. Among the identifiers declared here, only this argument
        /// differs for every one.
        /// </summary>
        public static InputOutputIdentifier ControlSignal48
        {
            // The control signals use the two-argument constructor. All other identifiers here
            // also pass HardwareChannel.InputChannel.
            get { return new InputOutputIdentifier(0, 48); }
        }

        public static InputOutputIdentifier ControlSignal49
        {
            get { return new InputOutputIdentifier(1, 49); }
        }

        public static InputOutputIdentifier ControlSignal50
        {
            get { return new InputOutputIdentifier(2, 50); }
        }

        public static InputOutputIdentifier ControlSignal51
        {
            get { return new InputOutputIdentifier(3, 51); }
        }

        public static InputOutputIdentifier ControlSignal52
        {
            get { return new InputOutputIdentifier(4, 52); }
        }

        public static InputOutputIdentifier ControlSignal53
        {
            get { return new InputOutputIdentifier(5, 53); }
        }

        public static InputOutputIdentifier ControlSignal54
        {
            get { return new InputOutputIdentifier(6, 54); }
        }

        public static InputOutputIdentifier ControlSignal55
        {
            get { return new InputOutputIdentifier(7, 55); }
        }

        public static InputOutputIdentifier ControlSignal56
        {
            get { return new InputOutputIdentifier(8, 56); }
        }

        public static InputOutputIdentifier ControlSignal57
        {
            get { return new InputOutputIdentifier(9, 57); }
        }

        public static InputOutputIdentifier ControlSignal58
        {
            get { return new InputOutputIdentifier(10, 58); }
        }

        public static InputOutputIdentifier ControlSignal59
        {
            get { return new InputOutputIdentifier(11, 59); }
        }

        public static InputOutputIdentifier ControlSignal60
        {
            get { return new InputOutputIdentifier(12, 60); }
        }

        public static InputOutputIdentifier ControlSignal61
        {
            get { return new InputOutputIdentifier(13, 61); }
        }

        public static InputOutputIdentifier ControlSignal62
        {
            get { return new InputOutputIdentifier(14, 62); }
        }

        public static InputOutputIdentifier ControlSignal63
        {
            get { return new InputOutputIdentifier(15, 63); }
        }

        /// <summary>
        /// The second argument starts again at 48 here. So 48 is shared by ControlSignal48,
        /// InputChannel1, StatusChannel0 and RelayCmd5, and that value alone does not pick out one
        /// identifier.
        /// </summary>
        public static InputOutputIdentifier InputChannel1
        {
            get { return new InputOutputIdentifier(16, 48, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier InputChannel2
        {
            get { return new InputOutputIdentifier(17, 49, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier InputChannel3
        {
            get { return new InputOutputIdentifier(18, 50, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier InputChannel4
        {
            get { return new InputOutputIdentifier(19, 51, HardwareChannel.InputChannel); }
        }

        /// <summary>
        /// The two tacho channels continue the second-argument run of the input channels, taking 52
        /// and 53 after 48 to 51. They are the only identifiers in the tacho matrix that no other
        /// matrix uses.
        /// </summary>
        public static InputOutputIdentifier TachoInputChannel1
        {
            get { return new InputOutputIdentifier(20, 52, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier TachoInputChannel2
        {
            get { return new InputOutputIdentifier(21, 53, HardwareChannel.InputChannel); }
        }

        /// <summary>
        /// Status channel names run 0, 10, 20, 30, 31, while their arguments are consecutive: first
        /// 22 to 26, second 48 to 52. These five are the outputs of TachoJumperMatrix and the
        /// inputs of StatusJumperMatrix, in the same order.
        /// </summary>
        public static InputOutputIdentifier StatusChannel0
        {
            get { return new InputOutputIdentifier(22, 48, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier StatusChannel10
        {
            get { return new InputOutputIdentifier(23, 49, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier StatusChannel20
        {
            get { return new InputOutputIdentifier(24, 50, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier StatusChannel30
        {
            get { return new InputOutputIdentifier(25, 51, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier StatusChannel31
        {
            get { return new InputOutputIdentifier(26, 52, HardwareChannel.InputChannel); }
        }

        /// <summary>
        /// RelayCmd1 to 16 take first arguments 27 to 42 and second arguments 44 to 59. For
        /// RelayCmdN, the first is N + 26 and the second is N + 43. For example, RelayCmd5 gives 31
        /// and 48.
        /// </summary>
        public static InputOutputIdentifier RelayCmd1
        {
            get { return new InputOutputIdentifier(27, 44, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd2
        {
            get { return new InputOutputIdentifier(28, 45, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd3
        {
            get { return new InputOutputIdentifier(29, 46, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd4
        {
            get { return new InputOutputIdentifier(30, 47, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd5
        {
            get { return new InputOutputIdentifier(31, 48, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd6
        {
            get { return new InputOutputIdentifier(32, 49, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd7
        {
            get { return new InputOutputIdentifier(33, 50, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd8
        {
            get { return new InputOutputIdentifier(34, 51, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd9
        {
            get { return new InputOutputIdentifier(35, 52, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd10
        {
            get { return new InputOutputIdentifier(36, 53, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd11
        {
            get { return new InputOutputIdentifier(37, 54, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd12
        {
            get { return new InputOutputIdentifier(38, 55, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd13
        {
            get { return new InputOutputIdentifier(39, 56, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd14
        {
            get { return new InputOutputIdentifier(40, 57, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd15
        {
            get { return new InputOutputIdentifier(41, 58, HardwareChannel.InputChannel); }
        }

        public static InputOutputIdentifier RelayCmd16
        {
            get { return new InputOutputIdentifier(42, 59, HardwareChannel.InputChannel); }
        }

        /// <summary>
        /// RedLine ends the first-argument sequence at 43. Its second argument, 46, is the same as
        /// RelayCmd3's. It is the only input of RedlineJumperMatrix.
        /// </summary>
        public static InputOutputIdentifier RedLine
        {
            get { return new InputOutputIdentifier(43, 46, HardwareChannel.InputChannel); }
        }

        /// <summary>
        /// Connects the sixteen control signals, as inputs, to the sixteen relay commands, as
        /// outputs, through eight groups of four physical jumper names. The whole matrix is rebuilt
        /// on every read.
        /// </summary>
        public static JumperMatrix RelayJumperMatrix
        {
            get
            {
                // The two numbers and the label are passed straight to the constructor.
                // TachoJumperMatrix and RedlineJumperMatrix pass the same pair, 26 and 27.
                var ret = new JumperMatrix(44, 47, "RelayJumperMatrix");

                // The inputs are added in ascending order, ControlSignal48 to 63. These are the
                // identifiers DataJumperMatrix lists as its outputs.
                ret.InputIoIdentifiers.AddRange(new[] {
                    ControlSignal48, ControlSignal49, ControlSignal50, ControlSignal51,
                    ControlSignal52, ControlSignal53, ControlSignal54, ControlSignal55,
                    ControlSignal56, ControlSignal57, ControlSignal58, ControlSignal59,
                    ControlSignal60, ControlSignal61, ControlSignal62, ControlSignal63
                });

                // The relay commands are added in order 1 to 16. Only 7, 8, 15 and 16 also feed
                // TachoJumperMatrix, and StatusJumperMatrix outputs the remaining twelve.
                ret.OutputIoIdentifiers.AddRange(new[] {
                    RelayCmd1, RelayCmd2, RelayCmd3, RelayCmd4, RelayCmd5, RelayCmd6, RelayCmd7, RelayCmd8,
                    RelayCmd9, RelayCmd10, RelayCmd11, RelayCmd12, RelayCmd13, RelayCmd14, RelayCmd15, RelayCmd16
                });

                // Each call takes four consecutive names from one series, for example Jumper200 to
                // Jumper203. The four 200-series groups come before the four 100-series groups,
                // the reverse of the order used by Jumpers.
                ret.AddVirtualJumper("Jumper200", "Jumper201", "Jumper202", "Jumper203");
                ret.AddVirtualJumper("Jumper204", "Jumper205", "Jumper206", "Jumper207");
                ret.AddVirtualJumper("Jumper208", "Jumper209", "Jumper210", "Jumper211");
                ret.AddVirtualJumper("Jumper212", "Jumper213", "Jumper214", "Jumper215");
                ret.AddVirtualJumper("Jumper100", "Jumper101", "Jumper102", "Jumper103");
                ret.AddVirtualJumper("Jumper104", "Jumper105", "Jumper106", "Jumper107");
                ret.AddVirtualJumper("Jumper108", "Jumper109", "Jumper110", "Jumper111");
                ret.AddVirtualJumper("Jumper112", "Jumper113", "Jumper114", "Jumper115");

                return ret;
            }
        }

        /// <summary>
        /// Takes the two tacho channels plus four relay commands as inputs and gives the five
        /// status channels as outputs. The jumper names are grouped into calls of five, four, four,
        /// five and one names.
        /// </summary>
        public static JumperMatrix TachoJumperMatrix
        {
            get
            {
                // A new matrix is built on every read. Changes made to one instance do not show up
                // in the next read.
                var ret = new JumperMatrix(26, 27, "TachoJumperMatrix");

                ret.InputIoIdentifiers.Add(TachoInputChannel1);
                ret.InputIoIdentifiers.Add(TachoInputChannel2);

                // RelayCmd7, 8, 15 and 16 are outputs of RelayJumperMatrix and inputs here, so
                // they link the two matrices. They are exactly the four relay commands left out of
                // StatusJumperMatrix's outputs.
                ret.InputIoIdentifiers.Add(RelayCmd7);
                ret.InputIoIdentifiers.Add(RelayCmd8);
                ret.InputIoIdentifiers.Add(RelayCmd15);
                ret.InputIoIdentifiers.Add(RelayCmd16);

                // The five status channels are added in declaration order, and StatusJumperMatrix
                // takes them as inputs in that same order.
                ret.OutputIoIdentifiers.Add(StatusChannel0);
                ret.OutputIoIdentifiers.Add(StatusChannel10);
                ret.OutputIoIdentifiers.Add(StatusChannel20);
                ret.OutputIoIdentifiers.Add(StatusChannel30);
                ret.OutputIoIdentifiers.Add(StatusChannel31);

                // The same name can appear in more than one call within a matrix. Here Jumper300,
                // Jumper302, Jumper304 and Jumper307 each appear in two of these calls.
                ret.AddVirtualJumper("Jumper302", "Jumper303", "Jumper304", "Jumper310", "Jumper311");

                ret.AddVirtualJumper("Jumper306", "Jumper307", "Jumper308", "Jumper308");
                ret.AddVirtualJumper("Jumper300", "Jumper301", "Jumper304", "Jumper305");

                ret.AddVirtualJumper("Jumper300", "Jumper302", "Jumper307", "Jumper309", "Jumper313");
                // This call passes a single name, so AddVirtualJumper is used with anywhere from
                // one to six names in this class.
                ret.AddVirtualJumper("Jumper312");

                return ret;
            }
        }

        /// <summary>
        /// Takes the four input channels as inputs and the sixteen control signals as outputs. It
        /// sorts its jumper names into four named groups made with AddGroup, instead of adding them
        /// directly to the matrix as the relay and tacho matrices do.
        /// </summary>
        public static JumperMatrix DataJumperMatrix
        {
            get
            {
                // The label text and the two numbers go to the constructor. A new instance is
                // built on every read.
                var ret = new JumperMatrix(16, 21, "DataJumperMatrix");

                // Only InputChannel1 to 4 are inputs. The tacho channels, whose first arguments 20
                // and 21 follow on from these, are wired into TachoJumperMatrix instead.
                ret.InputIoIdentifiers.AddRange(new[] {
                    InputChannel1, InputChannel2, InputChannel3, InputChannel4
                });

                // These are the same ControlSignal getters that the other matrices call without
                // the class-name prefix. The prefix does not change which properties are read.
                ret.OutputIoIdentifiers.AddRange(new[] {
                    Mpc4g2BusDefinition.ControlSignal48, Mpc4g2BusDefinition.ControlSignal49, Mpc4g2BusDefinition.ControlSignal50, Mpc4g2BusDefinition.ControlSignal51,
                    Mpc4g2BusDefinition.ControlSignal52, Mpc4g2BusDefinition.ControlSignal53, Mpc4g2BusDefinition.ControlSignal54, Mpc4g2BusDefinition.ControlSignal55,
                    Mpc4g2BusDefinition.ControlSignal56, Mpc4g2BusDefinition.ControlSignal57, Mpc4g2BusDefinition.ControlSignal58, Mpc4g2BusDefinition.ControlSignal59,
                    Mpc4g2BusDefinition.ControlSignal60, Mpc4g2BusDefinition.ControlSignal61, Mpc4g2BusDefinition.ControlSignal62, Mpc4g2BusDefinition.ControlSignal63
                });

                // AddGroup takes two labels and returns an object that collects the virtual jumper
                // definitions for that group. The two Bottom Slot groups share one shape: a single
                // pair, then a head name with three names, then a head name with eleven names.
                // This group uses the 300 series.
                var be = ret.AddGroup("Bottom Slot Input Matrix", "Bottom Slot Outputs");
                be.AddVirtualJumper("Jumper000", "Jumper003");
                // This is the head-plus-array form, with one name followed by a string array. The
                // group under it links Jumper300 with 301 to 303, and the next call links
                // Jumper304 with 305 to 315.
                be.AddVirtualJumper("Jumper300", new[]
                {
                    "Jumper301", "Jumper302", "Jumper303"
                });
                be.AddVirtualJumper("Jumper304", new[]
                {
                    "Jumper305", "Jumper306", "Jumper307", "Jumper308",
                    "Jumper309", "Jumper310", "Jumper311", "Jumper312",
                    "Jumper313", "Jumper314", "Jumper315"
                });

                // This group mirrors the Bottom Slot Input Matrix group but uses the 200 series.
                // Jumper200 heads 201 to 203, and Jumper204 heads 205 to 215.
                var bc = ret.AddGroup("Bottom Slot Configuration Matrix", "Bottom Slot Control Signals");
                bc.AddVirtualJumper("Jumper100", "Jumper003");
                bc.AddVirtualJumper("Jumper200", new[]
                {
                    "Jumper201", "Jumper202", "Jumper203"
                });
                bc.AddVirtualJumper("Jumper204", new[]
                {
                    "Jumper205", "Jumper206", "Jumper207", "Jumper208",
                    "Jumper209", "Jumper210", "Jumper211", "Jumper212",
                    "Jumper213", "Jumper214", "Jumper215"
                });

                // Both labels are the same text. Each call pairs Jumper00N with Jumper30N for N
                // from 0 to 4, which covers the whole 000 series.
                var ie = ret.AddGroup("Input Matrix I/O Lines", "Input Matrix I/O Lines");
                ie.AddVirtualJumper("Jumper000", "Jumper300");
                ie.AddVirtualJumper("Jumper001", "Jumper301");
                ie.AddVirtualJumper("Jumper002", "Jumper302");
                ie.AddVirtualJumper("Jumper003", "Jumper303");
                ie.AddVirtualJumper("Jumper004", "Jumper304");

                // Both labels are the same text. Each of the sixteen calls pairs Jumper1NN with
                // Jumper2NN. For example, Jumper107 is paired with Jumper207. Together the calls
                // cover the 100 and 200 series one-to-one.
                var ce = ret.AddGroup("Configuration Matrix I/O Lines", "Configuration Matrix I/O Lines");
                ce.AddVirtualJumper("Jumper100", "Jumper200");
                ce.AddVirtualJumper("Jumper101", "Jumper201");
                ce.AddVirtualJumper("Jumper102", "Jumper202");
                ce.AddVirtualJumper("Jumper103", "Jumper203");
                ce.AddVirtualJumper("Jumper104", "Jumper204");
                ce.AddVirtualJumper("Jumper105", "Jumper205");
                ce.AddVirtualJumper("Jumper106", "Jumper206");
                ce.AddVirtualJumper("Jumper107", "Jumper207");
                ce.AddVirtualJumper("Jumper108", "Jumper208");
                ce.AddVirtualJumper("Jumper109", "Jumper209");
                ce.AddVirtualJumper("Jumper110", "Jumper210");
                ce.AddVirtualJumper("Jumper111", "Jumper211");
                ce.AddVirtualJumper("Jumper112", "Jumper212");
                ce.AddVirtualJumper("Jumper113", "Jumper213");
                ce.AddVirtualJumper("Jumper114", "Jumper214");
                ce.AddVirtualJumper("Jumper115", "Jumper215");

                return ret;
            }
        }

        /// <summary>
        /// Has RedLine as its only input and defines two groups of name pairs. No outputs are
        /// added, so OutputIoIdentifiers keeps whatever the JumperMatrix constructor gives it.
        /// </summary>
        public static JumperMatrix RedlineJumperMatrix
        {
            get
            {
                var ret = new JumperMatrix(26, 27, "RedlineJumperMatrix");

                // This is the only place RedLine is used among the matrices defined here.
                ret.InputIoIdentifiers.Add(RedLine);

                // Six pairs, each linking a name to a 300-series jumper. The second name is
                // different in every pair.
                var jt = ret.AddGroup("Topmost Row Jumpers", "Input to All Bottom Jumpers");
                jt.AddVirtualJumper("Jumper012", "Jumper302");
                jt.AddVirtualJumper("Jumper013", "Jumper303");
                jt.AddVirtualJumper("Jumper014", "Jumper304");
                jt.AddVirtualJumper("Jumper015", "Jumper314");
                jt.AddVirtualJumper("Jumper115", "Jumper315");
                jt.AddVirtualJumper("Jumper016", "Jumper313");

                // Sixteen pairs, each ending in a 400-series jumper. Every name from Jumper400 to
                // Jumper415 appears exactly once as a second name, though not in numeric order.
                // For example, Jumper303 maps to 406 and Jumper310 maps to 401.
                var jb = ret.AddGroup("Bottom Row Jumpers", "All Bottom Lines to Midrange 1/2");
                jb.AddVirtualJumper("Jumper302", "Jumper400");
                jb.AddVirtualJumper("Jumper303", "Jumper406");
                jb.AddVirtualJumper("Jumper310", "Jumper401");
                jb.AddVirtualJumper("Jumper305", "Jumper402");
                jb.AddVirtualJumper("Jumper306", "Jumper403");
                jb.AddVirtualJumper("Jumper307", "Jumper404");
                jb.AddVirtualJumper("Jumper308", "Jumper405");
                jb.AddVirtualJumper("Jumper315", "Jumper407");
                jb.AddVirtualJumper("Jumper314", "Jumper408");
                jb.AddVirtualJumper("Jumper313", "Jumper409");
                jb.AddVirtualJumper("Jumper309", "Jumper410");
                jb.AddVirtualJumper("Jumper311", "Jumper411");
                jb.AddVirtualJumper("Jumper301", "Jumper412");
                jb.AddVirtualJumper("Jumper112", "Jumper413");
                jb.AddVirtualJumper("Jumper304", "Jumper414");
                jb.AddVirtualJumper("Jumper012", "Jumper415");

                return ret;
            }
        }

        /// <summary>
        /// Takes the five status channels as inputs and twelve relay commands as outputs. It
        /// defines two multi-name calls over the 400 series, then seven pairs that each end in a
        /// 400-series name.
        /// </summary>
        public static JumperMatrix StatusJumperMatrix
        {
            get
            {
                var ret = new JumperMatrix(28, 38, "StatusJumperMatrix");

                // Same five status channels, in the same order, as TachoJumperMatrix's outputs.
                ret.InputIoIdentifiers.AddRange(new[] {
                    StatusChannel0, StatusChannel10, StatusChannel20, StatusChannel30, StatusChannel31
                });

                // RelayCmd1 to 6 and 9 to 14. These twelve plus the four tacho inputs (7, 8, 15,
                // 16) make up all sixteen relay commands, with none repeated.
                ret.OutputIoIdentifiers.AddRange(new[] {
                    RelayCmd1, RelayCmd2, RelayCmd3, RelayCmd4, RelayCmd5, RelayCmd6, RelayCmd9, RelayCmd10,
                    RelayCmd11, RelayCmd12, RelayCmd13, RelayCmd14
                });
                
                // statics
                ret.AddVirtualJumper("Jumper400","Jumper401","Jumper402","Jumper407", "Jumper409", "Jumper412");
                // Together the two static calls name 15 distinct 400-series jumpers: six in the
                // first and nine in this one. Jumper415 is the only one in the series left out,
                // and it appears only in the first status assignment.
                ret.AddVirtualJumper("Jumper406", "Jumper403", "Jumper404", "Jumper405", "Jumper408",
                    "Jumper410","Jumper411","Jumper413","Jumper414");
                // status assignments
                ret.AddVirtualJumper("Jumper006", "Jumper415");
                // Each assignment's second name is in the 400 series. Apart from Jumper415, each
                // one (406, 400, 407, 408, 409, 410) is also named in one of the two static calls
                // above.
                ret.AddVirtualJumper("Jumper016", "Jumper406");
                ret.AddVirtualJumper("Jumper113", "Jumper400");
                ret.AddVirtualJumper("Jumper223", "Jumper407");
                ret.AddVirtualJumper("Jumper423", "Jumper408");
                ret.AddVirtualJumper("Jumper324", "Jumper409");
                ret.AddVirtualJumper("Jumper424", "Jumper410");

                // The matrix goes back to the caller fully populated. A later read of this
                // property builds and populates a new one.
                return ret;
            }
        }
    }
}
