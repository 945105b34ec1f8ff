/*
 * Builds, once per process, a fixed table of 88 virtual jumpers, 20 input-channel identifiers and
 * two jumper matrices. Everything is exposed as get-only static properties of a static class. The
 * static constructor creates the jumpers first, 24 tacho jumpers and then 64 dynamic ones, and
 * then lists them all in Jumpers. Next it creates the identifiers for 16 dynamic and 4 tacho input
 * channels. Last, it hangs the jumpers under those channels: six Star jumpers per tacho channel go
 * into TachoJumperMatrix, and four Wire jumpers per dynamic channel, in two pairs, go into
 * DataJumperMatrix. Every Guid and number is a literal, so nothing is computed from outside input.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

namespace ch.AlraBex.Lantaria.Vm600.Xmx
{
	/// <summary>
	/// The XmxBusDefinition object provide the definition of all jumper link and bus.
	/// </summary>
	public static class XmxBusDefinition
	{
		/// <summary>
		/// A const string, unlike the other members, does not run the static constructor when it is
		/// read. Its value is copied into each calling assembly when that assembly is built, so
		/// changing it means rebuilding every caller.
		/// </summary>
		public const string ConnectorGuidString = "8261674d-edb4-4040-b590-c9869ae48a53";

		/// <summary>
		/// Runs once, before the first access to any static property. The get-only auto-properties
		/// can only be assigned here. Statement order is load-bearing: the Jumpers list, the
		/// channel arrays and both matrices read earlier properties, which are still null until
		/// their line has run. If any call in this constructor throws, every later access to the
		/// class fails with a TypeInitializationException. Each jumper gets two entries: one with
		/// only a Guid, and one carrying a number, a ConnectionType and a BusType.
		/// </summary>
		static XmxBusDefinition()
		{
			// Tacho
			TachoJumper10 = new VirtualJumper( new Guid( "544e6f08-aa6d-496e-9bae-ff92e88ee7b8" ),
											   64,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "a7713faf-e31a-4468-af0f-20e95743cd0e" ) ),
												   new JumperConfiguration( new Guid( "6bb343ff-ad02-4542-8a68-079280678496" ),
																			0,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );
			// Tacho jumpers follow one rule. For TachoJumperAB (A the channel digit 1–4, B 0–5),
			// the index is 64 + 6·(A−1) + B and the Star value is B. Here A=1 and B=1 give index
			// 65 and value 1, the step after TachoJumper10's 64 and 0.
			TachoJumper11 = new VirtualJumper( new Guid( "d877cb93-bd5f-4823-ae83-a3ec09add3e7" ),
											   65,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "dbd1d2e9-96ff-4e1b-aff0-726f0b25f7a9" ) ),
												   new JumperConfiguration( new Guid( "21906e06-148e-499f-9057-0e9509f0d495" ),
																			1,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );
			// Index 66 = 64 + 0 + 2, Star value 2. Only this second entry names
			// ConnectionType.Star, the type TachoJumperMatrix later asks each tacho jumper for.
			TachoJumper12 = new VirtualJumper( new Guid( "f8248ad4-a605-4783-87d8-e3fcf7929a94" ),
											   66,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "8dc8934d-a4be-401a-b42d-45513646d344" ) ),
												   new JumperConfiguration( new Guid( "9e9b4d3b-a283-4ada-a3b9-59f5a4805d8b" ),
																			2,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );
			// Index 67, Star value 3. Like its five siblings, this jumper is later handed to the
			// first tacho group in a one-element configuration list of its own.
			TachoJumper13 = new VirtualJumper( new Guid( "d27acfb3-e21c-42ad-8f64-76dcfaaa57ce" ),
											   67,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "67810760-c581-4c88-8f70-f6b550ea6096" ) ),
												   new JumperConfiguration( new Guid( "46f7edc0-18f0-4ea2-9d4a-bfda38385547" ),
																			3,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 68 = 64 + 6·0 + 4, Star value 4. The BusType is XmxTachoOutput for all 24
			// tacho jumpers.
			TachoJumper14 = new VirtualJumper( new Guid( "670e3826-3cc8-4ed6-a49c-f804c91f3102" ),
											   68,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "06b71ddf-4f20-4a26-9995-fc9c47cd6eaf" ) ),
												   new JumperConfiguration( new Guid( "74e2588d-bc5c-4309-a8d5-4bc08e92b8c2" ),
																			4,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 69, Star value 5. This closes channel 1's block of indices 64–69.
			TachoJumper15 = new VirtualJumper( new Guid( "076577c1-d068-4a52-80dd-c1a789622e83" ),
											   69,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "d41321aa-f4fa-4cfb-b647-08f7e7b9baed" ) ),
												   new JumperConfiguration( new Guid( "5079537b-1984-4686-aa2c-8924383db37d" ),
																			5,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Channel 2 begins: A=2 gives index 64 + 6 = 70, and the Star value restarts at 0.
			// TachoJumper10 also carries value 0, so values repeat across channels and only the
			// Guid and the index tell these jumpers apart.
			TachoJumper20 = new VirtualJumper( new Guid( "4dd4e579-63c9-4ad7-9e2c-b26939b7031d" ),
											   70,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "00f8e5e2-02f6-403b-8c64-fad4862c3f75" ) ),
												   new JumperConfiguration( new Guid( "eb7bbeca-aaf6-4c39-88a9-05da4d5afe14" ),
																			0,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 71 = 64 + 6 + 1, Star value 1.
			TachoJumper21 = new VirtualJumper( new Guid( "8d681a5c-b06f-4a2e-a2ae-4437ae4a340b" ),
											   71,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "8d2a2e6b-26d7-4760-8377-1ca7aebe0984" ) ),
												   new JumperConfiguration( new Guid( "e90be81b-6252-47b1-bf97-62da5b274673" ),
																			1,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 72, Star value 2.
			TachoJumper22 = new VirtualJumper( new Guid( "090e3118-f4b5-43dd-b0d3-fc87374abb5c" ),
											   72,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "ffb5bb71-c010-4421-ae32-2117ae51dd03" ) ),
												   new JumperConfiguration( new Guid( "961fc13f-b8fa-4298-92e8-3b946be4a4d2" ),
																			2,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 73, Star value 3.
			TachoJumper23 = new VirtualJumper( new Guid( "4618e27a-b989-48a2-9e05-96aafbca3683" ),
											   73,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "5f2fee22-73fc-4b2c-b090-c5b8c718f942" ) ),
												   new JumperConfiguration( new Guid( "9a58c4ff-b051-4f12-925d-f53293f7f739" ),
																			3,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 74, Star value 4.
			TachoJumper24 = new VirtualJumper( new Guid( "1de681f3-cb11-4bdd-9bec-899287d81b1d" ),
											   74,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "3d66b8cb-f7c5-4c1c-b0cf-c97775f6afd2" ) ),
												   new JumperConfiguration( new Guid( "3a5372d8-17f8-4479-9e92-d40b2a3e84cc" ),
																			4,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 75, Star value 5. This ends channel 2's block of 70–75.
			TachoJumper25 = new VirtualJumper( new Guid( "6c9e73a8-9a10-4651-bf4e-fd42bc505679" ),
											   75,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "f08ce180-303b-4c85-a1db-743651a87938" ) ),
												   new JumperConfiguration( new Guid( "b5f7d482-e5d8-4e03-90b0-95dfeaa9fac4" ),
																			5,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Channel 3 begins: index 64 + 6·2 + 0 = 76, Star value 0.
			TachoJumper30 = new VirtualJumper( new Guid( "26916eba-0800-4a59-96c3-53450ece63c4" ),
											   76,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "6733ddda-7624-4587-a2c7-9ab10076f98e" ) ),
												   new JumperConfiguration( new Guid( "a0f6f467-c4b7-40ce-85f9-e335cb452e3d" ),
																			0,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 77, Star value 1.
			TachoJumper31 = new VirtualJumper( new Guid( "fc30968b-254f-4f9b-892b-de691d09758f" ),
											   77,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "2903aaa3-43ad-4bbd-8ec0-3353eaddf3d6" ) ),
												   new JumperConfiguration( new Guid( "a3fdc05c-3655-4466-bbe1-d619bb0663f8" ),
																			1,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 78, Star value 2.
			TachoJumper32 = new VirtualJumper( new Guid( "7174bcdd-a363-4136-b636-ff80e0548a94" ),
											   78,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "66f29d75-8fb4-4ea5-accc-fd027452fe81" ) ),
												   new JumperConfiguration( new Guid( "2d8018ca-7103-425b-b7fc-88d3f8f69c8f" ),
																			2,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 79, Star value 3.
			TachoJumper33 = new VirtualJumper( new Guid( "dfd7ab36-2024-4f2f-8ec8-c30ef23ce26d" ),
											   79,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "f59a91ef-0d04-47bb-80d0-d522961b2b04" ) ),
												   new JumperConfiguration( new Guid( "96192c45-c7d2-4cdd-aa32-f91b2c305501" ),
																			3,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 80, Star value 4.
			TachoJumper34 = new VirtualJumper( new Guid( "4aa73bf4-3aee-4595-9e92-146783e94aa7" ),
											   80,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "5df69358-f759-4f14-a268-6d09e34e570a" ) ),
												   new JumperConfiguration( new Guid( "46f89093-1a14-4d2c-a832-f6dbea266a25" ),
																			4,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 81, Star value 5. This ends channel 3's block of 76–81.
			TachoJumper35 = new VirtualJumper( new Guid( "4326117d-b14d-4c85-a438-9be6db7fafbc" ),
											   81,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "360c20b2-16a3-4b94-93a5-6320182969de" ) ),
												   new JumperConfiguration( new Guid( "a78344f3-0cfc-41ac-9241-7ffa780197fa" ),
																			5,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Channel 4 begins: index 64 + 6·3 + 0 = 82, Star value 0.
			TachoJumper40 = new VirtualJumper( new Guid( "cb22c75c-e846-4e9e-929b-74ae609b2a7e" ),
											   82,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "b228c7ae-efa8-4ce7-afcb-e30da1979c8e" ) ),
												   new JumperConfiguration( new Guid( "b1774aaa-ab20-4581-b276-1f7d8765c081" ),
																			0,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 83, Star value 1.
			TachoJumper41 = new VirtualJumper( new Guid( "909972f1-0168-4671-b44c-b8dbdf533b2a" ),
											   83,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "02084f0e-1b5a-43df-8861-6e11bff40c21" ) ),
												   new JumperConfiguration( new Guid( "9526a4d0-0902-4d19-9ceb-8a135c1d3ab3" ),
																			1,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 84, Star value 2.
			TachoJumper42 = new VirtualJumper( new Guid( "4fc6bcea-a84d-4fbc-816b-c6b4aec17f28" ),
											   84,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "fbb5a628-7862-4565-807f-8faf2b433c7b" ) ),
												   new JumperConfiguration( new Guid( "ca71002f-741c-4560-a54c-4014ce1cc3d2" ),
																			2,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 85, Star value 3.
			TachoJumper43 = new VirtualJumper( new Guid( "623a2fa3-ba36-4a49-8fab-61cfd5d65844" ),
											   85,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "93d43a48-365c-465b-94d7-c5245988d706" ) ),
												   new JumperConfiguration( new Guid( "8ef81f0b-1979-49f3-9417-f635d92d9e14" ),
																			3,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 86, Star value 4.
			TachoJumper44 = new VirtualJumper( new Guid( "3e13350b-84c7-4da2-9a49-718371515bf6" ),
											   86,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "74078efa-8fbf-472c-9f16-e475b0388272" ) ),
												   new JumperConfiguration( new Guid( "6c6fa804-34a8-4ae2-9c63-041c94401b25" ),
																			4,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Index 87, Star value 5, the highest index used. The 24 tacho jumpers fill 64–87
			// without a gap, directly after the dynamic jumpers' 0–63.
			TachoJumper45 = new VirtualJumper( new Guid( "ffeda464-9002-437d-a327-f52b6536f97e" ),
											   87,
											   new[]
											   {
												   // Pas de ConnectionType = busType = Neant --> Not connected
												   new JumperConfiguration( new Guid( "f7cb8c1c-c91d-41e9-b1ef-448bd9babc8e" ) ),
												   new JumperConfiguration( new Guid( "76f2ebdd-ac7d-4830-a8c8-c787c59e2626" ),
																			5,
																			ConnectionType.Star,
																			BusType.XmxTachoOutput )
											   } );

			// Dynamic jumpers follow one rule. For JumperCCYZ, the index is 4·(CC−1) + 2·Y + Z and
			// the Wire value is (CC−1) + 16·Y + 32·Z. Here CC=01, Y=0 and Z=0 give index 0 and
			// value 0. Unlike the tacho jumpers, the connected entry uses ConnectionType.Wire and
			// BusType.XmxDynamic.
			Jumper0100 = new VirtualJumper( new Guid( "f6a39b5c-e731-45d8-865f-ae7870aac5d8" ),
											0,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "e13979fc-36aa-41c4-8363-836b47b5a221" ) ),
												new JumperConfiguration( new Guid( "076aeec9-f962-4a28-8d66-350e9f345ba2" ),
																		 0,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// CC=01, Y=0, Z=1: index 0 + 0 + 1 = 1 and value 0 + 0 + 32 = 32. Together with
			// Jumper0100, it forms channel 1's first configuration pair in DataJumperMatrix.
			Jumper0101 = new VirtualJumper( new Guid( "76ece541-f370-49f1-8cc9-51ea6a011259" ),
											1,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "62ab525b-6ccf-45e8-814f-e1d7b487ce36" ) ),
												new JumperConfiguration( new Guid( "ea52c5dd-d0d8-4eeb-aa2c-d0b7b1542113" ),
																		 32,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// CC=01, Y=1, Z=0: index 2 and value 16. The drop from 32 to 16 shows that Wire values
			// do not follow index order, because Y adds 16 while Z adds 32.
			Jumper0110 = new VirtualJumper( new Guid( "619e87e1-5e2e-4473-a520-3dcb7b6ce34c" ),
											2,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "03a27529-0fa6-443f-b57a-f04ecb5d50f3" ) ),
												new JumperConfiguration( new Guid( "f26ca9f4-7a44-4318-8272-c1448ec096f4" ),
																		 16,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );
			// CC=01, Y=1, Z=1: index 3 and value 0 + 16 + 32 = 48, the highest value in channel 1.
			// It pairs with Jumper0110 as the channel's second configuration pair.
			Jumper0111 = new VirtualJumper( new Guid( "63be8a3c-c685-473a-a5be-50065031c486" ),
											3,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "008683ef-67f3-4f76-a452-9acbd5799d59" ) ),
												new JumperConfiguration( new Guid( "a544c4b3-f059-4170-96e2-7cece329dd8c" ),
																		 48,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 2 begins. CC=02 moves the index block to 4–7 (4·1), but the value base rises
			// by only one, so this jumper gets value 1 and not 4.
			Jumper0200 = new VirtualJumper( new Guid( "8a1ffd1d-b0ff-4408-9f53-f86fef8fc95f" ),
											4,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "61755608-ea38-42e7-b9fc-61f40ac1fbe8" ) ),
												new JumperConfiguration( new Guid( "9bd74f92-638e-448b-8a6f-57885ece6ea9" ),
																		 1,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 4 + 0 + 1 = 5, Wire value 1 + 32 = 33.
			Jumper0201 = new VirtualJumper( new Guid( "9929a926-9148-4de3-bbec-5fb7966a091e" ),
											5,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "bc3126ef-308c-41cd-b9e4-7683d6334186" ) ),
												new JumperConfiguration( new Guid( "7f498fc7-c38a-4125-884d-a29a0e55e7af" ),
																		 33,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 6, Wire value 1 + 16 = 17.
			Jumper0210 = new VirtualJumper( new Guid( "a553040e-c380-4e05-8e61-e25cad49d852" ),
											6,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "76d439b9-e707-4d93-a495-3e791ee5ab0d" ) ),
												new JumperConfiguration( new Guid( "179889fb-4908-4a94-8b2d-0f03be670fbe" ),
																		 17,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 7, Wire value 1 + 16 + 32 = 49. This is the last of channel 2's four jumpers.
			Jumper0211 = new VirtualJumper( new Guid( "1cc70b31-94a4-414b-8708-9b601d9b10b4" ),
											7,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "bca34ccf-43b5-42ba-9e7b-a9ddded23ce9" ) ),
												new JumperConfiguration( new Guid( "f31264e3-8b03-4fc8-a374-e3c2cadd6108" ),
																		 49,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 3 begins: index 4·2 = 8, Wire value 2.
			Jumper0300 = new VirtualJumper( new Guid( "2402e741-10d3-4c6f-af27-7865ffb652b5" ),
											8,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "81d9d275-3434-41ae-97fb-be0ce4d079fa" ) ),
												new JumperConfiguration( new Guid( "4c37eda7-bd23-408b-a23e-d05479d022b6" ),
																		 2,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 9, Wire value 2 + 32 = 34.
			Jumper0301 = new VirtualJumper( new Guid( "3da8fba5-1528-4950-90ba-f4fc4eebdfa2" ),
											9,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "39b0ecad-c244-4701-8205-78f9f36a4536" ) ),
												new JumperConfiguration( new Guid( "5d130d35-3d63-4790-8d6b-bbf5f7aef608" ),
																		 34,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 10, Wire value 2 + 16 = 18.
			Jumper0310 = new VirtualJumper( new Guid( "869dc283-c6db-4f69-819e-fccec2257994" ),
											10,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "34c8e10e-246a-4e46-9b78-a4bb20c753c8" ) ),
												new JumperConfiguration( new Guid( "c363a511-b87d-4d40-ab87-590e066e747a" ),
																		 18,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 11, Wire value 2 + 48 = 50.
			Jumper0311 = new VirtualJumper( new Guid( "20bec4bd-e010-4082-a437-f2ec7200e1df" ),
											11,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "96884a8c-ee7e-4889-9299-195b6a844867" ) ),
												new JumperConfiguration( new Guid( "7ca31a87-4dab-4d11-9d84-947a0258f862" ),
																		 50,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 4 begins: index 12, Wire value 3.
			Jumper0400 = new VirtualJumper( new Guid( "b1285583-fabe-40f4-8fc7-d8d8cc100a7e" ),
											12,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "5adf6fc9-50c8-4483-8e42-128343fd6bb7" ) ),
												new JumperConfiguration( new Guid( "d3e38ec3-204f-476f-9328-f07087feb4b9" ),
																		 3,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 13, Wire value 35.
			Jumper0401 = new VirtualJumper( new Guid( "88aee49c-9d50-4c46-9b1f-054c45d68ed3" ),
											13,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "b7169575-b592-4424-8409-f958c268f1f8" ) ),
												new JumperConfiguration( new Guid( "99012b72-1923-455d-a4d0-f8476e7402b3" ),
																		 35,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 14, Wire value 19.
			Jumper0410 = new VirtualJumper( new Guid( "ab99317b-4cd3-4b52-8abe-e108fabd65a6" ),
											14,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "9f4ebec6-66e4-4658-98ad-79dffa277b60" ) ),
												new JumperConfiguration( new Guid( "6ee98908-08f7-4ec9-8e1d-cf873975b340" ),
																		 19,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 15, Wire value 51. This ends channel 4's block of 12–15.
			Jumper0411 = new VirtualJumper( new Guid( "efc00088-0eaf-478d-a3d2-36ea3cf82905" ),
											15,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "3a167b90-71d6-4f6b-97fb-070d7e166e89" ) ),
												new JumperConfiguration( new Guid( "6df24dac-d15c-4082-9baf-c4177b1bd1c6" ),
																		 51,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			Jumper0500 = new VirtualJumper( new Guid( "axxac0a7-7a77-4a44-8219-9b09967836a3b" ),
											16,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "fd520504-0722-4b2e-ae80-0999855d3e69" ) ),
												new JumperConfiguration( new Guid( "10824a1f-aee5-4407-8bc7-9c9111a7ca35" ),
																		 4,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 17, Wire value 4 + 32 = 36. It is the partner of Jumper0500 in channel 5's
			// first configuration pair.
			Jumper0501 = new VirtualJumper( new Guid( "def65dd0-f6d3-420f-a5e9-b062c0779791" ),
											17,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "043b0ca6-5c0f-4aa7-b0d4-88929eae516d" ) ),
												new JumperConfiguration( new Guid( "7412b051-9c97-4b9d-86c8-9bd5a93818f8" ),
																		 36,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 18, Wire value 4 + 16 = 20.
			Jumper0510 = new VirtualJumper( new Guid( "bb74bfca-4ccb-4140-9112-139e8fad6573" ),
											18,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "42c4f225-c96d-43c0-8bf6-5a1f9ee699cf" ) ),
												new JumperConfiguration( new Guid( "f34b2125-7627-4d6d-bd3d-406b83ab8b42" ),
																		 20,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 19, Wire value 4 + 48 = 52.
			Jumper0511 = new VirtualJumper( new Guid( "b0e9f0dd-0d33-4530-97b1-7584afef94de" ),
											19,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "0de51857-0132-4394-8bc3-3248ac806cc1" ) ),
												new JumperConfiguration( new Guid( "ca30c71e-d980-447a-8da0-660245603f79" ),
																		 52,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 6 begins: index 20, Wire value 5.
			Jumper0600 = new VirtualJumper( new Guid( "e29594a5-1cf3-41cd-ab10-ceae964e1de2" ),
											20,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "f0204460-8b56-4cc2-89e7-7993061d8ab8" ) ),
												new JumperConfiguration( new Guid( "202b8ab4-121f-4b6d-90d1-1ce4b6975bf4" ),
																		 5,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 21, Wire value 37.
			Jumper0601 = new VirtualJumper( new Guid( "9f16c10a-5b00-4a38-9585-64d3d8a40183" ),
											21,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "170f318c-55f0-46e3-b32e-a697c4884b23" ) ),
												new JumperConfiguration( new Guid( "41e98043-7e3e-4f14-860d-dd69b2f53fbe" ),
																		 37,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 22, Wire value 21.
			Jumper0610 = new VirtualJumper( new Guid( "490d2f75-69d9-46e3-b0ff-e9c902756b44" ),
											22,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "0d80c0cd-f701-4de7-88e8-ede283ad9ed0" ) ),
												new JumperConfiguration( new Guid( "09c81fcf-0657-49ee-a3ae-4ee00ffeedfd" ),
																		 21,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 23, Wire value 53.
			Jumper0611 = new VirtualJumper( new Guid( "76cf267a-c76e-4993-b0b7-863e424ed9a8" ),
											23,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "3e1b244c-ba9a-4fef-b9ac-f556145c6e80" ) ),
												new JumperConfiguration( new Guid( "6703f67b-e0d5-4172-9827-e19f4f709b4e" ),
																		 53,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 7 begins: index 24, Wire value 6.
			Jumper0700 = new VirtualJumper( new Guid( "d7009974-da32-4431-84fa-b7c20d1cc5b9" ),
											24,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "73cb959f-ec36-4697-942c-5f3f4c5b2d48" ) ),
												new JumperConfiguration( new Guid( "be8a77f8-6286-4dfc-8c99-fb3ee517d68b" ),
																		 6,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 25, Wire value 38.
			Jumper0701 = new VirtualJumper( new Guid( "ff9aba9e-f23c-4b13-8fcd-39c7f127d5cf" ),
											25,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "9f76b01d-0f39-40be-873b-ab16eec5c200" ) ),
												new JumperConfiguration( new Guid( "c111b55f-31c1-455f-9981-4cc6994729c6" ),
																		 38,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 26, Wire value 22.
			Jumper0710 = new VirtualJumper( new Guid( "d84dff6b-edf8-44e7-a61e-e6730af5e287" ),
											26,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "7e78f386-26f4-4d88-9adf-e7bd27e8d02a" ) ),
												new JumperConfiguration( new Guid( "3054d593-2688-469b-846f-0e60c1b53278" ),
																		 22,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 27, Wire value 54.
			Jumper0711 = new VirtualJumper( new Guid( "81c1fac1-9ed5-4b1c-b6d0-9368e9bcf727" ),
											27,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "670c2f6d-ec90-4aee-8c5e-9ea2e42eb9bc" ) ),
												new JumperConfiguration( new Guid( "ab56b69a-666a-479d-a3d3-f6f66f3de698" ),
																		 54,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 8 begins: index 28, Wire value 7.
			Jumper0800 = new VirtualJumper( new Guid( "5c26b801-6de8-4537-8480-79d31c38a7d6" ),
											28,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "bc42a5d6-1428-4535-9663-4bcff5f76608" ) ),
												new JumperConfiguration( new Guid( "5714dc2f-1ef3-45d1-894e-6ad98d4eda77" ),
																		 7,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 29, Wire value 39.
			Jumper0801 = new VirtualJumper( new Guid( "d9c24ff0-217d-4a70-ac87-e6ff9f009acb" ),
											29,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "51ee3bc4-3fe7-40ff-a2a6-cd0cd9497da2" ) ),
												new JumperConfiguration( new Guid( "c824cf9d-8cde-47c0-8ec6-ca76ba9d041d" ),
																		 39,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 30, Wire value 23.
			Jumper0810 = new VirtualJumper( new Guid( "6feccca4-4a6d-4fd1-8af1-532cc7028f4b" ),
											30,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "578cb065-f2d4-4a5f-b08f-c2efcd6c7fce" ) ),
												new JumperConfiguration( new Guid( "4c3e5653-bedf-4c70-8a33-507966cec756" ),
																		 23,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 31, Wire value 55. This closes the first eight channels, whose values are 0–7
			// plus 16, 32 or 48.
			Jumper0811 = new VirtualJumper( new Guid( "8809610c-c692-4bf4-9166-f3f03ed7cce7" ),
											31,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "a2256bbd-d63f-449b-9ce3-bfed3cddb528" ) ),
												new JumperConfiguration( new Guid( "1c2a20a7-1b6b-409a-88f9-0ac95b275eec" ),
																		 55,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 9 begins: index 4·8 = 32, Wire value 8.
			Jumper0900 = new VirtualJumper( new Guid( "2412e968-97ee-4f66-9862-07b2ddc1de5a" ),
											32,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "664aa16a-5357-4b0f-a314-166da1febaa6" ) ),
												new JumperConfiguration( new Guid( "2e529e22-ce27-4997-98de-a6b593157621" ),
																		 8,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 33, Wire value 40.
			Jumper0901 = new VirtualJumper( new Guid( "d4b40a34-3dd4-4262-9886-de3105b753e8" ),
											33,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "58f2fcf0-a9e8-4e98-a8a0-32a8dbf03241" ) ),
												new JumperConfiguration( new Guid( "2ed62623-0b6a-4938-9a79-62eee8a281f2" ),
																		 40,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 34, Wire value 24.
			Jumper0910 = new VirtualJumper( new Guid( "17b54bde-e3ec-4b51-9a36-7f5fd59fd18f" ),
											34,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "205dc0cd-6b7c-40c7-8571-8fefc4b5b622" ) ),
												new JumperConfiguration( new Guid( "f1113eae-5043-4b1d-b293-883f4cee800b" ),
																		 24,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );
			// Index 35, Wire value 56.
			Jumper0911 = new VirtualJumper( new Guid( "c9b411c0-aae1-422b-9283-c5ce25e51d9a" ),
											35,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "e3c5f196-34d3-4ef9-8715-5d2c48b8b339" ) ),
												new JumperConfiguration( new Guid( "7b8152f2-bbe5-4de7-8f69-c6c37238a0a0" ),
																		 56,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );


			// Channel 10 begins: index 36, Wire value 9.
			Jumper1000 = new VirtualJumper( new Guid( "dd8224ce-4e16-45df-a264-e1d9b014f143" ),
											36,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "9b394522-a1a7-4b10-a17b-58af769848b6" ) ),
												new JumperConfiguration( new Guid( "fa428801-d294-4fbd-9b11-ce8f5a201adb" ),
																		 9,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 37, Wire value 41.
			Jumper1001 = new VirtualJumper( new Guid( "01ca7c86-d15d-41d9-9897-e7178187472a" ),
											37,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "231fdb30-dbaa-427a-aab6-ce34482a0972" ) ),
												new JumperConfiguration( new Guid( "ac8577d0-5b24-4917-9e0a-8e2b45af42b9" ),
																		 41,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 38, Wire value 25.
			Jumper1010 = new VirtualJumper( new Guid( "32fd5b8a-096a-41f3-9557-15d4255295c6" ),
											38,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "d427b371-ccb6-40b4-8d03-4593dbb80b29" ) ),
												new JumperConfiguration( new Guid( "28e8c544-f971-4911-9bf5-95534ecf70da" ),
																		 25,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 39, Wire value 57.
			Jumper1011 = new VirtualJumper( new Guid( "3e038ab5-7d76-449e-9d28-d5cc0e991a87" ),
											39,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "ec5410bf-f82d-41dc-9654-2aadf4868f61" ) ),
												new JumperConfiguration( new Guid( "f5661837-ae78-4464-8d70-65b74b29ddb3" ),
																		 57,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 11 begins: index 40, Wire value 10.
			Jumper1100 = new VirtualJumper( new Guid( "4ed7bf5e-55f4-40c0-8704-b48751e1ed5c" ),
											40,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "6fff5f39-1fd6-45c2-bc38-cb6c745babf5" ) ),
												new JumperConfiguration( new Guid( "e48aadc0-82ce-4a28-8cdf-5f07acd64ab3" ),
																		 10,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 41, Wire value 42.
			Jumper1101 = new VirtualJumper( new Guid( "d40b9108-34eb-4f34-a6de-c4cb9849875b" ),
											41,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "904ed83c-1a04-4424-bfb3-42436a502a14" ) ),
												new JumperConfiguration( new Guid( "cd3f0644-1de3-4ced-896c-99200979f90a" ),
																		 42,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 42, Wire value 26.
			Jumper1110 = new VirtualJumper( new Guid( "035cc53a-4fcf-4bbf-8038-3dab1a67bb15" ),
											42,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "3c7d81a6-c328-4af3-9933-a8d8a07ecc1c" ) ),
												new JumperConfiguration( new Guid( "bca4cf95-50c4-45db-b0af-5829c747968d" ),
																		 26,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 43, Wire value 58.
			Jumper1111 = new VirtualJumper( new Guid( "6cfa3000-69e1-4dc9-8c64-899e416dedd6" ),
											43,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "ad41df9a-a966-465d-9dbd-b4f65125f83c" ) ),
												new JumperConfiguration( new Guid( "aa18266a-7f26-494a-91c7-3c3298df7e18" ),
																		 58,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 12 begins: index 44, Wire value 11.
			Jumper1200 = new VirtualJumper( new Guid( "7aa86990-239b-4429-8958-684f081de818" ),
											44,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "6a941e7b-4dd0-403b-8201-cffaa7178bc3" ) ),
												new JumperConfiguration( new Guid( "fe2a9f34-095f-4ccf-8acc-5e0ef741d956" ),
																		 11,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 45, Wire value 43.
			Jumper1201 = new VirtualJumper( new Guid( "64099879-c88a-4975-9d80-881cb4de05b1" ),
											45,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "3f1fa087-ca9b-456a-9452-00e31f217cb2" ) ),
												new JumperConfiguration( new Guid( "646237c7-6b24-4fe0-8d53-8efe664b426b" ),
																		 43,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 46, Wire value 27.
			Jumper1210 = new VirtualJumper( new Guid( "5036becf-f69b-449f-b5a1-218a0ee38c55" ),
											46,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "b30aae3d-411d-40ac-b060-029f54b3c0d0" ) ),
												new JumperConfiguration( new Guid( "9dee7158-a06b-4d89-b530-4aa43e9ac7d8" ),
																		 27,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 47, Wire value 59.
			Jumper1211 = new VirtualJumper( new Guid( "be468d3f-0b01-4606-9993-64ad26003578" ),
											47,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "ea6ef1c6-f72a-4573-b169-55a98c81e320" ) ),
												new JumperConfiguration( new Guid( "7e37fce3-b6a4-4f71-a9e7-7fdd0bbbe39c" ),
																		 59,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 13 begins: index 48, Wire value 12.
			Jumper1300 = new VirtualJumper( new Guid( "eac19723-fa99-4769-9c95-37a81f73d97f" ),
											48,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "373970fe-f251-4dab-aed3-3b08c3f74707" ) ),
												new JumperConfiguration( new Guid( "0b439c65-11fb-4f8b-9e1d-818b5067a77f" ),
																		 12,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 49, Wire value 44.
			Jumper1301 = new VirtualJumper( new Guid( "d7ecdb5e-8ec7-4d74-844a-7ea68f3862b8" ),
											49,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "50f9f8c9-8e08-4b40-8dac-0a6963ceaafc" ) ),
												new JumperConfiguration( new Guid( "556f292c-1f43-40a4-a666-3d54c2136e49" ),
																		 44,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 50, Wire value 28.
			Jumper1310 = new VirtualJumper( new Guid( "2bfb059e-355a-4aa0-986e-8a836ff4a4f5" ),
											50,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "0fdaa4e5-1195-4ad8-9bbc-945bd3c37267" ) ),
												new JumperConfiguration( new Guid( "046bd374-633a-49b3-bb08-a0401dd42d6a" ),
																		 28,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 51, Wire value 60.
			Jumper1311 = new VirtualJumper( new Guid( "2edbf2c4-97b9-49a5-917c-0c916fae3f49" ),
											51,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "6706e92d-3ce5-4c55-b567-51fd4c30c33d" ) ),
												new JumperConfiguration( new Guid( "6038bbe9-223e-4de2-a62a-fa7a254274fe" ),
																		 60,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 14 begins: index 52, Wire value 13.
			Jumper1400 = new VirtualJumper( new Guid( "ce2d94f6-9fba-4608-ba6d-24b3459b7351" ),
											52,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "bcc1f23d-aeac-4e76-8e73-6a54e4d0fc7f" ) ),
												new JumperConfiguration( new Guid( "928c09e9-7c3e-4ebb-88e5-d24bf69b3036" ),
																		 13,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 53, Wire value 45.
			Jumper1401 = new VirtualJumper( new Guid( "f9adab79-b0a7-45fd-bfe1-074f3d5b934f" ),
											53,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "22496749-72bf-4fe1-b2e3-4c8c537ef504" ) ),
												new JumperConfiguration( new Guid( "a6b186ea-7936-4196-94b0-1cdaa43fd79a" ),
																		 45,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 54, Wire value 29.
			Jumper1410 = new VirtualJumper( new Guid( "8b6b184d-f083-4dcf-a685-24ab6e96d8fb" ),
											54,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "f8e403cf-cfb9-4b69-8999-2ffbccd002ce" ) ),
												new JumperConfiguration( new Guid( "7d28e172-f62a-4b5a-aee7-f94ed98f57a5" ),
																		 29,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 55, Wire value 61.
			Jumper1411 = new VirtualJumper( new Guid( "68c8c614-110f-411c-a61b-0b04b68a9a69" ),
											55,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "3db2b33f-ebcb-4d53-b8cd-bcd0ae42585b" ) ),
												new JumperConfiguration( new Guid( "06afb8cb-634d-4bcf-933b-d9e459a730ee" ),
																		 61,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 15 begins: index 56, Wire value 14.
			Jumper1500 = new VirtualJumper( new Guid( "be69b835-1ded-4331-bc58-57e9fb63b592" ),
											56,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "8ce7ff7d-1c41-46e3-9e4a-8cd78bf0f5fd" ) ),
												new JumperConfiguration( new Guid( "55c5d8a6-7041-49cf-bf14-0883f22d16b6" ),
																		 14,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 57, Wire value 46.
			Jumper1501 = new VirtualJumper( new Guid( "f50d426b-ef88-457e-bf24-fb4e0cebcc58" ),
											57,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "f1c61a24-5871-4d01-8d0b-c411579e65c5" ) ),
												new JumperConfiguration( new Guid( "c607347c-9ab9-4734-9a68-8e538c200dcd" ),
																		 46,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 58, Wire value 30.
			Jumper1510 = new VirtualJumper( new Guid( "1ec8e83b-af57-413e-ae6c-950fd195d482" ),
											58,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "b8d11d9a-aed7-468e-9391-74237ac8f26c" ) ),
												new JumperConfiguration( new Guid( "cc0368a8-c898-4bca-ac82-e595465b801f" ),
																		 30,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 59, Wire value 62.
			Jumper1511 = new VirtualJumper( new Guid( "762f0faa-7f20-492b-9024-a2f5ab837f61" ),
											59,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "a32e0cb3-c7aa-4ecf-9fd9-43b14ef24961" ) ),
												new JumperConfiguration( new Guid( "717da91c-0914-44e9-af78-06a63189b033" ),
																		 62,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Channel 16 begins: index 4·15 = 60, Wire value 15.
			Jumper1600 = new VirtualJumper( new Guid( "e0034f38-e4be-4aa9-b7b1-160cd64488fc" ),
											60,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "ff7538d8-65f6-4f26-84d1-72e9eb57e856" ) ),
												new JumperConfiguration( new Guid( "16ea479e-2033-427f-82e5-a92d7434ce36" ),
																		 15,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 61, Wire value 15 + 32 = 47.
			Jumper1601 = new VirtualJumper( new Guid( "71aabe61-9f9d-4125-a907-cb501028143d" ),
											61,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "20fe6805-f49c-49b5-8d94-c300015dd5a0" ) ),
												new JumperConfiguration( new Guid( "b27cff65-3dd3-4b99-8b06-748de9579ac0" ),
																		 47,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 62, Wire value 15 + 16 = 31.
			Jumper1610 = new VirtualJumper( new Guid( "5b3f9e21-7c4a-4d8e-9f12-a6c0d3e4b781" ),
											62,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "c1599ae5-8af9-4641-9804-5c2ae7c8192a" ) ),
												new JumperConfiguration( new Guid( "8e4d2c17-3a9b-4f60-b5d8-1c7e2f9a0b46" ),
																		 31,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Index 63, Wire value 15 + 16 + 32 = 63. Across the 64 dynamic jumpers, each index
			// 0–63 and each Wire value 0–63 occurs exactly once. Index equals value only here and
			// in Jumper0100.
			Jumper1611 = new VirtualJumper( new Guid( "ce11f7e9-ca02-41b1-8a0c-8535f8871adf" ),
											63,
											new[]
											{
												// Pas de ConnectionType = busType = Neant --> Not connected
												new JumperConfiguration( new Guid( "a47f1001-1a66-4dac-ab00-877f4049b050" ) ),
												new JumperConfiguration( new Guid( "9448f2c6-55bd-440f-874e-152dbcc47987" ),
																		 63,
																		 ConnectionType.Wire,
																		 BusType.XmxDynamic )
											} );

			// Lists all 88 jumpers, the 64 dynamic ones in channel order followed by the 24 tacho
			// ones, even though the tacho jumpers were built first. A VirtualJumper can be placed
			// in a List<Jumper>, so each entry is the same instance the matching property returns.
			// This line must run after every jumper assignment above, or the list would hold
			// nulls.
			Jumpers = new List<Jumper>()
							  {
								Jumper0100,
								Jumper0101,
								Jumper0110,
								Jumper0111,
								Jumper0200,
								Jumper0201,
								Jumper0210,
								Jumper0211,
								Jumper0300,
								Jumper0301,
								Jumper0310,
								Jumper0311,
								Jumper0400,
								Jumper0401,
								Jumper0410,
								Jumper0411,
								Jumper0500,
								Jumper0501,
								Jumper0510,
								Jumper0511,
								Jumper0600,
								Jumper0601,
								Jumper0610,
								Jumper0611,
								Jumper0700,
								Jumper0701,
								Jumper0710,
								Jumper0711,
								Jumper0800,
								Jumper0801,
								Jumper0810,
								Jumper0811,
								Jumper0900,
								Jumper0901,
								Jumper0910,
								Jumper0911,
								Jumper1000,
								Jumper1001,
								Jumper1010,
								Jumper1011,
								Jumper1100,
								Jumper1101,
								Jumper1110,
								Jumper1111,
								Jumper1200,
								Jumper1201,
								Jumper1210,
								Jumper1211,
								Jumper1300,
								Jumper1301,
								Jumper1310,
								Jumper1311,
								Jumper1400,
								Jumper1401,
								Jumper1410,
								Jumper1411,
								Jumper1500,
								Jumper1501,
								Jumper1510,
								Jumper1511,
								Jumper1600,
								Jumper1601,
								Jumper1610,
								Jumper1611,
								TachoJumper10,
								TachoJumper11,
								TachoJumper12,
								TachoJumper13,
								TachoJumper14,
								TachoJumper15,
								TachoJumper20,
								TachoJumper21,
								TachoJumper22,
								TachoJumper23,
								TachoJumper24,
								TachoJumper25,
								TachoJumper30,
								TachoJumper31,
								TachoJumper32,
								TachoJumper33,
								TachoJumper34,
								TachoJumper35,
								TachoJumper40,
								TachoJumper41,
								TachoJumper42,
								TachoJumper43,
								TachoJumper44,
								TachoJumper45,
							  };

//--------------------- Dynamic Input Identifiers -------------------------
			DynamicInputChannel1 = new InputOutputIdentifier( new Guid( "b0e5299d-b618-4d09-8b6f-5c564bdfacf1" ) );
			// Identifier of the second dynamic group, with Jumper0200–Jumper0211, indices 4–7 and
			// Wire values 1, 33, 17, 49.
			DynamicInputChannel2 = new InputOutputIdentifier( new Guid( "623b0db5-7ca0-4d06-8689-df1a6c98f619" ) );
			// Third group: indices 8–11, Wire values 2, 34, 18, 50.
			DynamicInputChannel3 = new InputOutputIdentifier( new Guid( "603d1698-8d4c-420c-a466-6b3bb8fc66a6" ) );
			// Fourth group: indices 12–15, Wire values 3, 35, 19, 51.
			DynamicInputChannel4 = new InputOutputIdentifier( new Guid( "7de34fe1-6f3b-4bf4-8068-6fd0c519939e" ) );
			// Fifth group: indices 16–19, Wire values 4, 36, 20, 52.
			DynamicInputChannel5 = new InputOutputIdentifier( new Guid( "f52c468b-003c-465a-809b-4d8952fcdfda" ) );
			// Sixth group: indices 20–23, Wire values 5, 37, 21, 53.
			DynamicInputChannel6 = new InputOutputIdentifier( new Guid( "35a281f9-09b0-4a9c-a4c0-0d08de0dada8" ) );
			// Seventh group: indices 24–27, Wire values 6, 38, 22, 54.
			DynamicInputChannel7 = new InputOutputIdentifier( new Guid( "76bebf8a-dc44-4133-818b-3b03afe34cb5" ) );
			// Eighth group: indices 28–31, Wire values 7, 39, 23, 55.
			DynamicInputChannel8 = new InputOutputIdentifier( new Guid( "f652ec15-7f86-4d36-b698-28ee31927256" ) );
			// Ninth group: indices 32–35, Wire values 8, 40, 24, 56.
			DynamicInputChannel9 = new InputOutputIdentifier( new Guid( "abd52f33-b5b5-4bcd-a49d-b0f90403b644" ) );
			// Tenth group: indices 36–39, Wire values 9, 41, 25, 57.
			DynamicInputChannel10 = new InputOutputIdentifier( new Guid( "451fe4b8-7473-442a-9d04-d2afd89a73f9" ) );
			// Eleventh group: indices 40–43, Wire values 10, 42, 26, 58.
			DynamicInputChannel11 = new InputOutputIdentifier( new Guid( "2c2170e5-501e-4818-992f-0f7e2081ce69" ) );
			// Twelfth group: indices 44–47, Wire values 11, 43, 27, 59.
			DynamicInputChannel12 = new InputOutputIdentifier( new Guid( "4c2752df-1ed8-4792-9d98-4b81f80ddf76" ) );
			// Thirteenth group: indices 48–51, Wire values 12, 44, 28, 60.
			DynamicInputChannel13 = new InputOutputIdentifier( new Guid( "85ad1656-9132-4a3b-9328-a4ab895bba84" ) );
			// Fourteenth group: indices 52–55, Wire values 13, 45, 29, 61.
			DynamicInputChannel14 = new InputOutputIdentifier( new Guid( "93c59fee-490d-40a2-b048-f130614872b7" ) );
			// Fifteenth group: indices 56–59, Wire values 14, 46, 30, 62.
			DynamicInputChannel15 = new InputOutputIdentifier( new Guid( "27030ba9-e9b8-4b34-803d-2c6677ec44c8" ) );
			// Sixteenth and last group: indices 60–63, Wire values 15, 47, 31, 63.
			DynamicInputChannel16 = new InputOutputIdentifier( new Guid( "b01968b2-d094-44da-bfa3-31c6e9a0f1a5" ) );

			// Position N−1 holds channel N, the same order as the groups in DataJumperMatrix. The
			// initializer reads the sixteen properties, so it has to follow their assignments. The
			// getter returns this one array instance every time, so any element written through it
			// is seen by every caller.
			DynamicInputChannels = new InputOutputIdentifier[]
			{
			  DynamicInputChannel1,
			  DynamicInputChannel2,
			  DynamicInputChannel3,
			  DynamicInputChannel4,
			  DynamicInputChannel5,
			  DynamicInputChannel6,
			  DynamicInputChannel7,
			  DynamicInputChannel8,
			  DynamicInputChannel9,
			  DynamicInputChannel10,
			  DynamicInputChannel11,
			  DynamicInputChannel12,
			  DynamicInputChannel13,
			  DynamicInputChannel14,
			  DynamicInputChannel15,
			  DynamicInputChannel16,
			};

//-------------------------------------------------------------------------
// Tacho	
			TachoInputChannel1 = new InputOutputIdentifier( new Guid( "41e0ace8-cf3d-4e1a-9134-7ed418ab8acd" ) );
			// Heads the second tacho group, TachoJumper20–TachoJumper25, with indices 70–75 and
			// Star values 0–5.
			TachoInputChannel2 = new InputOutputIdentifier( new Guid( "40992927-403f-430c-970b-2f646e5b140b" ) );
			// Third tacho group: TachoJumper30–TachoJumper35, indices 76–81.
			TachoInputChannel3 = new InputOutputIdentifier( new Guid( "72b42a4b-dd33-45c1-b2b6-01747536c6eb" ) );
			// Fourth tacho group: TachoJumper40–TachoJumper45, indices 82–87.
			TachoInputChannel4 = new InputOutputIdentifier( new Guid( "09ce4e59-7556-404b-a682-ba4f9b575a8a" ) );

			// Position A−1 holds tacho channel A, for A from 1 to 4. As with DynamicInputChannels,
			// the getter always returns this same array instance.
			TachoInputChannel = new InputOutputIdentifier[]
			{
				TachoInputChannel1,
				TachoInputChannel2,
				TachoInputChannel3,
				TachoInputChannel4
			};

//-------------------------------------------------------------------------
// Tacho	
			TachoJumperMatrix = new JumperMatrix( ConnectionType.Star,
									new List<JumperGroup>
											{
												new JumperGroup( TachoInputChannel1,
																 new VirtualJumper[]
																  {
																	TachoJumper10,
																	TachoJumper11,
																	TachoJumper12,
																	TachoJumper13,
																	TachoJumper14,
																	TachoJumper15,
																  },
																new IList<JumperConfiguration>[]
																  {
																	new []{ TachoJumper10.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper11.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper12.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper13.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper14.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper15.GetConfiguration( ConnectionType.Star ) },
																  }),
												new JumperGroup( TachoInputChannel2,
																 new VirtualJumper[]
																  {
																	TachoJumper20,
																	TachoJumper21,
																	TachoJumper22,
																	TachoJumper23,
																	TachoJumper24,
																	TachoJumper25,
																  },
																new IList<JumperConfiguration>[]
																  {
																	new []{ TachoJumper20.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper21.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper22.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper23.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper24.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper25.GetConfiguration( ConnectionType.Star ) },
																  }),
												new JumperGroup( TachoInputChannel3,
																 new VirtualJumper[]
																  {
																	TachoJumper30,
																	TachoJumper31,
																	TachoJumper32,
																	TachoJumper33,
																	TachoJumper34,
																	TachoJumper35,
																  },
																new IList<JumperConfiguration>[]
																  {
																	new []{ TachoJumper30.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper31.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper32.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper33.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper34.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper35.GetConfiguration( ConnectionType.Star ) },
																  }),
												new JumperGroup( TachoInputChannel4,
																 new VirtualJumper[]
																  {
																	TachoJumper40,
																	TachoJumper41,
																	TachoJumper42,
																	TachoJumper43,
																	TachoJumper44,
																	TachoJumper45,
																  },
																new IList<JumperConfiguration>[]
																  {
																	new []{ TachoJumper40.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper41.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper42.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper43.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper44.GetConfiguration( ConnectionType.Star ) },
																	new []{ TachoJumper45.GetConfiguration( ConnectionType.Star ) },
																  })
											} );

//-------------------------------------------------------------------------
			//Dynamic
			var dynamicGroups = new List<JumperGroup>
								  {
									new JumperGroup( DynamicInputChannel1,
													 new VirtualJumper[]
													  {
														Jumper0100,
														Jumper0101,
														Jumper0110,
														Jumper0111
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0100.GetConfiguration( ConnectionType.Wire ),
															    Jumper0101.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0110.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0111.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel2,
													 new VirtualJumper[]
													  {
														Jumper0200,
														Jumper0201,
														Jumper0210,
														Jumper0211
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0200.GetConfiguration( ConnectionType.Wire ),
															    Jumper0201.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0210.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0211.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel3,
													 new VirtualJumper[]
													  {
														Jumper0300,
														Jumper0301,
														Jumper0310,
														Jumper0311
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0300.GetConfiguration( ConnectionType.Wire ),
															    Jumper0301.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0310.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0311.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel4,
													 new VirtualJumper[]
													  {
														Jumper0400,
														Jumper0401,
														Jumper0410,
														Jumper0411
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0400.GetConfiguration( ConnectionType.Wire ),
															    Jumper0401.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0410.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0411.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel5,
													 new VirtualJumper[]
													  {
														Jumper0500,
														Jumper0501,
														Jumper0510,
														Jumper0511
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0500.GetConfiguration( ConnectionType.Wire ),
															    Jumper0501.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0510.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0511.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel6,
													 new VirtualJumper[]
													  {
														Jumper0600,
														Jumper0601,
														Jumper0610,
														Jumper0611
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0600.GetConfiguration( ConnectionType.Wire ),
															    Jumper0601.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0610.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0611.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel7,
													 new VirtualJumper[]
													  {
														Jumper0700,
														Jumper0701,
														Jumper0710,
														Jumper0711
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0700.GetConfiguration( ConnectionType.Wire ),
															    Jumper0701.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0710.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0711.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel8,
													 new VirtualJumper[]
													  {
														Jumper0800,
														Jumper0801,
														Jumper0810,
														Jumper0811
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0800.GetConfiguration( ConnectionType.Wire ),
															    Jumper0801.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0810.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0811.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel9,
													 new VirtualJumper[]
													  {
														Jumper0900,
														Jumper0901,
														Jumper0910,
														Jumper0911
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper0900.GetConfiguration( ConnectionType.Wire ),
															    Jumper0901.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper0910.GetConfiguration( ConnectionType.Wire ),
														    	Jumper0911.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel10,
													 new VirtualJumper[]
													  {
														Jumper1000,
														Jumper1001,
														Jumper1010,
														Jumper1011
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1000.GetConfiguration( ConnectionType.Wire ),
															    Jumper1001.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1010.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1011.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel11,
													 new VirtualJumper[]
													  {
														Jumper1100,
														Jumper1101,
														Jumper1110,
														Jumper1111
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1100.GetConfiguration( ConnectionType.Wire ),
															    Jumper1101.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1110.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1111.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel12,
													 new VirtualJumper[]
													  {
														Jumper1200,
														Jumper1201,
														Jumper1210,
														Jumper1211
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1200.GetConfiguration( ConnectionType.Wire ),
															    Jumper1201.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1210.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1211.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel13,
													 new VirtualJumper[]
													  {
														Jumper1300,
														Jumper1301,
														Jumper1310,
														Jumper1311
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1300.GetConfiguration( ConnectionType.Wire ),
															    Jumper1301.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1310.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1311.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel14,
													 new VirtualJumper[]
													  {
														Jumper1400,
														Jumper1401,
														Jumper1410,
														Jumper1411
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1400.GetConfiguration( ConnectionType.Wire ),
															    Jumper1401.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1410.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1411.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel15,
													 new VirtualJumper[]
													  {
														Jumper1500,
														Jumper1501,
														Jumper1510,
														Jumper1511
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1500.GetConfiguration( ConnectionType.Wire ),
															    Jumper1501.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1510.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1511.GetConfiguration( ConnectionType.Wire ) }
													  }),

									new JumperGroup( DynamicInputChannel16,
													 new VirtualJumper[]
													  {
														Jumper1600,
														Jumper1601,
														Jumper1610,
														Jumper1611
													  },
													 new IList<JumperConfiguration>[]
													  {
														new []{ Jumper1600.GetConfiguration( ConnectionType.Wire ),
															    Jumper1601.GetConfiguration( ConnectionType.Wire ) },

														new []{ Jumper1610.GetConfiguration( ConnectionType.Wire ),
														    	Jumper1611.GetConfiguration( ConnectionType.Wire ) }
													  })
								  };

			// Built with ConnectionType.Wire, the type each dynamic jumper was asked for when its
			// group was made. Each of the 16 groups passes its four jumpers in the order x00, x01,
			// x10, x11 and splits their configurations into two pairs, (x00, x01) and (x10, x11).
			// For channel 3, that gives Wire values 2 and 34 in the first pair and 18 and 50 in
			// the second. This is the constructor's last statement, so DataJumperMatrix is the
			// final property to become non-null.
			DataJumperMatrix = new JumperMatrix( ConnectionType.Wire, dynamicGroups );
		}

		/// <summary>
		/// All jumper for dynamic connection
		/// </summary>
		public static VirtualJumper Jumper0100 { get; }
		/// <summary>
		/// Like every property here, it is get-only and set once by the static constructor, and
		/// reading any of them first runs that constructor. The sixty-four dynamic jumper
		/// properties sit in blocks of four, one block per DataJumperMatrix group.
		/// </summary>
		public static VirtualJumper Jumper0101 { get; }
		public static VirtualJumper Jumper0110 { get; }
		public static VirtualJumper Jumper0111 { get; }
		public static VirtualJumper Jumper0200 { get; }
		public static VirtualJumper Jumper0201 { get; }
		public static VirtualJumper Jumper0210 { get; }
		public static VirtualJumper Jumper0211 { get; }
		public static VirtualJumper Jumper0300 { get; }
		public static VirtualJumper Jumper0301 { get; }
		public static VirtualJumper Jumper0310 { get; }
		public static VirtualJumper Jumper0311 { get; }
		public static VirtualJumper Jumper0400 { get; }
		public static VirtualJumper Jumper0401 { get; }
		public static VirtualJumper Jumper0410 { get; }
		public static VirtualJumper Jumper0411 { get; }
		public static VirtualJumper Jumper0500 { get; }
		public static VirtualJumper Jumper0501 { get; }
		public static VirtualJumper Jumper0510 { get; }
		public static VirtualJumper Jumper0511 { get; }
		public static VirtualJumper Jumper0600 { get; }
		public static VirtualJumper Jumper0601 { get; }
		public static VirtualJumper Jumper0610 { get; }
		public static VirtualJumper Jumper0611 { get; }
		public static VirtualJumper Jumper0700 { get; }
		public static VirtualJumper Jumper0701 { get; }
		public static VirtualJumper Jumper0710 { get; }
		public static VirtualJumper Jumper0711 { get; }
		public static VirtualJumper Jumper0800 { get; }
		public static VirtualJumper Jumper0801 { get; }
		public static VirtualJumper Jumper0810 { get; }
		public static VirtualJumper Jumper0811 { get; }
		public static VirtualJumper Jumper0900 { get; }
		public static VirtualJumper Jumper0901 { get; }
		public static VirtualJumper Jumper0910 { get; }
		public static VirtualJumper Jumper0911 { get; }
		public static VirtualJumper Jumper1000 { get; }
		public static VirtualJumper Jumper1001 { get; }
		public static VirtualJumper Jumper1010 { get; }
		public static VirtualJumper Jumper1011 { get; }
		public static VirtualJumper Jumper1100 { get; }
		public static VirtualJumper Jumper1101 { get; }
		public static VirtualJumper Jumper1110 { get; }
		public static VirtualJumper Jumper1111 { get; }
		public static VirtualJumper Jumper1200 { get; }
		public static VirtualJumper Jumper1201 { get; }
		public static VirtualJumper Jumper1210 { get; }
		public static VirtualJumper Jumper1211 { get; }
		public static VirtualJumper Jumper1300 { get; }
		public static VirtualJumper Jumper1301 { get; }
		public static VirtualJumper Jumper1310 { get; }
		public static VirtualJumper Jumper1311 { get; }
		public static VirtualJumper Jumper1400 { get; }
		public static VirtualJumper Jumper1401 { get; }
		public static VirtualJumper Jumper1410 { get; }
		public static VirtualJumper Jumper1411 { get; }
		public static VirtualJumper Jumper1500 { get; }
		public static VirtualJumper Jumper1501 { get; }
		public static VirtualJumper Jumper1510 { get; }
		public static VirtualJumper Jumper1511 { get; }
		public static VirtualJumper Jumper1600 { get; }
		public static VirtualJumper Jumper1601 { get; }
		public static VirtualJumper Jumper1610 { get; }
		public static VirtualJumper Jumper1611 { get; }

		/// <summary>
		/// All jumpers for Tachos
		/// </summary>
		public static VirtualJumper TachoJumper10 { get; }
		/// <summary>
		/// The tacho jumper properties sit in blocks of six per channel. Their second digit runs
		/// 0–5 and equals the Star value given to that jumper.
		/// </summary>
		public static VirtualJumper TachoJumper11 { get; }
		public static VirtualJumper TachoJumper12 { get; }
		public static VirtualJumper TachoJumper13 { get; }
		public static VirtualJumper TachoJumper14 { get; }
		public static VirtualJumper TachoJumper15 { get; }
		public static VirtualJumper TachoJumper20 { get; }
		public static VirtualJumper TachoJumper21 { get; }
		public static VirtualJumper TachoJumper22 { get; }
		public static VirtualJumper TachoJumper23 { get; }
		public static VirtualJumper TachoJumper24 { get; }
		public static VirtualJumper TachoJumper25 { get; }
		public static VirtualJumper TachoJumper30 { get; }
		public static VirtualJumper TachoJumper31 { get; }
		public static VirtualJumper TachoJumper32 { get; }
		public static VirtualJumper TachoJumper33 { get; }
		public static VirtualJumper TachoJumper34 { get; }
		public static VirtualJumper TachoJumper35 { get; }
		public static VirtualJumper TachoJumper40 { get; }
		public static VirtualJumper TachoJumper41 { get; }
		public static VirtualJumper TachoJumper42 { get; }
		public static VirtualJumper TachoJumper43 { get; }
		public static VirtualJumper TachoJumper44 { get; }
		public static VirtualJumper TachoJumper45 { get; }

		/// <summary>
		/// Exposed as IEnumerable&lt;Jumper&gt; over the 88-entry list built in the constructor,
		/// dynamic jumpers first and then tacho jumpers. Enumeration order follows that list, not
		/// the order of these property declarations.
		/// </summary>
		public static IEnumerable<Jumper> Jumpers { get; }

		/// <summary>
		/// Each of these sixteen identifiers is built from its own fixed Guid and heads one dynamic
		/// group. The same instances appear in DynamicInputChannels and in DataJumperMatrix.
		/// </summary>
		public static InputOutputIdentifier DynamicInputChannel1 { get; }
		public static InputOutputIdentifier DynamicInputChannel2 { get; }
		public static InputOutputIdentifier DynamicInputChannel3 { get; }
		public static InputOutputIdentifier DynamicInputChannel4 { get; }
		public static InputOutputIdentifier DynamicInputChannel5 { get; }
		public static InputOutputIdentifier DynamicInputChannel6 { get; }
		public static InputOutputIdentifier DynamicInputChannel7 { get; }
		public static InputOutputIdentifier DynamicInputChannel8 { get; }
		public static InputOutputIdentifier DynamicInputChannel9 { get; }
		public static InputOutputIdentifier DynamicInputChannel10 { get; }
		public static InputOutputIdentifier DynamicInputChannel11 { get; }
		public static InputOutputIdentifier DynamicInputChannel12 { get; }
		public static InputOutputIdentifier DynamicInputChannel13 { get; }
		public static InputOutputIdentifier DynamicInputChannel14 { get; }
		public static InputOutputIdentifier DynamicInputChannel15 { get; }
		public static InputOutputIdentifier DynamicInputChannel16 { get; }

		/// <summary>
		/// The sixteen identifiers above in channel order, so channel N is at position N−1.
		/// </summary>
		public static InputOutputIdentifier[] DynamicInputChannels { get; }

		/// <summary>
		/// These four identifiers head the four tacho groups of TachoJumperMatrix, and each group
		/// holds the six jumpers whose first digit matches the channel.
		/// </summary>
		public static InputOutputIdentifier TachoInputChannel1 { get; }
		public static InputOutputIdentifier TachoInputChannel2 { get; }
		public static InputOutputIdentifier TachoInputChannel3 { get; }
		public static InputOutputIdentifier TachoInputChannel4 { get; }

		/// <summary>
		/// The four tacho identifiers in channel order, channel A at position A−1.
		/// </summary>
		public static InputOutputIdentifier[] TachoInputChannel { get; }

		/// <summary>
		/// A Star-type matrix of four groups. Each group gets its channel, its six tacho jumpers
		/// and six single-element lists, each holding one jumper's Star configuration. Unlike the
		/// dynamic groups, no two tacho jumpers share a configuration list.
		/// </summary>
		public static JumperMatrix TachoJumperMatrix { get; }

		/// <summary>
		/// A Wire-type matrix of the sixteen dynamic groups, assigned last in the static
		/// constructor. Each group owns four jumpers and two configuration pairs, which makes 64
		/// jumpers and 32 pairs in all.
		/// </summary>
		public static JumperMatrix DataJumperMatrix { get; }

	}
}
