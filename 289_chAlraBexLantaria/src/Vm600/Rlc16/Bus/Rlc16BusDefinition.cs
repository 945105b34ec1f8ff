/*
 * Declares, as fixed static data, the bus layout of one board: 86 physical jumpers, 18
 * input/output identifiers and three jumper matrices that tie identifiers to jumpers. Each object
 * is built once by a static property initializer. The Jumpers list and the matrices share those
 * same instances, so a matrix refers to the very jumpers the list exposes. Initializers run top to
 * bottom, so the jumpers come first, then the list, then the identifiers, then the matrices. The
 * helper CreateClosedGroup turns each relay and its five jumpers into one group of the Closed
 * matrix.
 */
namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Bus
{
    using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds no instance state; every member is a getter-only static property that returns the one
    /// object built by its initializer. The runtime runs all of these initializers before any
    /// member is first used. A failure in any of them, such as a GUID literal that Guid.Parse
    /// rejects, surfaces as a TypeInitializationException on whichever member was touched.
    /// </summary>
    public static class Rlc16BusDefinition
    {
        /// <summary>
        /// Each jumper is built from a hard-coded GUID, a position index and an array of
        /// configurations. The index runs from 0 to 85 in declaration order. The first
        /// configuration of every jumper carries only a GUID; the others add a number, a
        /// ConnectionType and a BusType. Here the Closed SubblockI entry holds 25, the highest
        /// value of the group Jumper000 to Jumper003, whose values step down by 8: 25, 17, 9, 1.
        /// </summary>
        public static PhysicalJumper Jumper000 { get; } = new(Guid.Parse("9593e6ea-a60b-4996-a1cd-0e75813dcf1b"), 0, new[] {
            new JumperConfiguration(Guid.Parse("d2e75a29-0a73-48e6-9cfc-69d8aac552bd")),
            new JumperConfiguration(Guid.Parse("d70b74ad-28ff-4dbb-9cf4-72a9846e4700"), 25, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// 17 is 25 minus 8. The four SubblockI jumpers of each relay group hold r+24, r+16, r+8
        /// and r. For this group, which feeds Relay04, r is 1.
        /// </summary>
        public static PhysicalJumper Jumper001 { get; } = new(Guid.Parse("619dd000-19f8-4ab7-b862-86ed30d99346"), 1, new[] {
            new JumperConfiguration(Guid.Parse("78d3a9db-59af-4465-98e3-2be6487f2362")),
            new JumperConfiguration(Guid.Parse("5ec7f568-77b4-4751-8095-aae9995cad0e"), 17, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// Third of the Relay04 group: 9 is the base 1 plus 8.
        /// </summary>
        public static PhysicalJumper Jumper002 { get; } = new(Guid.Parse("9f18ce28-5c9c-4733-8999-7b232bd16643"), 2, new[] {
            new JumperConfiguration(Guid.Parse("5b92f992-9ac2-4ff1-a4e9-5828b51bf67d")),
            new JumperConfiguration(Guid.Parse("a1520aae-b0fb-4dce-a3d8-668af942f7cf"), 9, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// Holds the base value r = 1 of the Relay04 group; Jumper000 to Jumper002 sit 24, 16 and 8
        /// above it.
        /// </summary>
        public static PhysicalJumper Jumper003 { get; } = new(Guid.Parse("1553c7ec-706b-4c5e-a9a5-8b7db578be62"), 3, new[] {
            new JumperConfiguration(Guid.Parse("3b2f76a3-d869-42f4-a601-691d7a42fbcc")),
            new JumperConfiguration(Guid.Parse("40abde66-83fa-46e7-8d1c-530af9bac053"), 1, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// The only SubblockII jumper of the Relay04 group. In every Closed group the SubblockII
        /// value is the relay's number minus one: Relay04 gets 3, Relay01 (Jumper019) gets 0 and
        /// Relay16 (Jumper304) gets 15. So the sixteen SubblockII values 0 to 15 each occur exactly
        /// once. This jumper is passed first to CreateClosedGroup, ahead of Jumper003 to Jumper000.
        /// </summary>
        public static PhysicalJumper Jumper004 { get; } = new(Guid.Parse("a0bad051-2cd1-410b-bf53-24891958fcf8"), 4, new[] {
            new JumperConfiguration(Guid.Parse("32f06bbb-a46d-4de3-8fad-b508c1c2eebf")),
            new JumperConfiguration(Guid.Parse("ec5f012b-accd-4699-a3bd-2110e89d5dc9"), 3, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Starts the Relay03 group. Its SubblockI values 57, 49, 41 and 33 repeat the Relay04
        /// pattern shifted by 32: same remainder 1 modulo 8, but in the 32 to 63 half. Groups pair
        /// up on a remainder this way, so the 64 Closed SubblockI values cover 0 to 63 with no
        /// value used twice.
        /// </summary>
        public static PhysicalJumper Jumper005 { get; } = new(Guid.Parse("3beedffc-1760-4372-b1d5-555b2a6eaee6"), 5, new[] {
            new JumperConfiguration(Guid.Parse("2551b056-6182-4c35-ba62-691308145e7a")),
            new JumperConfiguration(Guid.Parse("ed2e1b66-0064-4b15-bb77-ec16d4002b5c"), 57, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper006 { get; } = new(Guid.Parse("2a2aefd4-0902-47eb-bd6f-18fc6b464ffa"), 6, new[] {
            new JumperConfiguration(Guid.Parse("70e20260-b3c9-453d-be5c-a426727202dd")),
            new JumperConfiguration(Guid.Parse("d346d811-d27e-4212-8ec1-024addb06751"), 49, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper007 { get; } = new(Guid.Parse("7d505a41-bc10-4e4c-9bfd-7fb38d120b46"), 7, new[] {
            new JumperConfiguration(Guid.Parse("682f4128-7555-47ac-86c6-997bccd75878")),
            new JumperConfiguration(Guid.Parse("436c3c56-c2ab-4898-9dd3-ec29b1256ab5"), 41, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper008 { get; } = new(Guid.Parse("7ec17ceb-0927-42c7-8c52-c425e85459e5"), 8, new[] {
            new JumperConfiguration(Guid.Parse("f7117d0b-5ad1-4800-9fec-07a362f37f5d")),
            new JumperConfiguration(Guid.Parse("498f9ac7-cba7-4750-a9bf-d2c71306fc42"), 33, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// SubblockII value 2 for Relay03, following the relay-number-minus-one rule.
        /// </summary>
        public static PhysicalJumper Jumper009 { get; } = new(Guid.Parse("8fe9599e-66de-4181-aaa9-514dec2deff4"), 9, new[] {
            new JumperConfiguration(Guid.Parse("059f735a-3541-49e6-a9df-44eb02b5c8cc")),
            new JumperConfiguration(Guid.Parse("9b5dfa86-5fea-4c02-a9e1-bb2dc2c070e3"), 2, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Relay02 group with base r = 0. Jumper010 to Jumper013 hold 24, 16, 8 and 0.
        /// </summary>
        public static PhysicalJumper Jumper010 { get; } = new(Guid.Parse("db8f5c93-f51d-4fd2-b194-4eaaf62b4b3c"), 10, new[] {
            new JumperConfiguration(Guid.Parse("3fbd12e2-6fa0-42b0-bc72-71cd6b8f6def")),
            new JumperConfiguration(Guid.Parse("61225154-2827-41a3-9011-b060663c2c70"), 24, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper011 { get; } = new(Guid.Parse("d52aaab0-23be-49a3-8739-da6182e6b2eb"), 11, new[] {
            new JumperConfiguration(Guid.Parse("c32f1a60-6dd8-42e7-8b37-254336520e0b")),
            new JumperConfiguration(Guid.Parse("a7b3a85a-553c-4e9f-902d-6f7ab177908e"), 16, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper012 { get; } = new(Guid.Parse("95753e7b-9416-4cef-9b26-55846a0f442f"), 12, new[] {
            new JumperConfiguration(Guid.Parse("26d0c69e-3de3-4140-a0d0-132f0787e085")),
            new JumperConfiguration(Guid.Parse("bb189e2c-a98b-4d92-a369-2abd95286ab4"), 8, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// This 0 is a SubblockI value. The 0 on Jumper019 is a SubblockII value, so the same
        /// number appears once for each bus type.
        /// </summary>
        public static PhysicalJumper Jumper013 { get; } = new(Guid.Parse("4b5854fa-603b-497d-abf1-7c6da0571f0c"), 13, new[] {
            new JumperConfiguration(Guid.Parse("e9fcc4aa-f2e9-4dcb-9dc7-ec5b100f08f6")),
            new JumperConfiguration(Guid.Parse("5a516e94-a012-4ca7-b6a7-e85fc165463a"), 0, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper014 { get; } = new(Guid.Parse("3460c9f8-f4f7-472e-aeaf-6ff153b87b9c"), 14, new[] {
            new JumperConfiguration(Guid.Parse("30c6ba43-7a5f-400e-974b-ce62e176801e")),
            new JumperConfiguration(Guid.Parse("3534dba3-3cfe-48d8-bd94-c3e49bc9301a"), 1, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Relay01 group, the upper-half partner of the Relay02 group: remainder 0 again, values
        /// 56, 48, 40 and 32.
        /// </summary>
        public static PhysicalJumper Jumper015 { get; } = new(Guid.Parse("210c4227-a2ea-434e-8c25-60303259dac7"), 15, new[] {
            new JumperConfiguration(Guid.Parse("ea6c2afa-48ab-48c2-bea5-63cde26bea2d")),
            new JumperConfiguration(Guid.Parse("deaac8e2-26f2-42ed-9df2-c86042e14286"), 56, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper016 { get; } = new(Guid.Parse("6eaf5e51-afcb-41d6-8bfc-36311701bfaf"), 16, new[] {
            new JumperConfiguration(Guid.Parse("f2a47be1-5467-46ab-a293-5a1dbb388b24")),
            new JumperConfiguration(Guid.Parse("eb533d3a-0f7c-4b46-9f36-125bb1e12b5a"), 48, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper017 { get; } = new(Guid.Parse("ed960b13-8a28-4c89-acee-483e66e33a6c"), 17, new[] {
            new JumperConfiguration(Guid.Parse("929b1a46-7777-45b8-b113-4720b147222b")),
            new JumperConfiguration(Guid.Parse("25fe8fd9-0239-411d-bf13-8f8bc3e9da3e"), 40, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper018 { get; } = new(Guid.Parse("0aa3866b-493f-4326-8f5b-63e40e3898d2"), 18, new[] {
            new JumperConfiguration(Guid.Parse("563a3aba-08c5-4720-a911-88b87d1d71fb")),
            new JumperConfiguration(Guid.Parse("af17628e-19ee-4b2b-845c-a017b274ca61"), 32, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// SubblockII value 0, which goes to Relay01. It is the last jumper of the first block of
        /// twenty, index 19.
        /// </summary>
        public static PhysicalJumper Jumper019 { get; } = new(Guid.Parse("ef5f1432-ab13-43e0-82c7-fc1ae090d520"), 19, new[] {
            new JumperConfiguration(Guid.Parse("0a2f5e75-4af3-4d55-85f3-a886381d4afc")),
            new JumperConfiguration(Guid.Parse("0ce73332-7f4a-452a-88fc-247918731e12"), 0, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// The name jumps from 019 to 100, but the index simply continues at 20. Code that finds a
        /// jumper by index must use 20, its position in Jumpers, not the digits of the name. This
        /// block feeds Relay05 to Relay08 with remainders 3 and 2; here the values are 27, 19, 11
        /// and 3 for the Relay08 group.
        /// </summary>
        public static PhysicalJumper Jumper100 { get; } = new(Guid.Parse("9317b061-ddbf-4eb7-aa43-d0c8c6eb3ff4"), 20, new[] {
            new JumperConfiguration(Guid.Parse("cf029c72-46ee-4649-889b-a5a548f28bfc")),
            new JumperConfiguration(Guid.Parse("6f8c8cc7-e097-4196-bcff-d7907aa75c69"), 27, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper101 { get; } = new(Guid.Parse("dde3dee1-ae12-46ef-88e0-876d01ef3a7d"), 21, new[] {
            new JumperConfiguration(Guid.Parse("b7af1828-3590-47cb-899c-eb8c7332dfa0")),
            new JumperConfiguration(Guid.Parse("ba180454-43e6-441d-852e-9fe793dd2632"), 19, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper102 { get; } = new(Guid.Parse("526e7292-a3b5-400c-96c4-ed6c05bd8566"), 22, new[] {
            new JumperConfiguration(Guid.Parse("ead69ce9-1d9e-4aab-810f-ddf93b688059")),
            new JumperConfiguration(Guid.Parse("65494b1b-2edf-4dcf-85aa-b6ed2003a4f9"), 11, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper103 { get; } = new(Guid.Parse("51e69e02-c46c-411b-ad33-d456ebc6e9a3"), 23, new[] {
            new JumperConfiguration(Guid.Parse("6a1cb270-2bd6-4f1d-b228-47a118c02387")),
            new JumperConfiguration(Guid.Parse("5b9dd9af-e6ae-4062-aa7d-cd8f1ed16b62"), 3, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// SubblockII value 7, which goes to Relay08, the first relay of this block in
        /// RelayJumperMatrix.
        /// </summary>
        public static PhysicalJumper Jumper104 { get; } = new(Guid.Parse("1e40c646-0330-41a7-b6dd-bb0468ec1ad9"), 24, new[] {
            new JumperConfiguration(Guid.Parse("4899f08b-0ecf-4ac0-81f9-312adb9bd0ff")),
            new JumperConfiguration(Guid.Parse("ea4c7c0f-7abf-4d07-8ad1-88f219d58978"), 7, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Relay06 group with remainder 2: 26, 18, 10 and 2. Its partner, the Relay05 group from
        /// Jumper115, holds 58, 50, 42 and 34.
        /// </summary>
        public static PhysicalJumper Jumper105 { get; } = new(Guid.Parse("09555b9b-0875-4b5a-a7ee-ac287e6bc6e9"), 25, new[] {
            new JumperConfiguration(Guid.Parse("e1217ef8-21c7-4520-a77b-8948f112fcdd")),
            new JumperConfiguration(Guid.Parse("c0132e5e-8f74-46d1-90fa-19a7c3cadcaa"), 59, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper106 { get; } = new(Guid.Parse("3843472d-5719-4e6a-977f-c899a85e41e3"), 26, new[] {
            new JumperConfiguration(Guid.Parse("c4ae3ee2-d557-483f-85c5-6f0e62901c03")),
            new JumperConfiguration(Guid.Parse("26c38186-ec61-44ab-94b2-a04ec9d91052"), 51, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper107 { get; } = new(Guid.Parse("0b397f61-1f3a-460d-a2a1-d5e5c61a7756"), 27, new[] {
            new JumperConfiguration(Guid.Parse("8169ca90-63ab-49b0-8169-ccd49ef80c29")),
            new JumperConfiguration(Guid.Parse("65f15b4e-edd6-482f-95d4-20bf40dba553"), 43, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper108 { get; } = new(Guid.Parse("89b113ab-ca9d-4deb-bccd-0a2f66635278"), 28, new[] {
            new JumperConfiguration(Guid.Parse("839acd01-1d7d-41f8-8b8f-9dca7b4137d7")),
            new JumperConfiguration(Guid.Parse("4d7f15cc-63c6-477a-9bf4-f1da16974ef4"), 35, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper109 { get; } = new(Guid.Parse("2fa2a3c2-1cb6-4b4b-826f-d32accc872f7"), 29, new[] {
            new JumperConfiguration(Guid.Parse("354309fa-befe-4e52-9ba5-8173e20934f4")),
            new JumperConfiguration(Guid.Parse("d70abe21-cf0e-4ec2-a628-d6757c3b4e38"), 6, ConnectionType.Closed, BusType.SubblockII) });

        public static PhysicalJumper Jumper110 { get; } = new(Guid.Parse("d4325811-4e97-4b35-b173-c6ce7e5bd694"), 30, new[] {
            new JumperConfiguration(Guid.Parse("212f85ca-86f8-44f0-8595-6d06d2ddd0db")),
            new JumperConfiguration(Guid.Parse("7857562a-b521-4e0a-9bd5-f00f7b48bee0"), 26, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper111 { get; } = new(Guid.Parse("8a2a2731-8600-44fb-9cce-1783493eaf7d"), 31, new[] {
            new JumperConfiguration(Guid.Parse("c542872f-e672-4e84-922c-51885bd0f6a9")),
            new JumperConfiguration(Guid.Parse("5c9babcd-eef8-4bb3-bfe8-fa69cf357b9d"), 18, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper112 { get; } = new(Guid.Parse("36886675-3d7f-4363-818d-b209cc3c3a9e"), 32, new[] {
            new JumperConfiguration(Guid.Parse("b93f6aea-262f-44e4-a98d-1e03cff0bbb4")),
            new JumperConfiguration(Guid.Parse("23a3fe20-f48a-488a-9e8a-393c7033d4d5"), 10, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper113 { get; } = new(Guid.Parse("fcc8e795-0164-4c15-939f-de4f28c2b4ac"), 33, new[] {
            new JumperConfiguration(Guid.Parse("228eacbe-61fb-4380-96eb-6251ea62f7c8")),
            new JumperConfiguration(Guid.Parse("ac251172-7f04-4ff9-964f-74c828fb826a"), 2, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper114 { get; } = new(Guid.Parse("6e4c8528-0fff-4101-86ac-6a62ce8dcd10"), 34, new[] {
            new JumperConfiguration(Guid.Parse("d56870b9-d02b-4f95-9278-5ffadb160871")),
            new JumperConfiguration(Guid.Parse("60afc82d-c1b2-46b9-ac56-85aff2f96a15"), 5, ConnectionType.Closed, BusType.SubblockII) });

        public static PhysicalJumper Jumper115 { get; } = new(Guid.Parse("f2ea9949-8c65-4f45-83f9-49914dffbd7d"), 35, new[] {
            new JumperConfiguration(Guid.Parse("81be2b15-582a-4158-8c52-e858f9f6d345")),
            new JumperConfiguration(Guid.Parse("f4ae7494-c791-4319-86c1-a05403dd0a16"), 58, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper116 { get; } = new(Guid.Parse("7600d163-ee49-48ab-b8d6-1caf303aec79"), 36, new[] {
            new JumperConfiguration(Guid.Parse("82c9b82c-81c3-4dc5-ba6a-15149fed0399")),
            new JumperConfiguration(Guid.Parse("51fbde70-1fad-48b4-ae7f-e6342ab183c3"), 50, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper117 { get; } = new(Guid.Parse("0942dabe-4bdb-40c6-a388-53f9d7d2bc20"), 37, new[] {
            new JumperConfiguration(Guid.Parse("1e8b39e3-32e0-4bdf-b132-d60fc49c992c")),
            new JumperConfiguration(Guid.Parse("b239ff22-f0e5-4c6d-88d1-8b75e757382f"), 42, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper118 { get; } = new(Guid.Parse("3bfc4867-5415-46aa-b6b0-57b4e8634388"), 38, new[] {
            new JumperConfiguration(Guid.Parse("cf22e6fa-d2c0-4c95-83b6-0b5eba34baaa")),
            new JumperConfiguration(Guid.Parse("5c085107-b72a-4bfd-a5ef-df7a10b5ecee"), 34, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper119 { get; } = new(Guid.Parse("91b16153-d62e-4d5e-97c5-71fd8e808bf5"), 39, new[] {
            new JumperConfiguration(Guid.Parse("2f1a6867-13de-41a5-8df2-64b2c3872aa9")),
            new JumperConfiguration(Guid.Parse("34d366f1-1cb9-4deb-adc4-7b75ab7b8710"), 4, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Index 40 starts the third block, which serves Relay09 to Relay12. This Relay12 group has
        /// remainder 5: 29, 21, 13 and 5.
        /// </summary>
        public static PhysicalJumper Jumper200 { get; } = new(Guid.Parse("cc2cda1b-f577-40d8-85ef-42070103e38f"), 40, new[] {
            new JumperConfiguration(Guid.Parse("6d600322-44ea-4947-8551-428426142952")),
            new JumperConfiguration(Guid.Parse("c7ca8444-7ccc-46af-891e-6335e897c0fc"), 29, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper201 { get; } = new(Guid.Parse("3ed84c7b-1b99-400e-924c-ae8667365fb7"), 41, new[] {
            new JumperConfiguration(Guid.Parse("46d29208-a98c-4cf2-94fa-4211eef5966e")),
            new JumperConfiguration(Guid.Parse("655be4bc-25fb-498f-a87d-5e891ddfd319"), 21, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper202 { get; } = new(Guid.Parse("f25f8ede-9be2-4074-850c-64018fda5f9c"), 42, new[] {
            new JumperConfiguration(Guid.Parse("5a1ec296-77f7-4f1e-bc9d-83271210e3d2")),
            new JumperConfiguration(Guid.Parse("8307beca-96fa-4acf-8dfd-6f39d2667678"), 13, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper203 { get; } = new(Guid.Parse("0f462e21-7eb8-43e7-a66d-43126a40148c"), 43, new[] {
            new JumperConfiguration(Guid.Parse("891c5e74-e3d0-4e35-a1ca-2b6bc6ccd537")),
            new JumperConfiguration(Guid.Parse("42b570b2-1b92-40f8-aa38-90cb7da2bab5"), 5, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// SubblockII value 11 for Relay12.
        /// </summary>
        public static PhysicalJumper Jumper204 { get; } = new(Guid.Parse("bc1cfbcb-cb7d-4090-bc20-3a0393f534bd"), 44, new[] {
            new JumperConfiguration(Guid.Parse("3dce465b-eb0e-49b6-8efa-79f989258005")),
            new JumperConfiguration(Guid.Parse("991f5189-80ad-45f5-87ea-13e54e37f1c2"), 11, ConnectionType.Closed, BusType.SubblockII) });

        public static PhysicalJumper Jumper205 { get; } = new(Guid.Parse("772d69a1-fe9a-4cde-bd98-2202e4f08ed5"), 45, new[] {
            new JumperConfiguration(Guid.Parse("b6ca041f-60a5-4f20-8612-b985d24e35e8")),
            new JumperConfiguration(Guid.Parse("f78cd49c-b4dd-4011-aae7-ed6f24190651"), 61, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper206 { get; } = new(Guid.Parse("672cab34-3cb0-4fb9-9a4a-8f0d93c8aa2e"), 46, new[] {
            new JumperConfiguration(Guid.Parse("13664fa5-dae9-4cd5-9ee4-ddc715cc2d40")),
            new JumperConfiguration(Guid.Parse("75180222-9140-41a5-961b-97a2dc544dde"), 53, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper207 { get; } = new(Guid.Parse("d554c5b7-6902-4688-83db-8fbd0e9074b1"), 47, new[] {
            new JumperConfiguration(Guid.Parse("ac4610a5-70bc-4e88-a4fb-96b84a5004c0")),
            new JumperConfiguration(Guid.Parse("244fb7de-e0cf-4467-99e7-24d6c9a6b686"), 45, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper208 { get; } = new(Guid.Parse("73546c19-f6ca-4291-adfc-05582d287b3d"), 48, new[] {
            new JumperConfiguration(Guid.Parse("c478c9ef-6721-4dce-9699-39e55b13a5b8")),
            new JumperConfiguration(Guid.Parse("3151c985-29cf-4732-88e6-83296c81b5db"), 37, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper209 { get; } = new(Guid.Parse("6983affb-ae8f-454e-a577-26d1cbbb610e"), 49, new[] {
            new JumperConfiguration(Guid.Parse("cb60c7d7-b19f-4564-9cf6-a752b893d1f7")),
            new JumperConfiguration(Guid.Parse("d275f02e-88dd-42e7-8cb6-a3e1601b3ff9"), 10, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Relay10 group with remainder 4: 28, 20, 12 and 4, partnered by 60, 52, 44 and 36 from
        /// Jumper215 onward.
        /// </summary>
        public static PhysicalJumper Jumper210 { get; } = new(Guid.Parse("03b9b573-a7eb-43a3-833e-7805971fbf95"), 50, new[] {
            new JumperConfiguration(Guid.Parse("9c06c5d0-f5eb-4ace-869c-435ccc41cc1e")),
            new JumperConfiguration(Guid.Parse("1f3ec2c5-79be-411d-8a19-324caf70422a"), 28, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper211 { get; } = new(Guid.Parse("bdbcdf84-7c0d-4465-8dd3-882694ba2c4b"), 51, new[] {
            new JumperConfiguration(Guid.Parse("0ba5d2b0-4ff4-4df0-a833-b9ac4de00ec7")),
            new JumperConfiguration(Guid.Parse("68fe47e9-b071-4fd6-95a3-fb3319771b72"), 20, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper212 { get; } = new(Guid.Parse("fa1369e5-2213-4fff-8cda-80d39454e230"), 52, new[] {
            new JumperConfiguration(Guid.Parse("b43a29b3-9908-4da4-b0ad-66d8f956ab4d")),
            new JumperConfiguration(Guid.Parse("f6ea786e-b486-43c8-9f7e-f05201839c04"), 12, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper213 { get; } = new(Guid.Parse("e18bc4f8-c309-40ef-8fdc-e1be5102c2ff"), 53, new[] {
            new JumperConfiguration(Guid.Parse("10e62ba6-fcb5-4db6-9562-cf798d3979c3")),
            new JumperConfiguration(Guid.Parse("173b373e-3eed-4ac0-9ed9-36019057e199"), 4, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper214 { get; } = new(Guid.Parse("c310dbd9-e482-4942-8db9-b3ba7dfe8fcd"), 54, new[] {
            new JumperConfiguration(Guid.Parse("7ab8b9a7-241d-4640-bf20-b301c3956c50")),
            new JumperConfiguration(Guid.Parse("1288c7ce-84fb-4d8f-be30-5e862acc8c51"), 9, ConnectionType.Closed, BusType.SubblockII) });

        public static PhysicalJumper Jumper215 { get; } = new(Guid.Parse("a3bc17ec-6bde-42c1-83e1-d95373a53198"), 55, new[] {
            new JumperConfiguration(Guid.Parse("d516cca4-8648-4679-ab7f-faf9af36e060")),
            new JumperConfiguration(Guid.Parse("c1a5e2c1-947b-4f3d-a27f-b25f1f325a5d"), 60, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper216 { get; } = new(Guid.Parse("c00ea22a-826d-4cc9-9ffc-e8f45e0c0458"), 56, new[] {
            new JumperConfiguration(Guid.Parse("b55d8f48-df4e-47b7-8fcc-56b4b2a451ae")),
            new JumperConfiguration(Guid.Parse("d13ba6dd-cd30-48ad-a8aa-ad667f08421b"), 52, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper217 { get; } = new(Guid.Parse("28451ba3-3ff6-436f-85d7-6c3f8c9a17db"), 57, new[] {
            new JumperConfiguration(Guid.Parse("f699ee92-ec16-46ea-a1b2-569385a0bd83")),
            new JumperConfiguration(Guid.Parse("50890512-9f8b-4661-8927-f29280d780be"), 44, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper218 { get; } = new(Guid.Parse("b705a0cf-2053-4a67-aac2-e82c70bab143"), 58, new[] {
            new JumperConfiguration(Guid.Parse("6fd1998f-fde1-4de1-bfa0-634dcf0f4597")),
            new JumperConfiguration(Guid.Parse("3f0020dd-cd7c-4910-9f4d-794b6a70c718"), 36, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper219 { get; } = new(Guid.Parse("9a266941-3ed2-4c1f-892f-cf1f6547a9d4"), 59, new[] {
            new JumperConfiguration(Guid.Parse("4d39093c-f576-481e-92cf-04b64ab21a37")),
            new JumperConfiguration(Guid.Parse("aae76043-5656-4d3e-bb9b-210e5ea39f50"), 8, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Index 60 starts the last Closed block, which serves Relay13 to Relay16. This Relay16
        /// group has remainder 7: 31, 23, 15 and 7.
        /// </summary>
        public static PhysicalJumper Jumper300 { get; } = new(Guid.Parse("9fdf1f22-0b73-4a5e-9224-905bdc43ab5c"), 60, new[] {
            new JumperConfiguration(Guid.Parse("d0b8668a-a936-45f7-a967-c433143086a4")),
            new JumperConfiguration(Guid.Parse("672eb99b-59d4-4e30-87d8-e7887abac5f6"), 31, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper301 { get; } = new(Guid.Parse("06ab1b4d-0eea-4fdf-95a0-5783c0048f5f"), 61, new[] {
            new JumperConfiguration(Guid.Parse("5900621c-8010-47ac-a942-0959e16d59d1")),
            new JumperConfiguration(Guid.Parse("6b6ea025-2f5c-44aa-bf2d-03389444e8af"), 23, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper302 { get; } = new(Guid.Parse("9c930299-03c1-4340-b37c-3e0dff36ddb1"), 62, new[] {
            new JumperConfiguration(Guid.Parse("2f38e281-c09c-4be7-bfad-ec78b9f22f5c")),
            new JumperConfiguration(Guid.Parse("48d82bc6-d069-4faa-8742-5e5c61b286a7"), 15, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper303 { get; } = new(Guid.Parse("6d04929d-c738-46af-be09-85ff3d7f7257"), 63, new[] {
            new JumperConfiguration(Guid.Parse("b8d32bfa-2876-4da6-81fb-4b5cdf86c178")),
            new JumperConfiguration(Guid.Parse("a77c093e-56ae-451d-930b-c1681c6b0afd"), 7, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper304 { get; } = new(Guid.Parse("d59d25b8-6254-4313-8884-20c0094d2bac"), 64, new[] {
            new JumperConfiguration(Guid.Parse("0cb062b1-1508-4b38-9f8a-9da5c9716bd8")),
            new JumperConfiguration(Guid.Parse("d774b872-5a32-4c68-9245-16fa92713aca"), 15, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// 63 is the highest Closed SubblockI value. The Relay15 group holds 63, 55, 47 and 39.
        /// </summary>
        public static PhysicalJumper Jumper305 { get; } = new(Guid.Parse("11ee1125-887a-4f39-905c-05396c66c8a4"), 65, new[] {
            new JumperConfiguration(Guid.Parse("53908add-b2f4-49fc-9fc0-da8f24483a3c")),
            new JumperConfiguration(Guid.Parse("0f77b558-33c1-4d23-8a9d-bb77ecd007ec"), 63, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper306 { get; } = new(Guid.Parse("e14be76b-e4d0-4301-870c-f80d16627bbe"), 66, new[] {
            new JumperConfiguration(Guid.Parse("df63b13d-a2b0-4110-9efe-5ec57818fd90")),
            new JumperConfiguration(Guid.Parse("0637b91c-da0b-4f17-aece-d23ad115b466"), 55, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper307 { get; } = new(Guid.Parse("b8b94876-b8c3-49ee-8d73-f6282ce81ca7"), 67, new[] {
            new JumperConfiguration(Guid.Parse("233731f2-1489-4950-8f53-98ce0e5c44fb")),
            new JumperConfiguration(Guid.Parse("8da9a6f4-f1ea-44ca-ac95-f79d2c25bc0c"), 47, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper308 { get; } = new(Guid.Parse("f11a658f-9862-45c4-8cea-d12ccba7ba2a"), 68, new[] {
            new JumperConfiguration(Guid.Parse("90e46c2c-c595-4e03-8ab4-fb04f286341b")),
            new JumperConfiguration(Guid.Parse("7deaba47-0f01-49f1-8e7b-0358c24039c7"), 39, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper309 { get; } = new(Guid.Parse("e28ed7d5-65fd-4148-9c10-5ec13c6084d7"), 69, new[] {
            new JumperConfiguration(Guid.Parse("44509724-a2e3-4db4-830d-5f29ae19f80d")),
            new JumperConfiguration(Guid.Parse("7a2a104b-1845-45e4-97a4-b17d0b4776e1"), 14, ConnectionType.Closed, BusType.SubblockII) });

        public static PhysicalJumper Jumper310 { get; } = new(Guid.Parse("39787a3d-1fc6-446f-8723-ac934e7158ca"), 70, new[] {
            new JumperConfiguration(Guid.Parse("4f0cb7b5-b7bc-405e-ac84-b7029322d0d5")),
            new JumperConfiguration(Guid.Parse("7a6c5a23-b62a-420d-ad20-e5e13282f993"), 30, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper311 { get; } = new(Guid.Parse("c1f7af79-444b-4ad9-bd49-30cc3d548238"), 71, new[] {
            new JumperConfiguration(Guid.Parse("c8c27075-23f3-418e-a9d9-de76bf9926fb")),
            new JumperConfiguration(Guid.Parse("6128de68-007b-4a69-b782-8fdc46feb967"), 22, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper312 { get; } = new(Guid.Parse("8db416ab-19c4-4dc1-aad8-bb297afb8845"), 72, new[] {
            new JumperConfiguration(Guid.Parse("1565f9cf-2c89-4dfc-809e-73d7353b00ff")),
            new JumperConfiguration(Guid.Parse("1ae25801-b814-433b-9185-0e4ebecc9130"), 14, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper313 { get; } = new(Guid.Parse("43fef8b2-439d-4db4-b0ac-aa4436a2f35c"), 73, new[] {
            new JumperConfiguration(Guid.Parse("01d6f34c-6a78-4e98-9c21-c1abb8511d3b")),
            new JumperConfiguration(Guid.Parse("7e4269ee-b09a-4b1b-91c0-62f3c04d241d"), 6, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper314 { get; } = new(Guid.Parse("0cdb7bbf-b46e-46b8-87ec-57f51ba8018a"), 74, new[] {
            new JumperConfiguration(Guid.Parse("daba0b59-29ea-4625-919d-949afaefc8f2")),
            new JumperConfiguration(Guid.Parse("57004e56-d847-40cb-8bb5-652b49c46176"), 13, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// Relay14 group with remainder 6: 30, 22, 14 and 6. Jumper315 onward holds the upper half,
        /// 62, 54, 46 and 38.
        /// </summary>
        public static PhysicalJumper Jumper315 { get; } = new(Guid.Parse("28fd60ae-aecd-4ea6-90eb-55b36ce92209"), 75, new[] {
            new JumperConfiguration(Guid.Parse("4d446c2a-7d10-44b3-8fe5-b0251f5feb2c")),
            new JumperConfiguration(Guid.Parse("6b9daf38-7537-44c8-94c5-c448d2036b9f"), 62, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper316 { get; } = new(Guid.Parse("5047c371-b399-4ca1-9e62-f527388d7e3d"), 76, new[] {
            new JumperConfiguration(Guid.Parse("73ba2a5f-e4fa-4f56-8d77-d4cdc1698845")),
            new JumperConfiguration(Guid.Parse("8345c6e1-2585-4384-b0d1-8a904a213d36"), 54, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper317 { get; } = new(Guid.Parse("0ccee639-9921-48f9-bb09-c544e64b46cd"), 77, new[] {
            new JumperConfiguration(Guid.Parse("dc6d08d2-ac72-41a8-a9c8-90ec1ff28c70")),
            new JumperConfiguration(Guid.Parse("92d8e9e6-56f9-490d-ac6f-cd5d6fdb50da"), 46, ConnectionType.Closed, BusType.SubblockI) });

        public static PhysicalJumper Jumper318 { get; } = new(Guid.Parse("84d3fc8d-85f3-4c06-bca3-a5530608d12c"), 78, new[] {
            new JumperConfiguration(Guid.Parse("367c8bf6-c164-4216-89f2-46bac30dd7ec")),
            new JumperConfiguration(Guid.Parse("1c7e18a2-b8e2-4342-9adf-1159e68a84c2"), 38, ConnectionType.Closed, BusType.SubblockI) });

        /// <summary>
        /// Last Closed jumper, at index 79. Its SubblockII value 12 goes to Relay13, which is 13
        /// minus one.
        /// </summary>
        public static PhysicalJumper Jumper319 { get; } = new(Guid.Parse("3cbc0506-090a-412c-a5ea-5538c5bbd8a4"), 79, new[] {
            new JumperConfiguration(Guid.Parse("f98b8d1d-b316-44f1-9a34-a50bdad5aaca")),
            new JumperConfiguration(Guid.Parse("2c66b7ee-34c3-49c3-8f4d-ae1b3437bfa7"), 12, ConnectionType.Closed, BusType.SubblockII) });

        /// <summary>
        /// First jumper that is not Closed. It has a single Multiplexed SubblockI configuration
        /// holding 63, plus an extra trailing constructor argument 3; only Jumper400 and Jumper500
        /// pass that argument. Because there is one Multiplexed entry, RedlineJumperMatrix reads it
        /// with the singular GetConfiguration instead of indexing a list.
        /// </summary>
        public static PhysicalJumper Jumper400 { get; } = new(Guid.Parse("61da28dc-4f36-446b-83ec-1d40a8012af0"), 80, new[] {
            new JumperConfiguration(Guid.Parse("f7aba9a2-0572-4b7a-9889-c9012f034d91")),
            new JumperConfiguration(Guid.Parse("9d9b10ea-b533-4a32-b1b8-c9230150dd7f"), 63, ConnectionType.Multiplexed, BusType.SubblockI) },
            3);

        /// <summary>
        /// Two Multiplexed configurations, holding 52 and 62, ten apart. RedlineJumperMatrix reads
        /// them as [0] and [1] from GetConfigurations, so which slot gets which depends on the
        /// order that method returns. With only one entry left, the [1] read would have nothing to
        /// index.
        /// </summary>
        public static PhysicalJumper Jumper401 { get; } = new(Guid.Parse("c9a92b8c-2b5c-4b63-a02e-ce5e96f49bbd"), 81, new[] {
            new JumperConfiguration(Guid.Parse("e836b0ca-2143-4ffa-a636-d36fca1689f2")),
            new JumperConfiguration(Guid.Parse("db0ee5a7-86d6-4df6-9d72-07dd7e7b45c0"), 52, ConnectionType.Multiplexed, BusType.SubblockI),
            new JumperConfiguration(Guid.Parse("90c8a374-41f9-42ee-a2c4-b693f1ec0e8e"), 62, ConnectionType.Multiplexed, BusType.SubblockI) });

        /// <summary>
        /// Multiplexed pair holding 32 and 42. Like Jumper401, it adds two configuration lists to
        /// the RedLine group.
        /// </summary>
        public static PhysicalJumper Jumper402 { get; } = new(Guid.Parse("ccbe9b71-4e3c-4e75-9eda-5ac82f31a58a"), 82, new[] {
            new JumperConfiguration(Guid.Parse("4c364000-6196-44a4-a28c-0eab37a34ca2")),
            new JumperConfiguration(Guid.Parse("347bab1c-4bb0-4ef3-a379-561f1eec1979"), 32, ConnectionType.Multiplexed, BusType.SubblockI),
            new JumperConfiguration(Guid.Parse("1e169777-6f3f-4848-b21c-a45dc357b72d"), 42, ConnectionType.Multiplexed, BusType.SubblockI) });

        /// <summary>
        /// Dedicated counterpart of Jumper400: a single Dedicated SubblockI configuration holding
        /// 31 and the same trailing argument 3, read by StatusJumperMatrix through
        /// GetConfiguration.
        /// </summary>
        public static PhysicalJumper Jumper500 { get; } = new(Guid.Parse("b0796e12-1e93-4876-8a08-0337b233b90e"), 83, new[] {
            new JumperConfiguration(Guid.Parse("396f8ace-c7a2-441c-811b-4c0779ecad46")),
            new JumperConfiguration(Guid.Parse("64db1e36-9e89-43de-bf54-c1ff1638d65c"), 31, ConnectionType.Dedicated, BusType.SubblockI) },
            3);

        /// <summary>
        /// Dedicated pair holding 20 and 30, read by position [0] and [1] in StatusJumperMatrix.
        /// </summary>
        public static PhysicalJumper Jumper501 { get; } = new(Guid.Parse("8f4ddc89-17f4-4b00-bc9b-100e0c940c4d"), 84, new[] {
            new JumperConfiguration(Guid.Parse("017269bf-fdf8-47f9-9fd9-c5f2d56d2b4b")),
            new JumperConfiguration(Guid.Parse("1bd1760c-8b9a-4d13-946f-4129e2c9eae0"), 20, ConnectionType.Dedicated, BusType.SubblockI),
            new JumperConfiguration(Guid.Parse("64e23627-9927-4a77-a0da-b5ad61240709"), 30, ConnectionType.Dedicated, BusType.SubblockI) });

        /// <summary>
        /// Last jumper, at index 85. Its Dedicated pair holds 0 and 10.
        /// </summary>
        public static PhysicalJumper Jumper502 { get; } = new(Guid.Parse("585bdd21-a51d-4953-8c37-211768f3f744"), 85, new[] {
            new JumperConfiguration(Guid.Parse("3040a9f8-5ba0-4ccd-b160-8b83be17fa94")),
            new JumperConfiguration(Guid.Parse("755e5b11-3d78-4939-828c-0206a564afce"), 0, ConnectionType.Dedicated, BusType.SubblockI),
            new JumperConfiguration(Guid.Parse("0305f81e-b1a6-4817-9c26-57280d002611"), 10, ConnectionType.Dedicated, BusType.SubblockI) });

        /// <summary>
        /// All 86 jumpers in index order, so element i has index i; for example Jumper100 sits at
        /// 20 and Jumper502 at 85. This property must stay below every jumper declaration, because
        /// static initializers run in textual order and a jumper declared later would still be null
        /// when the list is filled. The elements are PhysicalJumper objects exposed as Jumper. A
        /// jumper declared above but left out here can still be used by a matrix yet is missing
        /// from this enumeration.
        /// </summary>
        public static IEnumerable<Jumper> Jumpers { get; } = new List<Jumper>
        {
            Jumper000, Jumper001, Jumper002, Jumper003, Jumper004, Jumper005, Jumper006, Jumper007, Jumper008, Jumper009,
            Jumper010, Jumper011, Jumper012, Jumper013, Jumper014, Jumper015, Jumper016, Jumper017, Jumper018, Jumper019,
            Jumper100, Jumper101, Jumper102, Jumper103, Jumper104, Jumper105, Jumper106, Jumper107, Jumper108, Jumper109,
            Jumper110, Jumper111, Jumper112, Jumper113, Jumper114, Jumper115, Jumper116, Jumper117, Jumper118, Jumper119,
            Jumper200, Jumper201, Jumper202, Jumper203, Jumper204, Jumper205, Jumper206, Jumper207, Jumper208, Jumper209,
            Jumper210, Jumper211, Jumper212, Jumper213, Jumper214, Jumper215, Jumper216, Jumper217, Jumper218, Jumper219,
            Jumper300, Jumper301, Jumper302, Jumper303, Jumper304, Jumper305, Jumper306, Jumper307, Jumper308, Jumper309,
            Jumper310, Jumper311, Jumper312, Jumper313, Jumper314, Jumper315, Jumper316, Jumper317, Jumper318, Jumper319,
            Jumper400, Jumper401, Jumper402, Jumper500, Jumper501, Jumper502
        };

        /// <summary>
        /// Each identifier carries only a hard-coded GUID, so every run produces the same values.
        /// The sixteen relays, RedLine and Status each appear as the first argument of exactly one
        /// JumperGroup below.
        /// </summary>
        public static InputOutputIdentifier Relay01 { get; } = new(Guid.Parse("e720a82f-e20a-4e0a-9ce1-48990d69ff5c"));
        public static InputOutputIdentifier Relay02 { get; } = new(Guid.Parse("b43cd581-3c9f-408e-92dd-3267f28e6d5e"));
        public static InputOutputIdentifier Relay03 { get; } = new(Guid.Parse("e7b21e46-f633-4501-9f05-fcf9efa7f987"));
        /// <summary>
        /// Relay04 leads RelayJumperMatrix. Groups run 04, 03, 02, 01, then 08 to 05, 12 to 09 and
        /// 16 to 13, each taking the next block of five jumpers.
        /// </summary>
        public static InputOutputIdentifier Relay04 { get; } = new(Guid.Parse("c2db1754-702b-4e90-adda-403a69ee01f3"));
        public static InputOutputIdentifier Relay05 { get; } = new(Guid.Parse("9a6c87c6-47a3-43ed-981f-23f17a4cfc43"));
        public static InputOutputIdentifier Relay06 { get; } = new(Guid.Parse("de9b44d5-a5cd-4cec-9db6-d76f6ec2600e"));
        public static InputOutputIdentifier Relay07 { get; } = new(Guid.Parse("f09a3fa1-50e4-46c6-9ce7-2c9bcf341e10"));
        public static InputOutputIdentifier Relay08 { get; } = new(Guid.Parse("878f362e-38e4-48e1-a59e-ffc8d5c352ac"));
        public static InputOutputIdentifier Relay09 { get; } = new(Guid.Parse("fdd6556d-7283-4516-9740-651546e1510d"));
        public static InputOutputIdentifier Relay10 { get; } = new(Guid.Parse("82c77ddc-96e3-4422-a05c-062aebbb0fc9"));
        public static InputOutputIdentifier Relay11 { get; } = new(Guid.Parse("d729a6c4-b46f-4412-aa57-e7d20aa8c92a"));
        public static InputOutputIdentifier Relay12 { get; } = new(Guid.Parse("d3a49302-e833-47ac-8ea7-e0b346abb289"));
        public static InputOutputIdentifier Relay13 { get; } = new(Guid.Parse("52350c4f-8635-4f38-82ec-7f28bc0fab8e"));
        public static InputOutputIdentifier Relay14 { get; } = new(Guid.Parse("fc54d015-f0ed-4cb9-a191-b42282dd936f"));
        public static InputOutputIdentifier Relay15 { get; } = new(Guid.Parse("f34589e5-c6d6-47a2-8fbd-728220fd1cb9"));
        public static InputOutputIdentifier Relay16 { get; } = new(Guid.Parse("8f180ab1-2bf2-45a9-9e9c-9207bdeb9838"));
        /// <summary>
        /// In this class, RedLine is used only by the single group of RedlineJumperMatrix.
        /// </summary>
        public static InputOutputIdentifier RedLine { get; } = new(Guid.Parse("866eaebd-6460-4968-b638-541132b23f40"));
        /// <summary>
        /// In this class, Status is used only by the single group of StatusJumperMatrix.
        /// </summary>
        public static InputOutputIdentifier Status { get; } = new(Guid.Parse("c2050d51-7fb6-4cee-9e74-a63e3bd836f8"));

        /// <summary>
        /// Sixteen groups, one per relay, each built from five consecutive jumpers passed highest
        /// name first. Each group gets one Closed configuration per jumper: one SubblockII and four
        /// SubblockI. For example, the Relay04 group pairs Jumper004 (SubblockII 3) with Jumper003
        /// to Jumper000 (SubblockI 1, 9, 17, 25). The matrix's ConnectionType.Closed is the type
        /// CreateClosedGroup selects. This property must stay below the jumpers and relays it
        /// reads, or they would be null here.
        /// </summary>
        public static JumperMatrix RelayJumperMatrix { get; } = new(ConnectionType.Closed, new List<JumperGroup>
        {
            CreateClosedGroup(Relay04, Jumper004, Jumper003, Jumper002, Jumper001, Jumper000),
            CreateClosedGroup(Relay03, Jumper009, Jumper008, Jumper007, Jumper006, Jumper005),
            CreateClosedGroup(Relay02, Jumper014, Jumper013, Jumper012, Jumper011, Jumper010),
            CreateClosedGroup(Relay01, Jumper019, Jumper018, Jumper017, Jumper016, Jumper015),
            CreateClosedGroup(Relay08, Jumper104, Jumper103, Jumper102, Jumper101, Jumper100),
            CreateClosedGroup(Relay07, Jumper109, Jumper108, Jumper107, Jumper106, Jumper105),
            CreateClosedGroup(Relay06, Jumper114, Jumper113, Jumper112, Jumper111, Jumper110),
            CreateClosedGroup(Relay05, Jumper119, Jumper118, Jumper117, Jumper116, Jumper115),
            CreateClosedGroup(Relay12, Jumper204, Jumper203, Jumper202, Jumper201, Jumper200),
            CreateClosedGroup(Relay11, Jumper209, Jumper208, Jumper207, Jumper206, Jumper205),
            CreateClosedGroup(Relay10, Jumper214, Jumper213, Jumper212, Jumper211, Jumper210),
            CreateClosedGroup(Relay09, Jumper219, Jumper218, Jumper217, Jumper216, Jumper215),
            CreateClosedGroup(Relay16, Jumper304, Jumper303, Jumper302, Jumper301, Jumper300),
            CreateClosedGroup(Relay15, Jumper309, Jumper308, Jumper307, Jumper306, Jumper305),
            CreateClosedGroup(Relay14, Jumper314, Jumper313, Jumper312, Jumper311, Jumper310),
            CreateClosedGroup(Relay13, Jumper319, Jumper318, Jumper317, Jumper316, Jumper315),
        });

        /// <summary>
        /// One group for RedLine over Jumper400 to Jumper402, with one single-entry list per
        /// Multiplexed configuration: 1 + 2 + 2 = 5 lists. Unlike the Closed groups, the list count
        /// (5) differs from the jumper count (3), so lists do not pair with jumpers by position.
        /// Changing the number of Multiplexed entries on any of these jumpers means updating these
        /// reads by hand.
        /// </summary>
        public static JumperMatrix RedlineJumperMatrix { get; } = new(ConnectionType.Multiplexed, new List<JumperGroup>
        {
            new JumperGroup(RedLine, new[] { Jumper400, Jumper401, Jumper402 }, new IList<JumperConfiguration>[]
            {
                new[] { Jumper400.GetConfiguration(ConnectionType.Multiplexed) },
                new[] { Jumper401.GetConfigurations(ConnectionType.Multiplexed)[0] },
                new[] { Jumper401.GetConfigurations(ConnectionType.Multiplexed)[1] },
                new[] { Jumper402.GetConfigurations(ConnectionType.Multiplexed)[0] },
                new[] { Jumper402.GetConfigurations(ConnectionType.Multiplexed)[1] }
            })
        });

        /// <summary>
        /// Same shape as RedlineJumperMatrix, but with ConnectionType.Dedicated and the Status
        /// identifier: three jumpers, five single-entry lists. The lists take 1 entry from
        /// Jumper500 and 2 from each of Jumper501 and Jumper502.
        /// </summary>
        public static JumperMatrix StatusJumperMatrix { get; } = new(ConnectionType.Dedicated, new List<JumperGroup>
        {
            new JumperGroup(Status, new[] { Jumper500, Jumper501, Jumper502 }, new IList<JumperConfiguration>[]
            {
                new[] { Jumper500.GetConfiguration(ConnectionType.Dedicated) },
                new[] { Jumper501.GetConfigurations(ConnectionType.Dedicated)[0] },
                new[] { Jumper501.GetConfigurations(ConnectionType.Dedicated)[1] },
                new[] { Jumper502.GetConfigurations(ConnectionType.Dedicated)[0] },
                new[] { Jumper502.GetConfigurations(ConnectionType.Dedicated)[1] }
            })
        });

        /// <summary>
        /// Builds a group whose configuration lists run parallel to the jumpers: entry i holds only
        /// the Closed configuration of jumpers[i], so five jumpers give five one-element lists.
        /// Order is kept as passed, which is why the SubblockII jumper is at index 0 of every relay
        /// group. Only Closed is requested here. The Multiplexed and Dedicated groups, whose
        /// jumpers carry two entries of one type, are written out inline instead.
        /// </summary>
        private static JumperGroup CreateClosedGroup(InputOutputIdentifier identifier, params PhysicalJumper[] jumpers)
        {
            // Grows by one list per jumper, in the same order as the jumpers argument.
            var configurations = new List<IList<JumperConfiguration>>();
            // An empty params array yields a group with no jumpers and no configuration lists.
            foreach (var jumper in jumpers)
            {
                // Wrapped in a one-element array because each slot of a group takes a list of
                // configurations, even when a jumper contributes only one.
                configurations.Add(new[] { jumper.GetConfiguration(ConnectionType.Closed) });
            }

            // Hands over the same array the caller's arguments were packed into, together with the
            // parallel list built above.
            return new JumperGroup(identifier, jumpers, configurations);
        }
    }
}
