/*
 * Builds the whole units catalogue in one pass and stores each piece in a private field of
 * SystemUnitsProvider. It resets UnitManager, then creates the units groups, then the units (many
 * tied to families held in local variables), then the physical quantities, each pointing at a
 * group, and finally the angle and plot layout conventions. Every object is built from only the Id
 * of a definition created inline, so no definition instance is kept here. The order matters: units
 * need their group fields already assigned, and the angle conventions call ConvertToReference on
 * _unitDegree, so that unit must exist before them.
 */
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria {
    public partial class SystemUnitsProvider {
        /// <summary>
        /// Takes no input and returns nothing; its whole result is the set of private fields it
        /// assigns. There are no guards or try blocks. If a constructor throws part way through,
        /// the fields assigned before that point keep their new objects, the later ones keep
        /// whatever they held before, and UnitManager has already been cleared.
        /// </summary>
        private void Setup()
        {
            // Runs before any definition is created, so every group, unit, quantity and convention
            // below is built after the reset. Moving this call further down would reset the
            // manager in the middle of the build.
            UnitManager.Clear();
            // The groups come first because each unit and physical quantity below takes a group
            // field as an argument. If a group line moved below its first use, that unit would
            // receive the field's earlier value, which is null on a first call. Each group
            // definition takes either two or three strings. This group is shared by _unitNoUnit,
            // _unitNumberSign and the Generic and State quantities.
            _unitsGroupNone = new UnitsGroup(new UnitsGroupDefinition("000003fc-0006-0005-8003-1184e6c85a45", "3f37d9be-02d3-9e06-1800-020000670600").Id);
            // Length and the enveloping length group below are separate groups. Each gets its own
            // full set of units later, with the same factors, so a value belongs to one group or
            // the other depending on which unit it is tagged with.
            _unitsGroupLength = new UnitsGroup(new UnitsGroupDefinition("0000045d-0000-0000-c000-000000000046", "949f5ed5-ff27-4e84-59a4-37a62a00549a").Id);
            _unitsGroupEnvelopingLength = new UnitsGroup(new UnitsGroupDefinition("0000049a-0000-0000-c000-000000000046", "9e8f179d-988a-46fb-b009-44a7eb250e72").Id);
            _unitsGroupMass = new UnitsGroup(new UnitsGroupDefinition("000004b0-0000-0000-c000-000000000046", "1649caf7-23b1-ec03-e23b-e711d6c27c56").Id);
            _unitsGroupTime = new UnitsGroup(new UnitsGroupDefinition("000004a9-0000-0000-c000-000000000046", "0990a57f-8a58-b06f-6f95-0a8f840af796").Id);
            // Tracked time gets its own group, separate from plain time. Its units are the
            // revolution-based ones created after the time family, not seconds.
            _unitsGroupTrackedTime = new UnitsGroup(new UnitsGroupDefinition("000004a1-0000-0000-c000-000000000046", "000004a2-0000-0000-c000-000000000046").Id);
            _unitsGroupCurrent = new UnitsGroup(new UnitsGroupDefinition("000004a6-ffff-0000-8001-22802dd08c3f", "8003faf0-0130-4b8b-b420-ca4d26a63b28").Id);
            _unitsGroupTemperature = new UnitsGroup(new UnitsGroupDefinition("0000048f-0000-0000-c000-000000000046", "4e55fe74-f274-de08-79ac-e032df3841a7").Id);
            _unitsGroupAngle = new UnitsGroup(new UnitsGroupDefinition("00000333-0000-0000-8004-79b7cc6cd604", "10fd55be-8af5-3003-f223-466eeb3aec48").Id);
            _unitsGroupPole = new UnitsGroup(new UnitsGroupDefinition("00000869-0000-0000-8004-284addfcea82", "14cd3cbe-5929-7b05-6c00-400000050000").Id);
            // This is the first group built with three strings. From here on, most physical groups
            // use the three-string form, while the groups from Ratio onward mostly use two.
            _unitsGroupFrequency = new UnitsGroup(new UnitsGroupDefinition("00003d9e-0000-0000-8005-8b4e6de108e9", "00003eea-0000-0000-8005-8b4e6de108e9", "00003e42-0000-0000-8005-8b4e6de108e9").Id);
            _unitsGroupTrackedFrequency = new UnitsGroup(new UnitsGroupDefinition("00003e67-0000-0000-8005-bfca196f00ef", "00003e6c-0000-0000-8005-bfca196f00ef").Id);
            _unitsGroupForce = new UnitsGroup(new UnitsGroupDefinition("0000213d-0000-0000-8005-102e6f66e275", "000020f5-0000-0000-8005-102e6f66e275", "00002117-0000-0000-8005-102e6f66e275").Id);
            _unitsGroupEnergy = new UnitsGroup(new UnitsGroupDefinition("00002128-0000-0000-8005-7c939bc44bd1", "0000212f-0000-0000-8005-7c939bc44bd1", "00002121-0000-0000-8005-7c939bc44bd1").Id);
            // This single power group holds the watt, volt-ampere and volt-ampere-reactive
            // families and the gigajoule-per-hour unit. It is also shared by four physical
            // quantities: Power, ActivePower, ReactivePower and ApparentPower.
            _unitsGroupPower = new UnitsGroup(new UnitsGroupDefinition("000020f6-0000-0000-8005-c912a28f31d7", "000020ee-0000-0000-8005-b5e93334bf9a", "000020e6-0000-0000-8005-130cf23d209a").Id);
            _unitsGroupElectricCharge = new UnitsGroup(new UnitsGroupDefinition("00002544-0000-0000-8005-7064c0d0747e", "00002529-0000-0000-8005-49b3bdf13301", "00002506-0000-0000-8005-d4b786d2286f").Id);
            _unitsGroupElectricChargeTime = new UnitsGroup(new UnitsGroupDefinition("0000289f-0000-0000-8005-4decabff026e", "00002856-0000-0000-8005-d4a85ad2fb2c", "0000108a-0000-0000-c000-000000000046").Id);
            _unitsGroupVoltage = new UnitsGroup(new UnitsGroupDefinition("000010a5-0000-0000-8005-966c06617d39", "0000109b-0000-0000-8005-1efcc81d9eb8", "000013b1-0000-0000-8005-9ac4dca43f35").Id);
            _unitsGroupAcceleration = new UnitsGroup(new UnitsGroupDefinition("0000126d-0000-0000-8005-a3701d29c680", "00001266-0000-0000-8005-02c1b5f62f6f", "00001243-0000-0000-8005-4a9f5c9a31fe").Id);
            // The enveloping acceleration, speed and pressure groups each mirror a plain group.
            // Later they get copies of the plain units with identical factors but different
            // families.
            _unitsGroupEnvelopingAcceleration = new UnitsGroup(new UnitsGroupDefinition("00001251-0000-0000-8005-9cfd21bdf63c", "000015ca-0000-0000-8005-3f968c098bf5", "000015a9-0000-0000-8005-53c9fc9381da").Id);
            _unitsGroupArea = new UnitsGroup(new UnitsGroupDefinition("0000148b-0000-0000-8005-62430ffb7e56", "00001db1-0000-0000-8005-c3ee3f7f5d59", "00001d9a-0000-0000-8005-e194fe298272").Id);
            _unitsGroupVolume = new UnitsGroup(new UnitsGroupDefinition("00001d9d-0000-0000-8005-c242aefe9233", "00001f83-0000-0000-8005-b0ebb842ba53", "000003cb-0000-0000-8005-eee333035c11").Id);
            _unitsGroupSpeed = new UnitsGroup(new UnitsGroupDefinition("00000715-0000-0000-8005-43660a9e6b50", "000009bb-0000-0000-8005-4087c3631bb7", "000009a6-0000-0000-8005-8c6f092451e3").Id);
            _unitsGroupEnvelopingSpeed = new UnitsGroup(new UnitsGroupDefinition("00000983-0000-0000-8005-e08eb0bce425", "00000963-0000-0000-8005-1ad52d4f5e58", "000008d8-0000-0000-8005-acc6ef62296a").Id);
            _unitsGroupPressure = new UnitsGroup(new UnitsGroupDefinition("00000801-0000-0000-8005-abca95a8bc8a", "00000bf1-0000-0000-8005-40017a175fbb", "00000b3e-0000-0000-8005-f7d40d0028bf").Id);
            _unitsGroupEnvelopingPressure = new UnitsGroup(new UnitsGroupDefinition("00000af5-0000-0000-8005-fa42bf6c1827", "00000aa7-0000-0000-8005-8da3ff8f5ebf", "00000b3e-0000-0000-8005-f7d40d0028bf").Id);
            _unitsGroupAngularVelocity = new UnitsGroup(new UnitsGroupDefinition("00000f3a-0000-0000-8005-fd3810484d30", "00000e69-0000-0000-8005-2961d66dfc83", "0000e271-0000-0000-c000-000000000046").Id);
            _unitsGroupTorque = new UnitsGroup(new UnitsGroupDefinition("0000e274-0000-0000-c000-000000000046", "0000e270-0000-0000-c000-000000000046", "00002121-0000-0000-8005-7c939bc44bd1").Id);
            // From here to the end of the group list come the groups for ratios, process and
            // electrical measures. Several of them end up with only one unit, which is given no
            // factor.
            _unitsGroupRatio = new UnitsGroup(new UnitsGroupDefinition("0000e630-0000-0000-c000-000000000046", "0000e619-0000-0000-c000-000000000046").Id);
            _unitsGroupCapacitance = new UnitsGroup(new UnitsGroupDefinition("0000e61f-0000-0000-c000-000000000046", "0000e990-0000-0000-c000-000000000046", "0000e97c-0000-0000-c000-000000000046").Id);
            _unitsGroupVolumetricFlowRate = new UnitsGroup(new UnitsGroupDefinition("0000e97f-0000-0000-c000-000000000046", "0000e970-0000-0000-c000-000000000046", "0000e967-0000-0000-c000-000000000046").Id);
            _unitsGroupFilterSlope = new UnitsGroup(new UnitsGroupDefinition("0000e969-0000-0000-c000-000000000046", "0000e944-0000-0000-c000-000000000046").Id);
            _unitsGroupAttenuation = new UnitsGroup(new UnitsGroupDefinition("0000e948-0000-0000-c000-000000000046", "0000e941-0000-0000-c000-000000000046").Id);
            _unitsGroupMassFlowRate = new UnitsGroup(new UnitsGroupDefinition("0000e91f-0000-0000-c000-000000000046", "0000e8fb-0000-0000-c000-000000000046", "0000e8d7-0000-0000-c000-000000000046").Id);
            _unitsGroupMagneticFlux = new UnitsGroup(new UnitsGroupDefinition("0000e89e-0000-0000-c000-000000000046", "0000e8e8-0000-0000-c000-000000000046", "0000e8da-0000-0000-c000-000000000046").Id);
            _unitsGroupMagneticFluxVariation = new UnitsGroup(new UnitsGroupDefinition("0000eadf-0000-0000-c000-000000000046", "0000eaaa-0000-0000-c000-000000000046", "0000eab8-0000-0000-c000-000000000046").Id);
            _unitsGroupAngularAcceleration = new UnitsGroup(new UnitsGroupDefinition("0000ea9c-0000-0000-c000-000000000046", "0000ea89-0000-0000-c000-000000000046", "0000ea59-0000-0000-c000-000000000046").Id);
            _unitsGroupConductivity = new UnitsGroup(new UnitsGroupDefinition("0000ea71-0000-0000-c000-000000000046", "0000f1d2-0000-0000-c000-000000000046").Id);
            _unitsGroupDensity = new UnitsGroup(new UnitsGroupDefinition("0000ef89-0000-0000-c000-000000000046", "0000ef80-0000-0000-c000-000000000046").Id);
            _unitsGroupHeatRate = new UnitsGroup(new UnitsGroupDefinition("0000ef21-0000-0000-c000-000000000046", "0000ef1a-0000-0000-c000-000000000046").Id);
            _unitsGroupHeatValueByVolume = new UnitsGroup(new UnitsGroupDefinition("0000ef00-0000-0000-c000-000000000046", "0000ee9b-0000-0000-c000-000000000046").Id);
            _unitsGroupHeatValueByMass = new UnitsGroup(new UnitsGroupDefinition("0000eeac-0000-0000-c000-000000000046", "0000ee7a-0000-0000-c000-000000000046").Id);
            _unitsGroupLoadGradient = new UnitsGroup(new UnitsGroupDefinition("0000ef4c-0000-0000-c000-000000000046", "0000ef03-0000-0000-c000-000000000046").Id);
            _unitsGroupMolarMass = new UnitsGroup(new UnitsGroupDefinition("0000eef5-0000-0000-c000-000000000046", "0000eeda-0000-0000-c000-000000000046").Id);
            _unitsGroupMoleFraction = new UnitsGroup(new UnitsGroupDefinition("0000eec8-0000-0000-c000-000000000046", "0000da22-0000-0000-c000-000000000046").Id);
            _unitsGroupPowerFactor = new UnitsGroup(new UnitsGroupDefinition("0000da1c-0000-0000-c000-000000000046", "0000dce2-0000-0000-c000-000000000046").Id);
            _unitsGroupVolumeConcentration = new UnitsGroup(new UnitsGroupDefinition("0000dcc1-0000-0000-c000-000000000046", "0000dcab-0000-0000-c000-000000000046").Id);
            _unitsGroupAcidity = new UnitsGroup(new UnitsGroupDefinition("0000c3ac-0000-0000-c000-000000000046", "0000c77f-0000-0000-c000-000000000046").Id);
            _unitsGroupHeatCapacity = new UnitsGroup(new UnitsGroupDefinition("0000c785-0000-0000-c000-000000000046", "0000cb92-0000-0000-c000-000000000046").Id);
            _unitsGroupFuelConsumption = new UnitsGroup(new UnitsGroupDefinition("0000cb9b-0000-0000-c000-000000000046", "0000cb67-0000-0000-c000-000000000046").Id);
            _unitsGroupGradientRatio = new UnitsGroup(new UnitsGroupDefinition("0000ca9c-0000-0000-c000-000000000046", "0000cead-0000-0000-c000-000000000046").Id);
            _unitsGroupSurfaceTension = new UnitsGroup(new UnitsGroupDefinition("0000ceb6-0000-0000-c000-000000000046", "00002004-0000-0000-8005-abdf529fc7ca").Id);
            // This is the last group. After this point every _unitsGroup field used by the units
            // and quantities below has been assigned.
            _unitsGroupStrain = new UnitsGroup(new UnitsGroupDefinition("0000dc2a-0000-0000-c000-000000000046", "0000d250-0000-0000-c000-000000000046").Id);
            // Units use one of two UnitDefinition overloads. Four arguments means two strings, a
            // group and a family. Six arguments means the same plus a factor and an offset placed
            // before the family. A null family, as here, leaves the unit outside any UnitsFamily.
            _unitNoUnit = new Unit(new UnitDefinition("00002941-0000-0000-c000-000000000046", "578baf34-3fc8-ef68-4d8c-509b9dd1b0a6", _unitsGroupNone, null).Id);
            // This entry is in the same None group as _unitNoUnit but spells out factor 1.0 and
            // offset 0.0, so a value in it keeps its number when measured against the group's
            // unfactored unit.
            _unitNumberSign = new Unit(new UnitDefinition("00004181-0000-0000-8004-c03000020000", "2e1baea7-47c4-e630-068a-9fb1c7536239", _unitsGroupNone, 1.0, 0.0, null).Id);
            // Each family is a local UnitsFamily that exists only during Setup. The same instance
            // is passed to every unit of the family, so those units share it by reference. Units
            // given null instead belong to no family.
            var metricFamily = new UnitsFamily(new("3f7b110f-c07c-42f8-8fc3-c6a6dd25e5ec"));
            // Meter gets no factor, and every other length below is stated as a multiple of it.
            // The numbers read as reference value = value × factor + offset, the form the
            // temperature entries confirm further down.
            _unitMeter = new Unit(new UnitDefinition("00003c61-0000-0000-8004-1b5d69280715", "25e8e55d-ed56-39ef-3c12-78ed3efb8b6e", _unitsGroupLength, metricFamily).Id);
            // Worked through that form: 2.5 kilometers becomes 2.5 × 1e3 + 0.0 = 2500 in meter
            // terms. Hectometer uses 1e2, so 2.5 hm gives 250.
            _unitKilometer = new Unit(new UnitDefinition("00005c26-0000-0000-8004-d2c9270b0d19", "0000073f-0000-0000-8004-eed3e37d2a55", _unitsGroupLength, 1e3, 0.0, metricFamily).Id);
            _unitHectometer = new Unit(new UnitDefinition("00005c26-0000-0000-8004-d2c9270b0d19", "00004afc-0000-0000-8004-8ca18351a789", _unitsGroupLength, 1e2, 0.0, metricFamily).Id);
            _unitCentimeter = new Unit(new UnitDefinition("00005257-0000-0000-8004-866fb75e5c3c", "00004213-0000-0000-8004-8a65af70e1c6", _unitsGroupLength, 1e-2, 0.0, metricFamily).Id);
            // The submultiples follow the SI prefixes: milli 1e-3, micro 1e-6, nano 1e-9. For
            // example, 40 µm gives 40 × 1e-6 = 4e-5 in meter terms.
            _unitMillimeter = new Unit(new UnitDefinition("00003c58-0000-0000-8004-ecffc1c4e4ed", "000030c8-0000-0000-8004-e59e63847e26", _unitsGroupLength, 1e-3, 0.0, metricFamily).Id);
            _unitMicrometer = new Unit(new UnitDefinition("00005c20-0000-0000-8004-75cb8d6a9ad9", "00003c99-0000-0000-8004-90d14e3829f6", _unitsGroupLength, 1e-6, 0.0, metricFamily).Id);
            _unitNanometer = new Unit(new UnitDefinition("00003c99-0000-0000-8004-90d14e3829f6", "000026fb-0000-0000-8004-a97ef9d52a91", _unitsGroupLength, 1e-9, 0.0, metricFamily).Id);

            // This family holds the imperial lengths, all stated in meters. The exact
            // international definitions apply, for example yard = 0.9144 m and foot = 0.3048 m.
            var unitedKingdomFamily = new UnitsFamily(new("00005c73-0000-0000-8004-e8575d1c020c"));
            // The mile factor is exact: 5280 ft × 0.3048 = 1609.344 m. Yard and foot follow from
            // it as 1/1760 and 1/5280 of that value.
            _unitMile = new Unit(new UnitDefinition("000052df-0000-0000-8004-8ce3afc81421", "00004d58-0000-0000-8004-a180848ff85f", _unitsGroupLength, 1609.344, 0.0, unitedKingdomFamily).Id);
            _unitYard = new Unit(new UnitDefinition("00005f96-0000-0000-8004-a97ef9d52a91", "00005dee-0000-0000-8004-908dc92c4831", _unitsGroupLength, .9144, 0.0, unitedKingdomFamily).Id);
            _unitFoot = new Unit(new UnitDefinition("00005dee-0000-0000-8004-908dc92c4831", "00002fb7-0000-0000-8004-93f038ef5b02", _unitsGroupLength, 0.3048, 0.0, unitedKingdomFamily).Id);
            // Inch is 0.3048 / 12 = 0.0254 m. A thousandth of an inch is 0.0254 / 1000 = 2.54e-5,
            // so 10 thousandths gives 2.54e-4 m.
            _unitInch = new Unit(new UnitDefinition("00003c90-0000-0000-8004-bd84b282b6a5", "00003ca4-0000-0000-8004-c5f8cb9bde42", _unitsGroupLength, 2.54e-2, 0.0, unitedKingdomFamily).Id);
            _unitThousandthOfAnInch = new Unit(new UnitDefinition("000035ca-0000-0000-8004-85136e32ca8e", "000034f9-0000-0000-8004-8ff34d0efde8", _unitsGroupLength, 2.54e-5, 0.0,
                unitedKingdomFamily).Id);
            // Mils uses the same 2.54e-5 factor as the thousandth of an inch, so a number in
            // either unit maps to the same meter value. The two differ only in their strings.
            _unitMils = new Unit(new UnitDefinition("000034f9-0000-0000-8004-8ff34d0efde8", "000035ad-0000-0000-8004-8e78eca7a0cf", _unitsGroupLength, 2.54e-5, 0.0, unitedKingdomFamily).Id);

            // The enveloping metric and imperial families repeat the length units for the
            // enveloping length group. Enveloping meter plays the role that meter plays in the
            // plain group.
            var envelopingMetricFamily = new UnitsFamily(new("00003410-0000-0599-c000-000000000046"));
            // Like meter, the enveloping meter has no factor. The enveloping kilometer down to
            // nanometer scale against it with the same powers of ten as their plain counterparts.
            _unitEnvelopingMeter = new Unit(new UnitDefinition("00003ba0-0000-0000-8004-35d56f062922", "0000a329-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, envelopingMetricFamily).Id);
            _unitEnvelopingKilometer = new Unit(new UnitDefinition("000003e5-0000-0000-8004-43edd0df4f88", "00003163-0000-0000-8004-6ea16d047f62", _unitsGroupEnvelopingLength, 1e3, 0.0, envelopingMetricFamily).Id);
            _unitEnvelopingHectometer = new Unit(new UnitDefinition("00005ad2-0000-0000-8004-6b9177a7a15f", "00005a0d-0000-0000-8004-8eae74199f8c", _unitsGroupEnvelopingLength, 1e2, 0.0, envelopingMetricFamily).Id);
            _unitEnvelopingCentimeter = new Unit(new UnitDefinition("00000af8-0000-0000-8004-6f90862496fd", "000007f7-0000-0000-8004-73a02bbedcb3", _unitsGroupEnvelopingLength, 1e-2, 0.0, envelopingMetricFamily).Id);
            _unitEnvelopingMillimeter = new Unit(new UnitDefinition("000007e9-0000-0000-8004-9221223e0a3c", "0000e256-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 1e-3, 0.0, envelopingMetricFamily).Id);
            _unitEnvelopingMicrometer = new Unit(new UnitDefinition("0000e272-0000-0000-c000-000000000046", "0000e276-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 1e-6, 0.0, envelopingMetricFamily).Id);
            _unitEnvelopingNanometer = new Unit(new UnitDefinition("0000e256-0000-0000-c000-000000000046", "0000e278-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 1e-9, 0.0, envelopingMetricFamily).Id);

            var envelopingUnitedKingdomFamily = new UnitsFamily(new("0000b008-0000-0599-c000-000000000046"));
            // 1.60934400e3 is the same number as the 1609.344 used for the plain mile, just
            // written in exponent form. The other enveloping imperial factors also match the plain
            // ones exactly.
            _unitEnvelopingMile = new Unit(new UnitDefinition("0000e007-0000-0000-c000-000000000046", "0000ea0b-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 1.60934400e3, 0.0, envelopingUnitedKingdomFamily).Id);
            _unitEnvelopingYard = new Unit(new UnitDefinition("0000eb37-0000-0000-c000-000000000046", "0000edc3-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 9.144e-1, 0.0, envelopingUnitedKingdomFamily).Id);
            _unitEnvelopingFoot = new Unit(new UnitDefinition("0000ef12-0000-0000-c000-000000000046", "0000ef50-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 0.3048, 0.0, envelopingUnitedKingdomFamily).Id);
            _unitEnvelopingInch = new Unit(new UnitDefinition("0000ef69-0000-0000-c000-000000000046", "0000ef8a-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 2.54e-2, 0.0, envelopingUnitedKingdomFamily).Id);
            _unitEnvelopingThousandthOfAnInch = new Unit(new UnitDefinition("0000efa5-0000-0000-c000-000000000046", "0000efbb-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 2.54e-5, 0.0, envelopingUnitedKingdomFamily).Id);
            _unitEnvelopingMils = new Unit(new UnitDefinition("0000efca-0000-0000-c000-000000000046", "0000f019-0000-0000-c000-000000000046", _unitsGroupEnvelopingLength, 2.54e-5, 0.0, envelopingUnitedKingdomFamily).Id);

            // Kilogram, not gram, is the unfactored unit of the mass group. That is why gram
            // carries 1e-3 and tonne carries 1e3.
            var metricMassFamily = new UnitsFamily(new("0000aff0-0000-0599-c000-000000000046"));
            _unitKilogram = new Unit(new UnitDefinition("0000af47-0000-0000-c000-000000000046", "0000f045-0000-0000-c000-000000000046", _unitsGroupMass, metricMassFamily).Id);
            _unitGram = new Unit(new UnitDefinition("0000f0b1-0000-0000-c000-000000000046", "0000f0fd-0000-0000-c000-000000000046", _unitsGroupMass, 1e-3, 0.0, metricMassFamily).Id);
            // Microgram is 1e-6 g = 1e-9 kg, and milligram is 1e-3 g = 1e-6 kg. For example, 500
            // mg gives 5e-4 kg.
            _unitMicrogram = new Unit(new UnitDefinition("0000f072-0000-0000-c000-000000000046", "0000f0ae-0000-0000-c000-000000000046", _unitsGroupMass, 1e-9, 0.0, metricMassFamily).Id);
            _unitMilligram = new Unit(new UnitDefinition("0000f0ab-0000-0000-c000-000000000046", "0000f0f4-0000-0000-c000-000000000046", _unitsGroupMass, 1e-6, 0.0, metricMassFamily).Id);
            _unitMetricTonne = new Unit(new UnitDefinition("0000f0f8-0000-0000-c000-000000000046", "0000f13d-0000-0000-c000-000000000046", _unitsGroupMass, 1e3, 0.0, metricMassFamily).Id);
            var imperialMassFamily = new UnitsFamily(new("0000ac31-0000-0599-c000-000000000046"));
            // The imperial mass factors are exact. Pound = 0.45359237 kg, and ounce = pound / 16 =
            // 0.028349523125 kg, so 16 oz and 1 lb map to the same value.
            _unitOunce = new Unit(new UnitDefinition("0000f127-0000-0000-c000-000000000046", "0000a44e-0000-0000-c000-000000000046", _unitsGroupMass, 0.028349523125, 0.0, imperialMassFamily).Id);
            _unitPound = new Unit(new UnitDefinition("0000f158-0000-0000-c000-000000000046", "0000f1ad-0000-0000-c000-000000000046", _unitsGroupMass, 0.45359237, 0.0, imperialMassFamily).Id);

            // Second is the unfactored time unit. Minute = 60, hour = 60 × 60 = 3600, and day = 24
            // × 3600 = 86400, so 1.5 h gives 5400 s.
            var timeFamily = new UnitsFamily(new("0000f1b4-0000-0599-c000-000000000046"));
            _unitSecond = new Unit(new UnitDefinition("0000f1a9-0000-0000-c000-000000000046", "0000f233-0000-0000-c000-000000000046", _unitsGroupTime, timeFamily).Id);
            _unitMinute = new Unit(new UnitDefinition("00004656-0000-0000-8004-0b3607f82e43", "000036d6-0000-0000-8004-63ee0a0d4699", _unitsGroupTime, 60.0, 0.0, timeFamily).Id);
            _unitHour = new Unit(new UnitDefinition("00003c6d-0000-0000-8004-ed05e64b71ac", "000037b0-0000-0000-8004-f5b353169ed6", _unitsGroupTime, 3600.0, 0.0, timeFamily).Id);
            _unitDay = new Unit(new UnitDefinition("000037b9-0000-0000-8004-d736574494c9", "0000375e-0000-0000-8004-d1e387562c03", _unitsGroupTime, 86400.0, 0.0, timeFamily).Id);
            // The sub-second units use the SI prefixes. 250 ms gives 250 × 1e-3 = 0.25 s.
            _unitMillisecond = new Unit(new UnitDefinition("00003c78-0000-0000-8004-f4f780da662d", "00003c71-0000-0000-8004-be3e125341f2", _unitsGroupTime, 1e-3, 0.0, timeFamily).Id);
            _unitMicrosecond = new Unit(new UnitDefinition("00003c75-0000-0000-8004-aecd5c1941f0", "0000363a-0000-0000-8004-e3ef7f41aa0c", _unitsGroupTime, 1e-6, 0.0, timeFamily).Id);
            _unitNanosecond = new Unit(new UnitDefinition("00004658-0000-0000-8004-703638365038", "00003635-0000-0000-8004-f129a1a17cb3", _unitsGroupTime, 1e-9, 0.0, timeFamily).Id);

            // The tracked-time units each get a family of their own. The revolution unit here has
            // no factor, so the other tracked-time units are stated against it.
            var revolutionFamily = new UnitsFamily(new("0000ac14-0000-0599-c000-000000000046"));

            _unitTrackedTimeRevolution = new Unit(new UnitDefinition("0000f260-0000-0000-c000-000000000046", "0000f257-0000-0000-c000-000000000046", _unitsGroupTrackedTime, revolutionFamily).Id);
            var revolutionDashFamily = new UnitsFamily(new("0000ac04-0000-0599-c000-000000000046"));
            // Dash and Sharp carry an explicit factor of 1.0. Each sits alone in its own family,
            // so a tracked value moves between revolution, dash and sharp without changing its
            // number.
            _unitTrackedTimeRevolutionDash = new Unit(new UnitDefinition("0000af93-0000-0000-c000-000000000046", "0000af8b-0000-0000-c000-000000000046", _unitsGroupTrackedTime, 1.0, 0.0, revolutionDashFamily).Id);
            var revolutionSharpFamily = new UnitsFamily(new("0000adb6-0000-0599-c000-000000000046"));
            _unitTrackedTimeRevolutionSharp = new Unit(new UnitDefinition("0000ada7-0000-0000-c000-000000000046", "0000adf0-0000-0000-c000-000000000046", _unitsGroupTrackedTime, 1.0, 0.0, revolutionSharpFamily).Id);

            var revolutionDegreeFamily = new UnitsFamily(new("0000ad5b-0000-0599-c000-000000000046"));
            // The degree variant is 1/360 of a revolution, so 90 gives 0.25 and 360 gives 1.0 in
            // revolution terms.
            _unitTrackedTimeRevolutionDegree = new Unit(new UnitDefinition("0000ae06-0000-0000-c000-000000000046", "0000ae02-0000-0000-c000-000000000046", _unitsGroupTrackedTime, 0.002777777777777778, 0.0, revolutionDegreeFamily).Id);
            // Ampere is the unfactored current unit, even though kiloampere is declared first in
            // the source. Kilo, milli and micro scale against it: 20 mA gives 0.02.
            var currentFamily = new UnitsFamily(new("0000adf3-0000-0599-c000-000000000046"));
            _unitKiloampere = new Unit(new UnitDefinition("0000ad8d-0000-0000-c000-000000000046", "0000abf2-0000-0000-c000-000000000046", _unitsGroupCurrent, 1e3, 0.0, currentFamily).Id);
            _unitAmpere = new Unit(new UnitDefinition("0000ac7e-0000-0000-c000-000000000046", "0000ad63-0000-0000-c000-000000000046", _unitsGroupCurrent, currentFamily).Id);
            _unitMilliampere = new Unit(new UnitDefinition("0000ad71-0000-0000-c000-000000000046", "0000ad6a-0000-0000-c000-000000000046", _unitsGroupCurrent, 1e-3, 0.0, currentFamily).Id);
            _unitMicroampere = new Unit(new UnitDefinition("0000ad85-0000-0000-c000-000000000046", "0000ad7b-0000-0000-c000-000000000046", _unitsGroupCurrent, 1e-6, 0.0, currentFamily).Id);

            // Kelvin has no factor and no family, so it is the temperature unit the others are
            // converted into. Celsius and Fahrenheit are the only units in the whole setup with a
            // nonzero offset.
            _unitKelvin = new Unit(new UnitDefinition("0000e279-0000-0000-c000-000000000046", "00008e85-0000-0000-c000-000000000046", _unitsGroupTemperature, null).Id);
            // Celsius shifts by 273.15 with factor 1.0: 25 °C gives 25 × 1.0 + 273.15 = 298.15 K.
            _unitCelsius = new Unit(new UnitDefinition("0000aaa7-0000-0000-c000-000000000046", "0000aaa8-0000-0000-c000-000000000046", _unitsGroupTemperature, 1.0, 273.15, null).Id);
            // Fahrenheit uses factor 5/9 and offset 273.15 − 32 × 5/9 = 255.3722. Check: 32 °F
            // gives 17.7778 + 255.3722 = 273.15 K, and 212 °F gives 117.7778 + 255.3722 = 373.15
            // K.
            _unitFahrenheit = new Unit(new UnitDefinition("00005c6b-0000-0000-c000-000000000046", "0000acc3-0000-0000-c000-000000000046", _unitsGroupTemperature, 0.5555555555555556, 255.3722222222222, null).Id);
            // Rankine has the same 5/9 scale as Fahrenheit but no offset, because it starts at
            // absolute zero: 491.67 °R gives 273.15 K.
            _unitRankine = new Unit(new UnitDefinition("0000aafc-0000-0000-c000-000000000046", "0000ab22-0000-0000-c000-000000000046", _unitsGroupTemperature, 0.5555555555555556, 0.0, null).Id);
            // Radian is the unfactored angle unit. That is why the revolution factor is 2π and the
            // degree factor is π / 180 = 0.017453292519943295, so 180 degrees gives about 3.1416.
            _unitRadian = new Unit(new UnitDefinition("0000aad5-0000-0000-c000-000000000046", "400097e8-f126-a7e4-47aa-f573c3cd8135", _unitsGroupAngle, null).Id);
            _unitRevolution = new Unit(new UnitDefinition("000037c1-0000-0000-8004-a63a3c7283c1", "000033e9-0000-0000-8004-d8f5df5ec561", _unitsGroupAngle, 6.283185307179586, 0.0, null).Id);
            _unitDegree = new Unit(new UnitDefinition("0000ab0e-0000-0000-c000-000000000046", "0000ab21-0000-0000-c000-000000000046", _unitsGroupAngle, 0.017453292519943295, 0.0, null).Id);
            // The pole unit is the only unit in the pole group. It reuses the pole group's second
            // string, and so does the Pole physical quantity further down.
            _unitPole = new Unit(new UnitDefinition("00003ebd-0000-0000-8004-3e20831649a7", "14cd3cbe-5929-7b05-6c00-400000050000", _unitsGroupPole, null).Id);
            // Hertz is the unfactored frequency unit. kHz, MHz and GHz scale by 1e3, 1e6 and 1e9,
            // and mHz by 1e-3.
            var frequencyFamily = new UnitsFamily(new("0000abfb-0000-0599-c000-000000000046"));
            _unitHertz = new Unit(new UnitDefinition("0000abd1-0000-0000-c000-000000000046", "0000abef-0000-0000-c000-000000000046", _unitsGroupFrequency, frequencyFamily).Id);
            _unitKilohertz = new Unit(new UnitDefinition("0000ac06-0000-0000-c000-000000000046", "0000ac07-0000-0000-c000-000000000046", _unitsGroupFrequency, 1e3, 0.0, frequencyFamily).Id);
            _unitMegahertz = new Unit(new UnitDefinition("0000ac43-0000-0000-c000-000000000046", "00004ffa-0000-0000-8004-cb6c96065318", _unitsGroupFrequency, 1e6, 0.0, frequencyFamily).Id);
            _unitGigahertz = new Unit(new UnitDefinition("00004ffa-0000-0000-8004-cb6c96065318", "00005039-0000-0000-8004-a1215b9ad6e3", _unitsGroupFrequency, 1e9, 0.0, frequencyFamily).Id);
            _unitMilliHertz = new Unit(new UnitDefinition("00005046-0000-0000-8004-883c55131f32", "00005033-0000-0000-8004-a5e86b3a4ffd", _unitsGroupFrequency, 1e-3, 0.0, frequencyFamily).Id);
            // This unit is written as 1.0 / 60.0, which equals the 0.016666666666666666 literal
            // used for the per-minute angular velocity units. So 1200 cycles per minute gives 20
            // Hz. It has no family, unlike the other frequency units.
            _unitCyclePerMinuteFrequency = new Unit(new UnitDefinition("00005042-0000-0000-8004-8e41d872fc59", "0000512b-0000-0000-8004-85f3d161b6e9", _unitsGroupFrequency, 1.0 / 60.0, 0.0, null).Id);
            // Orders is the unfactored unit of the tracked frequency group. OrdersDash carries an
            // explicit 1.0, so values pass between the two unchanged. Neither has a family.
            _unitOrders = new Unit(new UnitDefinition("0000513d-0000-0000-8004-a1c89512d214", "00004975-0000-0000-8004-8ff41c305f99", _unitsGroupTrackedFrequency, null).Id);
            _unitOrdersDash = new Unit(new UnitDefinition("00004959-0000-0000-8004-ae1c66269d1f", "0000512a-0000-0000-8004-b1c2557b8e73", _unitsGroupTrackedFrequency, 1.0, 0.0, null).Id);
            // Newton is the unfactored force unit, and kilonewton is written as 1000.0. Later, the
            // force-based pound units and the torque and pressure factors are all stated in
            // newtons.
            var newtonFamily = new UnitsFamily(new("00004326-0000-0000-8004-fd342f991b91"));
            _unitNewton = new Unit(new UnitDefinition("000051e4-0000-0000-8004-f2acc30df2b4", "000051d8-0000-0000-8004-a35cb24c444b", _unitsGroupForce, newtonFamily).Id);
            _unitKiloNewton = new Unit(new UnitDefinition("00005324-0000-0000-8004-be174f128e9a", "00002060-0000-0000-8004-9da963c2c0e3", _unitsGroupForce, 1000.0, 0.0, newtonFamily).Id);
            // The gravity-force units use standard gravity, 9.80665 m/s². One kgf is 1 kg ×
            // 9.80665 = 9.80665 N, and one tonne-force is 1000 times that, 9806.65 N.
            var gravityForceFamily = new UnitsFamily(new("00004340-0000-0000-8004-f2178f1bbf80"));
            _unitKilogramForce = new Unit(new UnitDefinition("00003e66-0000-0000-8004-bf582cf69070", "00005136-0000-0000-8004-ce99ce31cf79", _unitsGroupForce, 9.80665, 0.0, gravityForceFamily).Id);
            _unitTonneForce = new Unit(new UnitDefinition("0000506e-0000-0000-8004-d0b5bb088aed", "00003aee-0000-0000-8004-b993a1ab8c7e", _unitsGroupForce, 9806.65, 0.0, gravityForceFamily).Id);
            // Pound-force is 0.45359237 kg × 9.80665 = 4.44822 N. Poundal is 0.45359237 kg ×
            // 0.3048 m/s² = 0.138254954376 N exactly. Neither has a family.
            _unitPoundForce = new Unit(new UnitDefinition("000051a4-0000-0000-8004-a298f5509c48", "00002c9e-0000-0000-8004-eea306e5d2d8", _unitsGroupForce, 4.44822162, 0.0, null).Id);
            _unitPoundal = new Unit(new UnitDefinition("00005156-0000-0000-8004-ae967fb1f0eb", "000050aa-0000-0000-8004-cbf0c30f19ec", _unitsGroupForce, 0.138254954376, 0.0, null).Id);
            // Joule is the unfactored energy unit. Kilo-, mega- and gigajoule scale by powers of
            // ten, and the watt-hour family below is also stated in joules.
            var jouleFamily = new UnitsFamily(new("0000b293-0000-0599-c000-000000000046"));
            _unitJoule = new Unit(new UnitDefinition("00004ffb-0000-0000-8004-956e4b65b72d", "00005102-0000-0000-8004-8449bf909108", _unitsGroupEnergy, jouleFamily).Id);
            _unitKiloJoule = new Unit(new UnitDefinition("00004fc8-0000-0000-8004-b896beba2c6c", "00004e2d-0000-0000-8004-9295c3078a00", _unitsGroupEnergy, 1e3, 0.0, jouleFamily).Id);
            _unitMegaJoule = new Unit(new UnitDefinition("00004e53-0000-0000-8004-b6fa2ba7b3a0", "00004e62-0000-0000-8004-99f76f236051", _unitsGroupEnergy, 1e6, 0.0, jouleFamily).Id);
            _unitGigaJoule = new Unit(new UnitDefinition("00004ede-0000-0000-8004-860d53e69228", "00004e27-0000-0000-8004-a804f01b8087", _unitsGroupEnergy, 1e9, 0.0, jouleFamily).Id);
            // kWh = 1000 W × 3600 s = 3.6e6 J, and MWh is a thousand times that, 3.6e9 J. So 2 kWh
            // gives 7.2e6.
            var wattHourFamily = new UnitsFamily(new("0000b2de-0000-0599-c000-000000000046"));
            _unitKilowattHour = new Unit(new UnitDefinition("00004e58-0000-0000-8004-c246694d00a0", "00004e4d-0000-0000-8004-a2f65c8f7d7a", _unitsGroupEnergy, 3.6e6, 0.0, wattHourFamily).Id);
            _unitMegawattHour = new Unit(new UnitDefinition("00004e3b-0000-0000-8004-a98bbcd9124f", "00004a6c-0000-0000-8004-92246d3b57b2", _unitsGroupEnergy, 3.6e9, 0.0, wattHourFamily).Id);
            var wattFamily = new UnitsFamily(new("0000b293-0000-0599-c000-000000000046"));
            // Watt is the unfactored unit of the power group. Kilo-, mega- and gigawatt scale
            // against it by 1e3, 1e6 and 1e9.
            _unitWatt = new Unit(new UnitDefinition("00004aa8-0000-0000-8004-a48c908c28ad", "00004a1d-0000-0000-8004-9012da98e0f6", _unitsGroupPower, wattFamily).Id);
            _unitKilowatt = new Unit(new UnitDefinition("00004a4e-0000-0000-8004-993193e09030", "00004a2b-0000-0000-8004-bba00dd1dd3a", _unitsGroupPower, 1e3, 0.0, wattFamily).Id);
            _unitMegawatt = new Unit(new UnitDefinition("00004fef-0000-0000-8004-ce2256d47ca0", "00004fe9-0000-0000-8004-8d115006b419", _unitsGroupPower, 1e6, 0.0, wattFamily).Id);
            _unitGigawatt = new Unit(new UnitDefinition("00004ff7-0000-0000-8004-b4bbe7835243", "00004ab8-0000-0000-8004-8e648d5a5033", _unitsGroupPower, 1e9, 0.0, wattFamily).Id);
            
            // The volt-ampere family lives in the same power group with factor 1.0, so 5 kVA gives
            // the same number, 5000, as 5 kW. The reactive family below follows the same pattern.
            var voltAmpereFamily = new UnitsFamily(new("0000af03-0000-0599-c000-000000000046"));
            _unitVoltAmpere = new Unit(new UnitDefinition("00004bcc-0000-0000-8004-eaa9240a6f10", "00004bbf-0000-0000-8004-c37c176652c4", _unitsGroupPower, 1.0, 0.0, voltAmpereFamily).Id);
            _unitKiloVoltAmpere = new Unit(new UnitDefinition("00004b72-0000-0000-8004-8e8134e542de", "00004b07-0000-0000-8004-f606c80cabb0", _unitsGroupPower, 1e3, 0.0, voltAmpereFamily).Id);
            _unitMegaVoltAmpere = new Unit(new UnitDefinition("00004b3e-0000-0000-8004-80f0268eb244", "00004bb8-0000-0000-8004-83e8f9c19ce1", _unitsGroupPower, 1e6, 0.0, voltAmpereFamily).Id);
            _unitGigaVoltAmpere = new Unit(new UnitDefinition("00004ab2-0000-0000-8004-89f36f5cca53", "00004acf-0000-0000-8004-de8b2f18e498", _unitsGroupPower, 1e9, 0.0, voltAmpereFamily).Id);
            var voltAmpereReactiveFamily = new UnitsFamily(new("0000ab05-0000-0599-c000-000000000046"));
            _unitVoltAmpereReactive = new Unit(new UnitDefinition("00004b35-0000-0000-8004-9db3f682b332", "00004baf-0000-0000-8004-8d6e39ebc4a1", _unitsGroupPower, 1.0, 0.0, voltAmpereReactiveFamily).Id);
            _unitKiloVoltAmpereReactive = new Unit(new UnitDefinition("00004aba-0000-0000-8004-9d6387cb50aa", "00004a55-0000-0000-8004-8ea86a7b9eb0", _unitsGroupPower, 1e3, 0.0, voltAmpereReactiveFamily).Id);
            _unitMegaVoltAmpereReactive = new Unit(new UnitDefinition("00005184-0000-0000-8004-989c416f0354", "00005134-0000-0000-8004-ab0cb98106ea", _unitsGroupPower, 1e6, 0.0, voltAmpereReactiveFamily).Id);
            // Gigajoule per hour is 1e9 J / 3600 s = 277777.78 W, so 3.6 GJ/h gives 1e6.
            _unitGigaJoulePerHour = new Unit(new UnitDefinition("00005147-0000-0000-8004-e8d95d490356", "00004e83-0000-0000-8004-ec78fb69c091", _unitsGroupPower, 277777.77777777775, 0.0, null).Id);

            // Coulomb is the unfactored charge unit, and picocoulomb is 1e-12 of it.
            var coulombFamily = new UnitsFamily(new("0000af36-0000-0599-c000-000000000046"));
            _unitCoulomb = new Unit(new UnitDefinition("00004e4a-0000-0000-8004-8f69e3a8a631", "00005088-0000-0000-8004-ac2aa4ebea7c", _unitsGroupElectricCharge, coulombFamily).Id);
            _unitPicoCoulomb = new Unit(new UnitDefinition("00005045-0000-0000-8004-8e4031beac00", "00005034-0000-0000-8004-b77a0e76b24d", _unitsGroupElectricCharge, 1e-12, 0.0, coulombFamily).Id);

            // The charge-time group has a single unit, placed in a family of its own, with no
            // factor.
            var coulombSecondFamily = new UnitsFamily(new("000050f8-0000-0599-c000-000000000046"));
            _unitPicoCoulombSecond = new Unit(new UnitDefinition("00004fc5-0000-0000-8004-91d3b17f0ce6", "00004fdf-0000-0000-8004-b2ecc31fb009", _unitsGroupElectricChargeTime, coulombSecondFamily).Id);

            // Volt is the unfactored voltage unit. The milli-, micro-, kilo- and megavolt factors
            // are the usual SI prefixes, so 150 mV gives 0.15.
            var voltFamily = new UnitsFamily(new("00004fba-0000-0599-c000-000000000046"));
            _unitVolt = new Unit(new UnitDefinition("00004f4f-0000-0000-8004-b413d98b3ebf", "00004f4a-0000-0000-8004-88117b8f93b9", _unitsGroupVoltage, voltFamily).Id);
            _unitMillivolt = new Unit(new UnitDefinition("00005150-0000-0000-8004-a16d3441f71b", "00004f55-0000-0000-8004-9efb4f9d385c", _unitsGroupVoltage, 1e-3, 0.0, voltFamily).Id);
            _unitMicrovolt = new Unit(new UnitDefinition("0000310f-0000-0000-8004-aef3ab54c31d", "00004d3b-0000-0000-8004-b2a425f2a414", _unitsGroupVoltage, 1e-6, 0.0, voltFamily).Id);
            _unitKilovolt = new Unit(new UnitDefinition("00004d52-0000-0000-8004-ed9496dc6d8e", "00004d50-0000-0000-8004-a5e725fdfe06", _unitsGroupVoltage, 1e3, 0.0, voltFamily).Id);
            _unitMegavolt = new Unit(new UnitDefinition("00004d50-0000-0000-8004-a5e725fdfe06", "00004d4c-0000-0000-8004-9093b4ff8de9", _unitsGroupVoltage, 1e6, 0.0, voltFamily).Id);
            // Meter per second squared is the unfactored acceleration unit, and cm/s² and mm/s²
            // scale by 1e-2 and 1e-3. Free fall stands outside the families and equals standard
            // gravity, so 2 g gives 19.6133.
            var metricAccelerationFamily = new UnitsFamily(new("00004d49-0000-0599-c000-000000000046"));
            _unitMeterPerSecondSquared = new Unit(new UnitDefinition("00004d39-0000-0000-8004-cc49938aa00c", "00004d3f-0000-0000-8004-c9efe7f8fee2", _unitsGroupAcceleration, metricAccelerationFamily).Id);
            _unitCentimeterPerSecondSquared = new Unit(new UnitDefinition("00004d41-0000-0000-8004-8aacf3cfd041", "00004d42-0000-0000-8004-ac87838adb9e", _unitsGroupAcceleration, 1e-2, 0.0, metricAccelerationFamily).Id);
            _unitMillimeterPerSecondSquared = new Unit(new UnitDefinition("00004d3d-0000-0000-8004-9148d93a9520", "00004d49-0000-0000-8004-b55dda30c822", _unitsGroupAcceleration, 1e-3, 0.0, metricAccelerationFamily).Id);
            _unitFreeFall = new Unit(new UnitDefinition("00004d4c-0000-0000-8004-a2ecc1556ba8", "00004d0a-0000-0000-8004-9f01e923e1e0", _unitsGroupAcceleration, 9.80665, 0.0, null).Id);
            
            // The imperial acceleration units are stated in m/s². Inch per second squared uses
            // 0.0254, so 100 in/s² gives 2.54.
            var imperialAccelerationFamily = new UnitsFamily(new("00004d27-0000-0599-c000-000000000046"));
            _unitFootPerSecondSquared = new Unit(new UnitDefinition("000049da-0000-0000-8004-81cd99110fcc", "000049d7-0000-0000-8004-864fa530cbc1", _unitsGroupAcceleration, 0.3047987, 0.0, imperialAccelerationFamily).Id);
            _unitInchPerSecondSquared = new Unit(new UnitDefinition("000049b8-0000-0000-8004-8f5f2c30cf04", "00004862-0000-0000-8004-eb33c63a9ee3", _unitsGroupAcceleration, 0.0254, 0.0, imperialAccelerationFamily).Id);
            // The enveloping acceleration families and the free-fall unit repeat the plain
            // acceleration entries for the enveloping acceleration group, with the same factors.
            var envelopingMetricAccelerationFamily = new UnitsFamily(new("00004a69-0000-0599-c000-000000000046"));
            _unitEnvelopingMeterPerSecondSquared = new Unit(new UnitDefinition("00004874-0000-0000-8004-f0ad98478da3", "000043e1-0000-0000-8004-801b3883b7a8", _unitsGroupEnvelopingAcceleration, envelopingMetricAccelerationFamily).Id);
            _unitEnvelopingCentimeterPerSecondSquared = new Unit(new UnitDefinition("00004857-0000-0000-8004-aed6f2986d95", "0000483d-0000-0000-8004-af92f0a4675d", _unitsGroupEnvelopingAcceleration, 1e-2, 0.0, envelopingMetricAccelerationFamily).Id);
            _unitEnvelopingMillimeterPerSecondSquared = new Unit(new UnitDefinition("0000484a-0000-0000-8004-805def1474bc", "00004833-0000-0000-8004-ad1bb750cdd4", _unitsGroupEnvelopingAcceleration, 1e-3, 0.0, envelopingMetricAccelerationFamily).Id);
            _unitEnvelopingFreeFall = new Unit(new UnitDefinition("00004831-0000-0000-8004-903d6736c26e", "00004ca7-0000-0000-8004-f4f139e81f4c", _unitsGroupEnvelopingAcceleration, 9.80665, 0.0, null).Id);

            var envelopingImperialAccelerationFamily = new UnitsFamily(new("000048b8-0000-0599-c000-000000000046"));
            _unitEnvelopingFootPerSecondSquared = new Unit(new UnitDefinition("00004c8b-0000-0000-8004-e72ea997b26b", "00004c83-0000-0000-8004-c4e1824a2e2e", _unitsGroupEnvelopingAcceleration, 0.3047987, 0.0, envelopingImperialAccelerationFamily).Id);
            _unitEnvelopingInchPerSecondSquared = new Unit(new UnitDefinition("00004c80-0000-0000-8004-8a20c53470ac", "00004b4d-0000-0000-8004-bb233c7fcf9c", _unitsGroupEnvelopingAcceleration, 0.0254, 0.0, envelopingImperialAccelerationFamily).Id);
            // The area factors are the squares of the length factors. km² is (1e3)² = 1e6, cm² is
            // (1e-2)² = 1e-4, mm² is 1e-6, and in² is 0.0254² = 6.4516e-4 m².
            var areaFamily = new UnitsFamily(new("00004b30-0000-0599-c000-000000000046"));
            _unitMeterSquared = new Unit(new UnitDefinition("00004f81-0000-0000-8004-be2d7b1078db", "00004f74-0000-0000-8004-9f6456a05b63", _unitsGroupArea, areaFamily).Id);
            _unitKilometerSquared = new Unit(new UnitDefinition("00004f07-0000-0000-8004-a1b87556a767", "00004f01-0000-0000-8004-ef3f07c55fae", _unitsGroupArea, 1e6, 0.0, areaFamily).Id);
            _unitCentimeterSquared = new Unit(new UnitDefinition("00004f2d-0000-0000-8004-f11ef97254bd", "00004e82-0000-0000-8004-9ed7992325f5", _unitsGroupArea, 1e-4, 0.0, areaFamily).Id);
            _unitMillimeterSquared = new Unit(new UnitDefinition("00004f02-0000-0000-8004-a182bdc033f5", "00004e93-0000-0000-8004-8e4d1c329cc2", _unitsGroupArea, 1e-6, 0.0, areaFamily).Id);
            _unitInchSquared = new Unit(new UnitDefinition("00004e6e-0000-0000-8004-c0fa4c311b84", "00004e05-0000-0000-8004-8434a09daa1c", _unitsGroupArea, 6.4516e-4, 0.0, null).Id);
            // The volume factors are cubes of the length factors. cm³ is (1e-2)³ = 1e-6 and mm³ is
            // (1e-3)³ = 1e-9, so 250 cm³ gives 2.5e-4 m³.
            var metricVolumeFamily = new UnitsFamily(new("00004e9c-0000-0599-c000-000000000046"));
            _unitCubicMeter = new Unit(new UnitDefinition("00004e37-0000-0000-8004-8052243cfc50", "00004e3c-0000-0000-8004-87daf634aaf1", _unitsGroupVolume, metricVolumeFamily).Id);
            _unitCubicCentimeter = new Unit(new UnitDefinition("00004e1a-0000-0000-8004-9576472f8c25", "00004e2f-0000-0000-8004-9a780b19e87f", _unitsGroupVolume, 1e-6, 0.0, metricVolumeFamily).Id);
            _unitCubicMillimeter = new Unit(new UnitDefinition("00004e2f-0000-0000-8004-9a780b19e87f", "00004e83-0000-0000-8004-ec78fb69c091", _unitsGroupVolume, 1e-9, 0.0, metricVolumeFamily).Id);

            // The liter family is stated in cubic meters. A liter is 1e-3 m³, and a milliliter is
            // 1e-6 m³, the same factor as the cubic centimeter above.
            var literFamily = new UnitsFamily(new("00004e7d-0000-0599-c000-000000000046"));
            _unitLiter = new Unit(new UnitDefinition("00003d16-0000-0000-8004-0f4c948fa9ef", "00003dbb-0000-0000-8004-9fc981ed4216", _unitsGroupVolume, 1e-3, 0.0, literFamily).Id);
            _unitMilliliter = new Unit(new UnitDefinition("00003dbd-0000-0000-8004-a572c91e17ff", "00003dce-0000-0000-8004-d8b1c529778a", _unitsGroupVolume, 1e-6, 0.0, literFamily).Id);
            // Cubic inch is 0.0254³ = 1.6387064e-5 m³, and cubic foot is 0.3048³ ≈ 0.0283168466
            // m³.
            var imperialVolumeFamily = new UnitsFamily(new("00004e9c-0000-0599-c000-000000000046"));
            _unitCubicInch = new Unit(new UnitDefinition("00003dd7-0000-0000-8004-f618adbca56e", "00003540-0000-0000-8004-c79a9953029a", _unitsGroupVolume, 1.6387064e-5, 0.0, imperialVolumeFamily).Id);
            _unitCubicFoot = new Unit(new UnitDefinition("00003549-0000-0000-8004-ca93313b10ee", "0000351a-0000-0000-8004-84ba4fbc8201", _unitsGroupVolume, 0.0283168466, 0.0, imperialVolumeFamily).Id);
            // The normal cubic meter sits in the same volume group with factor 1.0 and no family,
            // so its values map one to one onto cubic meters.
            _unitNormalCubicMeter = new Unit(new UnitDefinition("0000355f-0000-0000-8004-de3a7523e88c", "00003538-0000-0000-8004-b534003ca562", _unitsGroupVolume, 1.0, 0.0, null).Id);
            // Meter per second is the unfactored speed unit. The imperial speed units are stated
            // against it with the plain length factors: 10 ft/s gives 3.048.
            var metricSpeedFamily = new UnitsFamily(new("00004cf9-0000-0599-c000-000000000046"));
            _unitMeterPerSecond = new Unit(new UnitDefinition("000040f3-0000-0000-8004-b2b14d007f0f", "000040e9-0000-0000-8004-a23c7f360b51", _unitsGroupSpeed, metricSpeedFamily).Id);
            _unitMillimeterPerSecond = new Unit(new UnitDefinition("000040e8-0000-0000-8004-952897a29f46", "000040f4-0000-0000-8004-c8b8f1612b25", _unitsGroupSpeed, 1e-3, 0.0, metricSpeedFamily).Id);
            var imperialSpeedFamily = new UnitsFamily(new("00004145-0000-0599-c000-000000000046"));
            _unitInchPerSecond = new Unit(new UnitDefinition("000040cf-0000-0000-8004-93f36c10c6c3", "00004cc4-0000-0000-8004-8c5b332a476f", _unitsGroupSpeed, 0.0254, 0.0, imperialSpeedFamily).Id);
            _unitFootPerSecond = new Unit(new UnitDefinition("00004ce4-0000-0000-8004-9b57ad8e47f1", "000043c8-0000-0000-8004-8e893ed2af8a", _unitsGroupSpeed, 0.3048, 0.0, imperialSpeedFamily).Id);
            // The enveloping speed families repeat the plain speed units and factors for the
            // enveloping speed group.
            var envelopingMetricSpeedFamily = new UnitsFamily(new("000043d3-0000-0599-c000-000000000046"));
            _unitEnvelopingMeterPerSecond = new Unit(new UnitDefinition("00004285-0000-0000-8004-8b4c7eccd7a2", "0000467e-0000-0000-8004-ce5f2229a2fd", _unitsGroupEnvelopingSpeed, envelopingMetricSpeedFamily).Id);
            _unitEnvelopingMillimeterPerSecond = new Unit(new UnitDefinition("0000467a-0000-0000-8004-b4e72b6bc9bc", "0000467f-0000-0000-8004-9f32a8b2d3bf", _unitsGroupEnvelopingSpeed, 1e-3, 0.0, envelopingMetricSpeedFamily).Id);
            var envelopingImperialSpeedFamily = new UnitsFamily(new("000047d8-0000-0599-c000-000000000046"));
            _unitEnvelopingInchPerSecond = new Unit(new UnitDefinition("0000471a-0000-0000-8004-891cffb1a47c", "000042fe-0000-0000-8004-bb1a1b73c30d", _unitsGroupEnvelopingSpeed, 0.0254, 0.0, envelopingImperialSpeedFamily).Id);
            _unitEnvelopingFootPerSecond = new Unit(new UnitDefinition("000042e2-0000-0000-8004-bbee615ae2ce", "000042bf-0000-0000-8004-9d7d5dd3f71c", _unitsGroupEnvelopingSpeed, 0.3048, 0.0, envelopingImperialSpeedFamily).Id);
            // Pascal is the unfactored pressure unit, and every other pressure below is stated in
            // pascals. kPa and MPa use 1e3 and 1e6.
            var pascalFamily = new UnitsFamily(new("000042d8-0000-0599-c000-000000000046"));
            _unitPascal = new Unit(new UnitDefinition("000043ac-0000-0000-8004-9e473248f339", "000043bc-0000-0000-8004-9c23c42408a8", _unitsGroupPressure, pascalFamily).Id);
            _unitKiloPascal = new Unit(new UnitDefinition("000045d3-0000-0000-8004-9cd57915d60a", "000045be-0000-0000-8004-ee792c380f82", _unitsGroupPressure, 1e3, 0.0, pascalFamily).Id);
            _unitMegaPascal = new Unit(new UnitDefinition("00004493-0000-0000-8004-841711424600", "00004486-0000-0000-8004-8a2936b96cb9", _unitsGroupPressure, 1e6, 0.0, pascalFamily).Id);
            // psi is one pound-force per square inch: 4.44822 N / 6.4516e-4 m² ≈ 6894.757 Pa. 30
            // psi gives about 206843.
            _unitPsi = new Unit(new UnitDefinition("00004473-0000-0000-8004-909cf8b4241b", "000044c2-0000-0000-8004-830129797774", _unitsGroupPressure, 6.89475729318e3, 0.0, null).Id);
            // Bar is 1e5 Pa and millibar is 1e2 Pa, so 1013 mbar gives 101300.
            var barFamily = new UnitsFamily(new("000044b7-0000-0599-c000-000000000046"));
            _unitBar = new Unit(new UnitDefinition("000044c7-0000-0000-8004-a61ed3208b43", "00004508-0000-0000-8004-80cb0e79b819", _unitsGroupPressure, 1e5, 0.0, barFamily).Id);
            _unitMillibar = new Unit(new UnitDefinition("00004500-0000-0000-8004-99cb0f16c913", "00004576-0000-0000-8004-9d0bc63e1dcb", _unitsGroupPressure, 1e2, 0.0, barFamily).Id);
            // The absolute and gauge millibar variants carry the same 1e2 factor as plain
            // millibar, with offset 0.0 and no family. A value therefore maps to the same pascal
            // figure whichever of the three it is tagged with. The bar variants further down
            // follow the same pattern.
            _unitMillibarAbsolute = new Unit(new UnitDefinition("00004550-0000-0000-8004-abfa28041f69", "00004570-0000-0000-8004-999b0b6802d0", _unitsGroupPressure, 1e2, 0.0, null).Id);
            _unitMillibarGauge = new Unit(new UnitDefinition("0000457a-0000-0000-8004-9c19f3d73b8c", "00004488-0000-0000-8004-956f647429f6", _unitsGroupPressure, 1e2, 0.0, null).Id);
            // 13.332200E1 is 133.322 Pa per millimeter of mercury, and 13.332200E2 is 1333.22 per
            // centimeter, so 760 mmHg gives about 101325.
            var mercuryFamily = new UnitsFamily(new("000044a4-0000-0599-c000-000000000046"));
            _unitMillimeterOfMercury = new Unit(new UnitDefinition("00004491-0000-0000-8004-83453ecd6a5b", "00004473-0000-0000-8004-909cf8b4241b", _unitsGroupPressure, 13.332200E1, 0.0, mercuryFamily).Id);
            _unitCentimeterOfMercury = new Unit(new UnitDefinition("0000447d-0000-0000-8004-8e0ddc8c144a", "000044a5-0000-0000-8004-9f73a8243330", _unitsGroupPressure, 13.332200E2, 0.0, mercuryFamily).Id);
            // A millimeter of water is taken as 1 kg/m² under standard gravity, 9.80665 Pa. A
            // centimeter is ten times that, 9.80665e1 = 98.0665 Pa.
            var waterFamily = new UnitsFamily(new("00004455-0000-0599-c000-000000000046"));
            _unitMillimeterOfWater = new Unit(new UnitDefinition("00004447-0000-0000-8004-b5692b57fa58", "0000444e-0000-0000-8004-8df135e89859", _unitsGroupPressure, 9.80665, 0.0, waterFamily).Id);
            _unitCentimeterOfWater = new Unit(new UnitDefinition("00004499-0000-0000-8004-ead753621d45", "00004496-0000-0000-8004-a716ba1af176", _unitsGroupPressure, 9.80665e1, 0.0, waterFamily).Id);
            // Hectopascal uses the same 1e2 factor as millibar, so the two units give equal pascal
            // values for equal numbers.
            _unitHectoPascal = new Unit(new UnitDefinition("0000448f-0000-0000-8004-bfda2236a60b", "00004476-0000-0000-8004-bf8ebab576b7", _unitsGroupPressure, 1e2, 0.0, null).Id);
            _unitBarAbsolute = new Unit(new UnitDefinition("00004462-0000-0000-8004-8679fb844fa3", "0000446b-0000-0000-8004-a410fc04912c", _unitsGroupPressure, 1e5, 0.0, null).Id);
            _unitBarGauge = new Unit(new UnitDefinition("0000446c-0000-0000-8004-bccb7b5d58fa", "00004445-0000-0000-8004-bb47bd0dc0db", _unitsGroupPressure, 1e5, 0.0, null).Id);
            // The inch-based column units are stated in pascals: 3386.388 Pa per inch of mercury
            // and 249.08891 Pa per inch of water. Neither has a family.
            _unitInchOfMercury = new Unit(new UnitDefinition("00004445-0000-0000-8004-bb47bd0dc0db", "000034f5-0000-0000-8004-ae228247f132", _unitsGroupPressure, 3386.388, 0.0, null).Id);
            _unitInchOfWater = new Unit(new UnitDefinition("00003399-0000-0000-8004-af48f4555503", "0000336b-0000-0000-8004-90a484470ec1", _unitsGroupPressure, 249.08891, 0.0, null).Id);
            // N/m² equals Pa, hence 1.0. N/mm² is 1e6 because 1 mm² = 1e-6 m², which makes it
            // equal to MPa.
            var newtonPerAreaFamily = new UnitsFamily(new("0000337d-0000-0599-c000-000000000046"));
            _unitNewtonPerMeterSquared = new Unit(new UnitDefinition("00003351-0000-0000-8004-859025165565", "00003321-0000-0000-8004-a50aaef4e64f", _unitsGroupPressure, 1.0, 0.0, newtonPerAreaFamily).Id);
            _unitNewtonPerMillimeterSquared = new Unit(new UnitDefinition("0000331f-0000-0000-8004-b34983e73de2", "0000330b-0000-0000-8004-8c97c089801b", _unitsGroupPressure, 1e6, 0.0, newtonPerAreaFamily).Id);
            // Torr is 101325 / 760 = 133.322368421 Pa. This is written 1.3332236842100e2, slightly
            // more than the 133.322 used for mmHg.
            _unitTorr = new Unit(new UnitDefinition("0000328e-0000-0000-8004-c9b78952522a", "000032d1-0000-0599-c000-000000000046", _unitsGroupPressure, 1.3332236842100e2, 0.0, null).Id);

            // Everything from here to the end of the enveloping torr repeats the plain pressure
            // units for the enveloping pressure group, with matching factors. The mercury factors
            // are written here as 133.322 and 1333.22 rather than in E notation.
            var envelopingPascalFamily = new UnitsFamily(new("00003279-0000-0599-c000-000000000046"));
            _unitEnvelopingPascal = new Unit(new UnitDefinition("00003279-0000-0599-c000-000000000046", "00004510-0000-0000-8004-8bde51908855", _unitsGroupEnvelopingPressure, envelopingPascalFamily).Id);
            _unitEnvelopingKiloPascal = new Unit(new UnitDefinition("0000450f-0000-0000-8004-ab560d171e0c", "000044d4-0000-0000-8004-93faec77456f", _unitsGroupEnvelopingPressure, 1e3, 0.0, envelopingPascalFamily).Id);
            _unitEnvelopingMegaPascal = new Unit(new UnitDefinition("000044af-0000-0000-8004-8ff11f5b39e4", "0000448f-0000-0000-8004-bfda2236a60b", _unitsGroupEnvelopingPressure, 1e6, 0.0, envelopingPascalFamily).Id);
            _unitEnvelopingPsi = new Unit(new UnitDefinition("000044f4-0000-0000-8004-ac9cbacc3362", "000044f3-0000-0000-8004-8d22da4dc8ab", _unitsGroupEnvelopingPressure, 6.89475729318e3, 0.0, null).Id);
            var envelopingBarFamily = new UnitsFamily(new("000044e9-0000-0599-c000-000000000046"));
            _unitEnvelopingBar = new Unit(new UnitDefinition("000044e2-0000-0000-8004-aed7583fc244", "00004374-0000-0000-8004-a12f9c3ea64e", _unitsGroupEnvelopingPressure, 1e5, 0.0, envelopingBarFamily).Id);
            _unitEnvelopingMillibar = new Unit(new UnitDefinition("00004327-0000-0000-8004-8b3c4f6985ca", "0000430e-0000-0000-8004-a51534cb6aa0", _unitsGroupEnvelopingPressure, 1e2, 0.0, envelopingBarFamily).Id);
            _unitEnvelopingMillibarAbsolute = new Unit(new UnitDefinition("00004318-0000-0000-8004-80b54d5f1fcf", "000042fb-0000-0000-8004-8b34c45d52e8", _unitsGroupEnvelopingPressure, 1e2, 0.0, null).Id);
            _unitEnvelopingMillibarGauge = new Unit(new UnitDefinition("000042e8-0000-0000-8004-958c50ef8528", "000042d5-0000-0000-8004-81a488ff04d3", _unitsGroupEnvelopingPressure, 1e2, 0.0, null).Id);
            var envelopingMercuryFamily = new UnitsFamily(new("000042a4-0000-0599-c000-000000000046"));
            _unitEnvelopingMillimeterOfMercury = new Unit(new UnitDefinition("000042e1-0000-0000-8004-84ab6ef91a63", "000042c5-0000-0000-8004-91b99e72b1b1", _unitsGroupEnvelopingPressure, 133.322, 0.0, envelopingMercuryFamily).Id);
            _unitEnvelopingCentimeterOfMercury = new Unit(new UnitDefinition("000042c6-0000-0000-8004-8da0c5f19455", "000042b3-0000-0000-8004-a295d95ddc71", _unitsGroupEnvelopingPressure, 1333.22, 0.0, envelopingMercuryFamily).Id);
            var envelopingWaterFamily = new UnitsFamily(new("000042a2-0000-0599-c000-000000000046"));
            _unitEnvelopingMillimeterOfWater = new Unit(new UnitDefinition("0000429a-0000-0000-8004-8cf6d4b69370", "00004291-0000-0000-8004-8e397d1280c1", _unitsGroupEnvelopingPressure, 9.80665, 0.0, envelopingWaterFamily).Id);
            _unitEnvelopingCentimeterOfWater = new Unit(new UnitDefinition("00004293-0000-0000-8004-810894330591", "0000428c-0000-0000-8004-9d7b86e83e0d", _unitsGroupEnvelopingPressure, 9.80665e1, 0.0, envelopingWaterFamily).Id);
            _unitEnvelopingHectoPascal = new Unit(new UnitDefinition("0000428e-0000-0000-8004-9de9f5283487", "0000427f-0000-0000-8004-81d8aada5301", _unitsGroupEnvelopingPressure, 1e2, 0.0, null).Id);
            _unitEnvelopingBarAbsolute = new Unit(new UnitDefinition("00004282-0000-0000-8004-b1f1dc3f5431", "00004283-0000-0000-8004-b8eedc3a79d2", _unitsGroupEnvelopingPressure, 1e5, 0.0, null).Id);
            _unitEnvelopingBarGauge = new Unit(new UnitDefinition("00004233-0000-0000-8004-b78ab0c0316a", "00004205-0000-0000-8004-b7c4ff3bd72a", _unitsGroupEnvelopingPressure, 1e5, 0.0, null).Id);
            _unitEnvelopingInchOfMercury = new Unit(new UnitDefinition("00004269-0000-0000-8004-8c073d17a3f1", "00004250-0000-0000-8004-9e3630e44f53", _unitsGroupEnvelopingPressure, 3386.388, 0.0, null).Id);
            _unitEnvelopingInchOfWater = new Unit(new UnitDefinition("000041bb-0000-0000-8004-8cca694b3a65", "00004199-0000-0000-8004-83f9a2f4fa63", _unitsGroupEnvelopingPressure, 249.08891, 0.0, null).Id);
            var envelopingNewtonPerAreaFamily = new UnitsFamily(new("00004173-0000-0599-c000-000000000046"));
            _unitEnvelopingNewtonPerMeterSquared = new Unit(new UnitDefinition("000041ba-0000-0000-8004-8579814e92dd", "00003f91-0000-0000-8004-bd87c58b1f36", _unitsGroupEnvelopingPressure, 1.0, 0.0, envelopingNewtonPerAreaFamily).Id);
            _unitEnvelopingNewtonPerMillimeterSquared = new Unit(new UnitDefinition("00003f8f-0000-0000-8004-8b95fd7172ad", "00003f72-0000-0000-8004-93af343f33e8", _unitsGroupEnvelopingPressure, 1e6, 0.0, envelopingNewtonPerAreaFamily).Id);
            _unitEnvelopingTorr = new Unit(new UnitDefinition("00003f6b-0000-0000-8004-9e439398de3d", "00003f3d-0000-0000-8004-9ed64ca24516", _unitsGroupEnvelopingPressure, 1.3332236842100e2, 0.0, null).Id);
            // In the angular velocity group the unfactored unit is the rotational hertz, that is,
            // revolutions per second. So per-minute and radian-based units are expressed as
            // fractions of a revolution per second.
            var rotationalFrequencyFamily = new UnitsFamily(new("000042d8-0000-0599-c000-000000000046"));
            _unitRotationalHertz = new Unit(new UnitDefinition("00003f36-0000-0000-8004-8ead2f329911", "0000481b-0000-0000-8004-f02d328eb4a1", _unitsGroupAngularVelocity, rotationalFrequencyFamily).Id);
            _unitRotationalKiloHertz = new Unit(new UnitDefinition("000048c7-0000-0000-8004-857edf5695be", "000048a2-0000-0000-8004-a566601e8ee8", _unitsGroupAngularVelocity, 1e3, 0.0, rotationalFrequencyFamily).Id);
            // Revolutions per second and cycles per second both carry factor 1.0, so 25 of either
            // equals 25 rotational hertz.
            _unitRevolutionPerSecond = new Unit(new UnitDefinition("0000483f-0000-0000-8004-cdfd266868d5", "0000480a-0000-0000-8004-9620d7f0e9b4", _unitsGroupAngularVelocity, 1.0, 0.0, null).Id);
            _unitCyclePerSecond = new Unit(new UnitDefinition("00004a97-0000-0000-8004-d69881cbe1d6", "00004a24-0000-0000-8004-b6faed1caf48", _unitsGroupAngularVelocity, 1.0, 0.0, null).Id);
            // The per-minute units are 1/60 of a revolution per second: 3000 rpm gives 50.
            _unitRevolutionPerMinute = new Unit(new UnitDefinition("0000430b-0000-0000-8004-8d7ac7432af0", "000042ec-0000-0000-8004-854114d097ef", _unitsGroupAngularVelocity, 0.016666666666666666, 0.0, null).Id);
            _unitCyclePerMinute = new Unit(new UnitDefinition("0000474a-0000-0000-8004-86e1239d8776", "0000473b-0000-0000-8004-a009db090cd0", _unitsGroupAngularVelocity, 0.016666666666666666, 0.0, null).Id);
            // One revolution is 2π radians, so rad/s uses 1/(2π) = 0.15915494309189535. For
            // example, 6.2832 rad/s gives about 1.0.
            _unitRadianPerSecond = new Unit(new UnitDefinition("000047f8-0000-0000-8004-ac44c28fedd2", "000048e5-0000-0000-8004-93d552b61bb9", _unitsGroupAngularVelocity, 0.15915494309189535, 0.0, null).Id);
            // Degrees per second is 1/360 of a revolution per second, so 360 °/s gives 1.0.
            _unitDegreePerSecond = new Unit(new UnitDefinition("00004723-0000-0000-8004-844c60798e57", "00004728-0000-0000-8004-8216b967c6fd", _unitsGroupAngularVelocity, 0.002777777777777778, 0.0, null).Id);
            // In the angular acceleration group the unfactored unit is radian-based, unlike
            // angular velocity. So deg/s² carries π/180 rather than 1/360: 180 °/s² gives about
            // 3.1416.
            _unitRadianPerSecondSquared = new Unit(new UnitDefinition("000048fa-0000-0000-8004-a48b2f511dc6", "0000487f-0000-0000-8004-94d335341636", _unitsGroupAngularAcceleration, null).Id);
            _unitDegreePerSecondSquared = new Unit(new UnitDefinition("00004773-0000-0000-8004-c81a8bfcd685", "00004c9a-0000-0000-8004-abbe23a5d707", _unitsGroupAngularAcceleration, 0.017453292519943295, 0.0, null).Id);
            // Newton meter is the unfactored torque unit. Pound-foot is 4.44822 N × 0.3048 m ≈
            // 1.355818 N·m, with no family.
            var torqueFamily = new UnitsFamily(new("000042d8-0000-0599-c000-000000000046"));
            _unitNewtonMeter = new Unit(new UnitDefinition("00004f3c-0000-0000-8004-b3650e917419", "00004f32-0000-0000-8004-a93ddf6de18b", _unitsGroupTorque, torqueFamily).Id);
            _unitKiloNewtonMeter = new Unit(new UnitDefinition("00004f36-0000-0000-8004-99a501da0c23", "00004eaf-0000-0000-8004-804f40a8c31b", _unitsGroupTorque, 1e3, 0.0, torqueFamily).Id);
            _unitPoundFoot = new Unit(new UnitDefinition("00004ec1-0000-0000-8004-b58e481ec42a", "00004ea3-0000-0000-8004-9b4c7939d33f", _unitsGroupTorque, 1.355818, 0.0, null).Id);
            // Farad is the unfactored capacitance unit, and picofarad is 1e-12 of it.
            var faradFamily = new UnitsFamily(new("000042d8-0000-0599-c000-000000000046"));
            _unitFarad = new Unit(new UnitDefinition("00005716-0000-0000-8004-8e187b10ec09", "000056f4-0000-0000-8004-986aa98c56c7", _unitsGroupCapacitance, faradFamily).Id);
            _unitPicoFarad = new Unit(new UnitDefinition("000056f6-0000-0000-8004-844e80d47efc", "000056f7-0000-0000-8004-8c5f77300a6a", _unitsGroupCapacitance, 1e-12, 0.0, faradFamily).Id);
            // The ratio group's unfactored unit is the plain ratio. Percent is 1e-2, so 50 % gives
            // 0.5, and parts per billion is 1e-9.
            _unitRatioNone = new Unit(new UnitDefinition("000056f5-0000-0000-8004-a4a3fd74bbd2", "00005718-0000-0000-8004-8836402bc318", _unitsGroupRatio, null).Id);
            _unitPercent = new Unit(new UnitDefinition("00005718-0000-0000-8004-8836402bc318", "0000561f-0000-0000-8004-8319e9e9afc1", _unitsGroupRatio, 1e-2, 0.0, null).Id);
            _unitPartsPerBillion = new Unit(new UnitDefinition("000055f0-0000-0000-8004-82d4d2556f0c", "0000563a-0000-0000-8004-84b07652b22a", _unitsGroupRatio, 1e-9, 0.0, null).Id);
            // Percentage per minute is the only unit of the gradient ratio group, so it gets no
            // factor.
            _unitPercentagePerMinute = new Unit(new UnitDefinition("00005609-0000-0000-8004-9053409f6984", "0000565d-0000-0000-8004-b39f08616f98", _unitsGroupGradientRatio, null).Id);
            // dB per octave is the unfactored filter-slope unit. A decade spans log2(10) ≈ 3.32
            // octaves, so 1 dB per decade is about 1/3.32 ≈ 0.301 dB per octave, given here as
            // 0.3.
            _unitDecibelPerOctave = new Unit(new UnitDefinition("00005622-0000-0000-8004-8483f9564f8b", "0000564d-0000-0000-8004-8790dc686adf", _unitsGroupFilterSlope, null).Id);
            _unitDecibelPerDecade = new Unit(new UnitDefinition("00005679-0000-0000-8004-a6134cfec16b", "0000563c-0000-0000-8004-a921190436b3", _unitsGroupFilterSlope, 0.3, 0.0, null).Id);
            // Cubic meter per second is the unfactored volumetric flow unit, and every flow factor
            // below converts into it.
            _unitCubicMeterPerSecond = new Unit(new UnitDefinition("0000562d-0000-0000-8004-a05254e25159", "0000564c-0000-0000-8004-bee9394d178e", _unitsGroupVolumetricFlowRate, null).Id);
            var standardFlowFamily = new UnitsFamily(new("000057ac-0000-0599-c000-000000000046"));
            // The per-hour flow units divide by 3600. One Sm³/h is 1/3600 = 0.000277… m³/s, and
            // one thousand Sm³/h is 1000/3600 = 0.2777… m³/s.
            _unitStandardCubicMeterPerHour = new Unit(new UnitDefinition("000056a8-0000-0000-8004-8d1abd8c3105", "0000561e-0000-0000-8004-9b5c4896b92d", _unitsGroupVolumetricFlowRate, 0.0002777777777777778, 0.0, standardFlowFamily).Id);
            _unitKiloStandardCubicMeterPerHour = new Unit(new UnitDefinition("000055dd-0000-0000-8004-a170abca324b", "0000564a-0000-0000-8004-88624312fff5", _unitsGroupVolumetricFlowRate, 0.2777777777777778, 0.0, standardFlowFamily).Id);
            // The normal flow family mirrors the standard one with identical factors, so 3600
            // Nm³/h gives 1.0 m³/s.
            var normalFlowFamily = new UnitsFamily(new("000055ce-0000-0599-c000-000000000046"));
            _unitNormalCubicMeterPerHour = new Unit(new UnitDefinition("0000562f-0000-0000-8004-8549fd1a565c", "00005601-0000-0000-8004-934e65078673", _unitsGroupVolumetricFlowRate, 0.0002777777777777778, 0.0, normalFlowFamily).Id);
            _unitKiloNormalCubicMeterPerHour = new Unit(new UnitDefinition("0000564c-0000-0000-8004-bee9394d178e", "000055f3-0000-0000-8004-8193a96bd01f", _unitsGroupVolumetricFlowRate, 0.2777777777777778, 0.0, normalFlowFamily).Id);
            // This factor is computed with Math.Pow each time Setup runs rather than written as a
            // literal. It gives 0.3048³ ≈ 0.0283168 m³ per cubic foot.
            _unitCubicFeetPerSecond = new Unit(new UnitDefinition("00005661-0000-0000-8004-c917734f17c5", "00005624-0000-0000-8004-bb40a216018c", _unitsGroupVolumetricFlowRate, System.Math.Pow(0.3048, 3.0), 0.0, null).Id);
            // A day is 86400 s, so one Nm³/day is 1/86400 = 1.1574e-5 m³/s.
            _unitNormalCubicMeterPerDay = new Unit(new UnitDefinition("000055dd-0000-0000-8004-a170abca324b", "000055a8-0000-0000-8004-9d4a967b90da", _unitsGroupVolumetricFlowRate, 1.1574074074074073e-5, 0.0, null).Id);
            // The gallon factors are the exact gallon volumes in m³: a US gallon is 3.785411784e-3
            // and a UK gallon is 4.54609e-3.
            _unitGallonUsPerSecond = new Unit(new UnitDefinition("00005636-0000-0000-8004-8c59f875427c", "00005611-0000-0000-8004-bfe90c5a9f61", _unitsGroupVolumetricFlowRate, 3.785411784e-3, 0.0, null).Id);
            _unitGallonUKPerSecond = new Unit(new UnitDefinition("00005656-0000-0000-8004-baac06cff8bf", "000055df-0000-0000-8004-99baab5f9bf6", _unitsGroupVolumetricFlowRate, 4.54609e-3, 0.0, null).Id);
            // Liter per second is 1e-3 m³/s. Liter per minute divides that by 60: 1e-3 / 60 =
            // 1.6667e-5.
            _unitLiterPerSecond = new Unit(new UnitDefinition("000055dd-0000-0000-8004-a170abca324b", "000056b8-0000-0000-8004-ba26ce9f45ce", _unitsGroupVolumetricFlowRate, 1e-3, 0.0, null).Id);
            _unitLiterPerMinute = new Unit(new UnitDefinition("000056ae-0000-0000-8004-8c179c2cf257", "000056c9-0000-0000-8004-aafdcc0387c4", _unitsGroupVolumetricFlowRate, 1.6666666666666667e-5, 0.0, null).Id);
            // Liter per hour is 1e-3 / 3600 = 2.7778e-7 m³/s. Cubic meter per hour is 1/3600, the
            // same as the standard and normal hourly units above.
            var volumeFlowFamily = new UnitsFamily(new("000056ae-0000-0599-c000-000000000046"));
            _unitLiterPerHour = new Unit(new UnitDefinition("00005647-0000-0000-8004-9270ef540c58", "0000562d-0000-0000-8004-a05254e25159", _unitsGroupVolumetricFlowRate, 2.7777777777777776e-7, 0.0, volumeFlowFamily).Id);
            _unitCubicMeterPerHour = new Unit(new UnitDefinition("00005634-0000-0000-8004-b02197161067", "00005615-0000-0000-8004-8668a7066d8b", _unitsGroupVolumetricFlowRate, 0.0002777777777777778, 0.0, volumeFlowFamily).Id);
            // Kilogram per second is the unfactored mass flow unit, and gram per second is 1e-3 of
            // it.
            var massFlowFamily = new UnitsFamily(new("0000562b-0000-0599-c000-000000000046"));
            _unitKilogramPerSecond = new Unit(new UnitDefinition("0000564b-0000-0000-8004-aa62fd4ed85e", "000055e9-0000-0000-8004-a009505277e2", _unitsGroupMassFlowRate, massFlowFamily).Id);
            _unitGramPerSecond = new Unit(new UnitDefinition("000055d5-0000-0000-8004-bd1b34221405", "00005624-0000-0000-8004-bb40a216018c", _unitsGroupMassFlowRate, 1e-3, 0.0, massFlowFamily).Id);
            // A thousand pounds per hour is 453.59237 kg / 3600 s ≈ 0.1259979 kg/s.
            _unitKiloPoundPerHour = new Unit(new UnitDefinition("000056a2-0000-0000-8004-ab6c472a6bfd", "00005646-0000-0000-8004-a859783fb0de", _unitsGroupMassFlowRate, 0.1259978818, 0.0, null).Id);
            _unitMetricTonPerHour = new Unit(new UnitDefinition("0000552c-0000-0000-8004-bc0dea824096", "000056dc-0000-0000-8004-8b9aba115b3e", _unitsGroupMassFlowRate, 0.2777777910232544, 0.0, null).Id);
            // Kilogram per hour is 1/3600 rounded to 0.000277778. A US ton per hour is 907.18474
            // kg / 3600 ≈ 0.251996 kg/s.
            _unitKilogramPerHour = new Unit(new UnitDefinition("00005602-0000-0000-8004-970fe9226290", "000056d1-0000-0000-8004-a87ca11bc90e", _unitsGroupMassFlowRate, 0.000277778, 0.0, null).Id);
            _unitUSTonPerHour = new Unit(new UnitDefinition("00005662-0000-0000-8004-80f86f1f97c4", "000056ca-0000-0000-8004-8fdb61e924bc", _unitsGroupMassFlowRate, 2.51995761e-1, 0.0, null).Id);
            _unitUKTonPerHour = new Unit(new UnitDefinition("0000561f-0000-0000-8004-8319e9e9afc1", "00005619-0000-0000-8004-8727c145878f", _unitsGroupMassFlowRate, 2.77777778e-1, 0.0, null).Id);
            // Ten thousand hours is 3.6e7 s. So a gram per 10k hours is 1e-3 / 3.6e7 = 2.78e-11
            // kg/s, and a kilogram per 10k hours is 1 / 3.6e7 = 2.78e-8 kg/s.
            var massFlowPer10KHoursFamily = new UnitsFamily(new("000055ba-0000-0599-c000-000000000046"));
            _unitGramPer10KHours = new Unit(new UnitDefinition("00005636-0000-0000-8004-8c59f875427c", "00005611-0000-0000-8004-bfe90c5a9f61",
                _unitsGroupMassFlowRate, 2.7777777777777777e-11, 0.0, massFlowPer10KHoursFamily).Id);
            _unitKilogramPer10KHours = new Unit(new UnitDefinition("00005627-0000-0000-8004-ad37e216de53", "00005616-0000-0000-8004-838bc31ec21c", _unitsGroupMassFlowRate, 2.7777777777777777e-8, 0.0, massFlowPer10KHoursFamily).Id);
            // Decibel is the only attenuation unit, so it has no factor.
            _unitDecibel = new Unit(new UnitDefinition("00005572-0000-0000-8004-84ad565357ee", "00005634-0000-0000-8004-b02197161067", _unitsGroupAttenuation, null).Id);
            // Tesla is the unfactored magnetic flux unit, and gauss is 1e-4 T, so 10000 G gives 1
            // T. Tesla per second is the only unit of the flux variation group.
            _unitTesla = new Unit(new UnitDefinition("000057fb-0000-0000-8004-983b48d35426", "000054e6-0000-0000-8004-97edc574c35e", _unitsGroupMagneticFlux, null).Id);
            _unitGauss = new Unit(new UnitDefinition("000055df-0000-0000-8004-99baab5f9bf6", "000057ec-0000-0000-8004-84adf01c16af", _unitsGroupMagneticFlux, 1e-4, 0.0, null).Id);
            _unitTeslaPerSecond = new Unit(new UnitDefinition("000057c7-0000-0000-8004-82211b8013f0", "000055fb-0000-0000-8004-862ef8283a8f", _unitsGroupMagneticFluxVariation, null).Id);
            // Microsiemens per meter is the unfactored conductivity unit. Because 1 cm = 0.01 m, 1
            // µS/cm = 100 µS/m, hence the factor 100.0.
            var conductivityFamily = new UnitsFamily(new("0000562b-0000-0599-c000-000000000046"));
            _unitMicroSiemenPerMeter = new Unit(new UnitDefinition("00005774-0000-0000-8004-85c6b8beec9d", "00005770-0000-0000-8004-9f0ba597bead", _unitsGroupConductivity, conductivityFamily).Id);
            _unitMicroSiemenPerCentimeter = new Unit(new UnitDefinition("00005702-0000-0000-8004-958048e524ba", "000056d1-0000-0000-8004-a87ca11bc90e", _unitsGroupConductivity, 100.0, 0.0, conductivityFamily).Id);
            // Kilogram per cubic meter is the unfactored density unit. Milligram per cubic meter
            // is 1e-6 of it: 2000 mg/m³ gives 0.002.
            var densityFamily = new UnitsFamily(new("00005793-0000-0599-c000-000000000046"));
            _unitMilligramPerCubicMeter = new Unit(new UnitDefinition("00005781-0000-0000-8004-98f246fb3056", "00005775-0000-0000-8004-b361ab2ce3c5", _unitsGroupDensity, 1e-6, 0.0, densityFamily).Id);
            _unitKilogramPerCubicMeter = new Unit(new UnitDefinition("0000574b-0000-0000-8004-a655c0f66cd8", "00005764-0000-0000-8004-89c2d8f8265c", _unitsGroupDensity, densityFamily).Id);
            // The normal and standard density families repeat the kg and mg pairs with factors 1.0
            // and 1e-6. They sit in the same density group, so their numbers line up with plain
            // kg/m³.
            var normalDensityFamily = new UnitsFamily(new("0000575b-0000-0599-c000-000000000046"));
            _unitMilligramPerNormalCubicMeter = new Unit(new UnitDefinition("000056fc-0000-0000-8004-a8155c116ab9", "0000570e-0000-0000-8004-8fa58503a359", _unitsGroupDensity, 1e-6, 0.0, normalDensityFamily).Id);
            _unitKilogramPerNormalCubicMeter = new Unit(new UnitDefinition("000056f8-0000-0000-8004-8916b40a2c23", "000056dd-0000-0000-8004-9cf4f10cdfe4", _unitsGroupDensity, 1.0, 0.0, normalDensityFamily).Id);
            var standardDensityFamily = new UnitsFamily(new("000056d3-0000-0599-c000-000000000046"));
            _unitMilligramPerStandardCubicMeter = new Unit(new UnitDefinition("000056c9-0000-0000-8004-be43c4f76428", "000056c2-0000-0000-8004-981118030015", _unitsGroupDensity, 1.0e-6, 0.0, standardDensityFamily).Id);
            _unitKilogramPerStandardCubicMeter = new Unit(new UnitDefinition("000056b0-0000-0000-8004-8a338b041f8f", "000050bd-0000-0000-8004-b9b01f056ae5", _unitsGroupDensity, 1.0, 0.0, standardDensityFamily).Id);
            _unitKilogramPerCubicCentimeter = new Unit(new UnitDefinition("000050bf-0000-0000-8004-93bcea6691d4", "00005042-0000-0000-8004-8e41d872fc59", _unitsGroupDensity, 1e3, 0.0, null).Id);
            // One gram per liter equals one kilogram per cubic meter, so its factor is 1.0.
            _unitGramPerLiter = new Unit(new UnitDefinition("0000504b-0000-0000-8004-b3ce1d3342aa", "00005040-0000-0000-8004-9cde83e82a86", _unitsGroupDensity, 1.0, 0.0, null).Id);
            // Kilojoule per kilowatt-hour has no factor and is the heat rate unit the other heat
            // rate units are stated against.
            _unitKiloJoulePerKilowattHour = new Unit(new UnitDefinition("000056de-0000-0000-8004-9616d9fcc267", "000056c8-0000-0000-8004-981ffc835cb8", _unitsGroupHeatRate, null).Id);
            _unitKiloJoulePerMegawattHour = new Unit(new UnitDefinition("000056f4-0000-0000-8004-8ce5a2ed9c07", "000056eb-0000-0000-8004-9a5c3a6a8143", _unitsGroupHeatRate, 1e3, 0.0, null).Id);
            _unitKiloCaloriePerKilowattHour = new Unit(new UnitDefinition("000052a3-0000-0000-8004-8a131770b062", "00005286-0000-0000-8004-8fcab9c69b76", _unitsGroupHeatRate, .239005736, 0.0, null).Id);
            _unitKiloCaloriePerMegawattHour = new Unit(new UnitDefinition("0000526c-0000-0000-8004-b3509d82f2cd", "0000523d-0000-0000-8004-bcb643d79b30", _unitsGroupHeatRate, 239.00573599999998, 0.0, null).Id);
            _unitBritishThermalUnitPerKilowattHour = new Unit(new UnitDefinition("000052c8-0000-0000-8004-9e61b9ddc378", "000052a3-0000-0000-8004-8a131770b062", _unitsGroupHeatRate, 0.00094781712, 0.0, null).Id);
            _unitBritishThermalUnitPerMegawattHour = new Unit(new UnitDefinition("000054b8-0000-0000-8004-8c658f502000", "00005535-0000-0000-8004-ad93426c810d", _unitsGroupHeatRate, 0.94781712, 0.0, null).Id);
            var heatValueByVolumeFamily = new UnitsFamily(new("000056d3-0000-0599-c000-000000000046"));
            // Kilojoule per cubic meter is the unfactored unit of the heat-value-by-volume group,
            // and MJ/m³ is 1e3 of it.
            _unitKiloJoulePerCubicMeter = new Unit(new UnitDefinition("000054f9-0000-0000-8004-9779a788044d", "000054b2-0000-0000-8004-a7acef3384db", _unitsGroupHeatValueByVolume, heatValueByVolumeFamily).Id);
            _unitMegaJoulePerCubicMeter = new Unit(new UnitDefinition("000054cd-0000-0000-8004-8dde444bab80", "0000550b-0000-0000-8004-b9f47cb2725b", _unitsGroupHeatValueByVolume, 1e3, 0.0, heatValueByVolumeFamily).Id);
            // The normal and standard heat value families repeat the kJ/MJ pair with factors 1.0
            // and 1e3.
            var normalHeatValueFamily = new UnitsFamily(new("000055cf-0000-0599-c000-000000000046"));
            _unitKiloJoulePerNormalCubicMeter = new Unit(new UnitDefinition("000055be-0000-0000-8004-9c4ae227ac62", "000055c3-0000-0000-8004-93e242a8338f", _unitsGroupHeatValueByVolume, 1.0, 0.0, normalHeatValueFamily).Id);
            _unitMegaJoulePerNormalCubicMeter = new Unit(new UnitDefinition("000055c3-0000-0000-8004-93e242a8338f", "000055ec-0000-0000-8004-9fb6bdf8afbc", _unitsGroupHeatValueByVolume, 1e3, 0.0, normalHeatValueFamily).Id);
            var standardHeatValueFamily = new UnitsFamily(new("000055f8-0000-0599-c000-000000000046"));
            _unitKiloJoulePerStandardCubicMeter = new Unit(new UnitDefinition("000056cc-0000-0000-8004-92996e2a3198", "000056c4-0000-0000-8004-b9d15a24319f", _unitsGroupHeatValueByVolume, 1.0, 0.0, standardHeatValueFamily).Id);
            _unitMegaJoulePerStandardCubicMeter = new Unit(new UnitDefinition("000056c4-0000-0000-8004-b9d15a24319f", "00005639-0000-0000-8004-8771e7f2d10f", _unitsGroupHeatValueByVolume, 1e3, 0.0, standardHeatValueFamily).Id);
            // A kilocalorie is 4.184 kJ, so kcal per normal cubic meter is 4.184 kJ/m³.
            _unitKiloCaloriesPerNormalCubicMeter = new Unit(new UnitDefinition("00005632-0000-0000-8004-90b6aed84e73", "000058fa-0000-0000-8004-8d3e496c71e5", _unitsGroupHeatValueByVolume, 4.184, 0.0, null).Id);
            var heatValueByMassFamily = new UnitsFamily(new("000058f6-0000-0599-c000-000000000046"));
            // Joule per kilogram is the unfactored heat-value-by-mass unit. kJ/kg and MJ/kg use
            // 1e3 and 1e6, and kcal/kg is 4.1840e3 because a kilocalorie is 4184 J.
            _unitJoulePerKilogram = new Unit(new UnitDefinition("000058e0-0000-0000-8004-aea10c03fb42", "000058ea-0000-0000-8004-9c75494779ad", _unitsGroupHeatValueByMass, heatValueByMassFamily).Id);
            _unitKiloJoulePerKilogram = new Unit(new UnitDefinition("000058f8-0000-0000-8004-b821a6894f0c", "000058f7-0000-0000-8004-b108cca06439", _unitsGroupHeatValueByMass, 1e3, 0.0, heatValueByMassFamily).Id);
            _unitMegaJoulePerKilogram = new Unit(new UnitDefinition("000058e0-0000-0000-8004-af4f415a96ac", "000058f0-0000-0000-8004-819e06467cf5", _unitsGroupHeatValueByMass, 1e6, 0.0, heatValueByMassFamily).Id);
            _unitKiloCarloriePerKilogram = new Unit(new UnitDefinition("000058e5-0000-0000-8004-ac0fd021e255", "000058fa-0000-0000-8004-8d3e496c71e5", _unitsGroupHeatValueByMass, 4.1840e3, 0.0, null).Id);
            // Heat capacity, fuel consumption and load gradient each get a single unit here, with
            // no factor and no family.
            _unitJoulePerKilogramKelvin = new Unit(new UnitDefinition("000058fd-0000-0000-8004-aa808b261144", "000058d9-0000-0000-8004-923fb3696453", _unitsGroupHeatCapacity, null).Id);
            _unitStandardCubicMeterPerKilowattHour = new Unit(new UnitDefinition("000058d0-0000-0000-8004-936a5585df79", "000058bb-0000-0000-8004-b276cf48a26a", _unitsGroupFuelConsumption, null).Id);
            _unitMegawattPerMinute = new Unit(new UnitDefinition("000058ab-0000-0000-8004-8734a8cfaf20", "000058bf-0000-0000-8004-acfc27eadfb6", _unitsGroupLoadGradient, null).Id);
            var molarMassFamily = new UnitsFamily(new("000054d5-0000-0599-c000-000000000046"));
            // Kilogram per mole is the unfactored molar mass unit, and gram per mole is 1e-3 of
            // it, so 18 g/mol gives 0.018.
            _unitKilogramPerMole = new Unit(new UnitDefinition("000054d3-0000-0000-8004-85a3cb73b8a2", "000054e4-0000-0000-8004-882da4c62af0", _unitsGroupMolarMass, molarMassFamily).Id);
            _unitGramPerMole = new Unit(new UnitDefinition("000054cc-0000-0000-8004-8a6c4232fb06", "000054a7-0000-0000-8004-9363378e8256", _unitsGroupMolarMass, 1e-3, 0.0, molarMassFamily).Id);
            _unitKilogramPerKiloMole = new Unit(new UnitDefinition("000054ae-0000-0000-8004-8149ecea671c", "000054d9-0000-0000-8004-81891798acf9", _unitsGroupMolarMass, 1.0, 0.0, null).Id);
            // Mole percent has no factor and is the unit the mole fraction group's other unit is
            // stated against.
            _unitMolePercent = new Unit(new UnitDefinition("00005489-0000-0000-8004-904e6961df48", "000054a1-0000-0000-8004-9fba41DCc9c3", _unitsGroupMoleFraction, null).Id);
            _unitMolePerMole = new Unit(new UnitDefinition("000054a7-0000-0000-8004-9363378e8256", "0000548e-0000-0000-8004-85ffeed6c500", _unitsGroupMoleFraction, 0.01, 0.0, null).Id);
            // Cosine phi is the only power factor unit. Volume percentage has no factor and is the
            // unit the volume concentration units are stated against.
            _unitCosinePhi = new Unit(new UnitDefinition("000054b3-0000-0000-8004-80fed44b45b1", "00005489-0000-0000-8004-904e6961df48", _unitsGroupPowerFactor, null).Id);
            _unitVolumePercentage = new Unit(new UnitDefinition("00005435-0000-0000-8004-ae0bc0f0c1d7", "00005495-0000-0000-8004-8963af4ec4e8", _unitsGroupVolumeConcentration, null).Id);
            _unitCubicMeterPerCubicMeter = new Unit(new UnitDefinition("00005409-0000-0000-8004-9efe33adea60", "00005419-0000-0000-8004-97c2ef69afd6", _unitsGroupVolumeConcentration, 1e-2, 0.0, null).Id);
            _unitPartsPerMillion = new Unit(new UnitDefinition("00005495-0000-0000-8004-8963af4ec4e8", "000054a1-0000-0000-8004-9fba41dcc9c3", _unitsGroupVolumeConcentration, 1e4, 0.0, null).Id);
            _unitVolumePerVolumePercentage = new Unit(new UnitDefinition("000053e5-0000-0000-8004-b80ed25dd713", "000053eb-0000-0000-8004-b26189b32f7f", _unitsGroupVolumeConcentration, 1.0, 0.0, null).Id);
            // pH is the only acidity unit, with no factor and no family.
            _unitPH = new Unit(new UnitDefinition("000053e9-0000-0000-8004-8cad16be5644", "0000540c-0000-0000-8004-9bdd7d12e2b9", _unitsGroupAcidity, null).Id);
            var strainFamily = new UnitsFamily(new("00004bcc-0000-0599-c000-000000000046"));
            // Strain is the unfactored unit of the strain group, and microstrain is 1e-6 of it.
            _unitStrain = new Unit(new UnitDefinition("000053ab-0000-0000-8004-9bca89ec1381", "0000d250-0000-0000-c000-000000000046", _unitsGroupStrain, strainFamily).Id);
            _unitMicrostrain = new Unit(new UnitDefinition("en_US000053c4-0000-0000-8004-baeabe345d85", "000053b6-0000-0000-8004-bb3c7e405dc9", _unitsGroupStrain, 1e-6, 0.0, strainFamily).Id);
            var surfaceTensionFamily = new UnitsFamily(new("000053cc-0000-0599-c000-000000000046"));
            // Newton per meter is the unfactored unit of the surface tension group. Kilo- and
            // meganewton per meter use 1e3 and 1e6.
            _unitNewtonPerMeter = new Unit(new UnitDefinition("000053c9-0000-0000-8004-8c5678796af4", "000053dd-0000-0000-8004-8e97b17e687b", _unitsGroupSurfaceTension, surfaceTensionFamily).Id);
            _unitKiloNewtonPerMeter = new Unit(new UnitDefinition("000053dd-0000-0000-8004-8e97b17e687b",
            "0000540d-0000-0000-8004-8f08d68cd978", _unitsGroupSurfaceTension, 1e3, 0.0, surfaceTensionFamily).Id);
            _unitMegaNewtonPerMeter = new Unit(new UnitDefinition("0000540d-0000-0000-8004-8f08d68cd978", "00005426-0000-0000-8004-9ff9f0c4be9c", _unitsGroupSurfaceTension, 1e6, 0.0, surfaceTensionFamily).Id);
            // Pound-force per inch is 4.44822 N / 0.0254 m ≈ 175.126835 N/m.
            _unitPoundPerInch = new Unit(new UnitDefinition("000054fa-0000-0000-8004-86575c45ca6c", "000054e7-0000-0000-8004-94dacd0176f0", _unitsGroupSurfaceTension, 1.75126835000e2, 0.0, surfaceTensionFamily).Id);
            // Each physical quantity takes two strings and one of the groups above, so all groups
            // must already be assigned. Quantities refer to groups, not to units. Several
            // quantities share one group, for example Distance, Position, Level, Head and Airgap
            // all use the length group.
            _physicalQuantityAcceleration = new PhysicalQuantity(new PhysicalQuantityDefinition("00004c80-0000-0000-8004-bb47bd0dc0db", "00001266-0000-0000-8005-02c1b5f62f6f", _unitsGroupAcceleration).Id);
            _physicalQuantityEnvelopingAcceleration = new PhysicalQuantity(new PhysicalQuantityDefinition("0000411f-0000-0000-8004-e9aa60e33eec", "000015ca-0000-0000-8005-3f968c098bf5", _unitsGroupEnvelopingAcceleration).Id);
            // The Angle quantity reuses the angle group's second string. The Temperature, Time,
            // Mass, Pole and several other quantities also reuse the second string of their group.
            _physicalQuantityAngle = new PhysicalQuantity(new PhysicalQuantityDefinition("000050f1-0000-0000-8004-ac0e77870cf4", "10fd55be-8af5-3003-f223-466eeb3aec48", _unitsGroupAngle).Id);
            // Phase passes an extra false. Only six quantities use this four-argument form: Phase,
            // Displacement, EnvelopingDisplacement, Gap, TemperatureDifference and Expansion. All
            // the rest use the three-argument overload.
            _physicalQuantityPhase = new PhysicalQuantity(new PhysicalQuantityDefinition("00005043-0000-0000-8004-8505a35654ca", "000050e5-0000-0000-8004-a1dc2951a0eb",
                                                                                            _unitsGroupAngle, false).Id);
            // RotationSpeed is tied to the angular velocity group, whose unfactored unit is the
            // rotational hertz, the same group used by AngularVelocity further down.
            _physicalQuantityRotationSpeed = new PhysicalQuantity(new PhysicalQuantityDefinition("000050e0-0000-0000-8004-add3e3ceb66d", "00005064-0000-0000-8004-95b758980097",
                                                                                                       _unitsGroupAngularVelocity).Id);
            _physicalQuantityElapsedTime = new PhysicalQuantity(new PhysicalQuantityDefinition("00005048-0000-0000-8004-b73a809e9783", "000050c2-0000-0000-8004-87556881db37", _unitsGroupTime).Id);
            _physicalQuantityCapacitance = new PhysicalQuantity(new PhysicalQuantityDefinition("00005305-0000-0000-8004-abd99da228f7", "0000e990-0000-0000-c000-000000000046", _unitsGroupCapacitance).Id);
            // Current and GapCurrent both use the current group and differ only in their strings.
            _physicalQuantityCurrent = new PhysicalQuantity(new PhysicalQuantityDefinition("000051f4-0000-0000-8004-a5b4eca2c1f6", "8003faf0-0130-4b8b-b420-ca4d26a63b28", _unitsGroupCurrent).Id);
            _physicalQuantityGapCurrent = new PhysicalQuantity(new PhysicalQuantityDefinition("000050a3-0000-0000-8004-9b102d852a62", "000050a2-0000-0000-8004-92232c48c0aa", _unitsGroupCurrent).Id);
            // Displacement and EnvelopingDisplacement pass false and point at the plain and
            // enveloping length groups respectively.
            _physicalQuantityDisplacement = new PhysicalQuantity(new PhysicalQuantityDefinition("000050ff-0000-0000-8004-bdd381250674", "0000517c-0000-0000-8004-85a10243eb85", _unitsGroupLength, false).Id);
            _physicalQuantityEnvelopingDisplacement = new PhysicalQuantity(new PhysicalQuantityDefinition("00005184-0000-0000-8004-989c416f0354", "00005170-0000-0000-8004-ae69f3b75202", _unitsGroupEnvelopingLength, false).Id);
            _physicalQuantityDistance = new PhysicalQuantity(new PhysicalQuantityDefinition("000051f7-0000-0000-8004-a9c65fd4512e", "000051f6-0000-0000-8004-be98a81b3113", _unitsGroupLength).Id);
            _physicalQuantityPosition = new PhysicalQuantity(new PhysicalQuantityDefinition("0000519c-0000-0000-8004-8bce77b9d21a", "00005221-0000-0000-8004-90a390553ecc", _unitsGroupLength).Id);
            _physicalQuantityGap = new PhysicalQuantity(new PhysicalQuantityDefinition("000051f0-0000-0000-8004-8ea27d25c016", "000051f1-0000-0000-8004-908f1929d7e0", _unitsGroupLength, false).Id);
            _physicalQuantityFrequency = new PhysicalQuantity(new PhysicalQuantityDefinition("000051f3-0000-0000-8004-b1fdc168a3e7", "00003eea-0000-0000-8005-8b4e6de108e9", _unitsGroupFrequency).Id);
            _physicalQuantityTrackedFrequency = new PhysicalQuantity(new PhysicalQuantityDefinition("00005189-0000-0000-8004-a1ef881d72c1", "00003e6c-0000-0000-8005-bfca196f00ef", _unitsGroupTrackedFrequency).Id);
            // Four quantities share the power group: Power, ActivePower, ReactivePower and
            // ApparentPower. So watt, volt-ampere and var units are all available to each of them.
            _physicalQuantityPower = new PhysicalQuantity(new PhysicalQuantityDefinition("0000513d-0000-0000-8004-a1c89512d214", "000020ee-0000-0000-8005-b5e93334bf9a", _unitsGroupPower).Id);
            _physicalQuantityActivePower = new PhysicalQuantity(new PhysicalQuantityDefinition("00005166-0000-0000-8004-e33edfb0f7c6", "0000514d-0000-0000-8004-9124462c48b4", _unitsGroupPower).Id);
            _physicalQuantityReactivePower = new PhysicalQuantity(new PhysicalQuantityDefinition("00005175-0000-0000-8004-d295a62073fa", "0000514c-0000-0000-8004-9ab0733db06f", _unitsGroupPower).Id);
            _physicalQuantityApparentPower = new PhysicalQuantity(new PhysicalQuantityDefinition("0000512e-0000-0000-8004-acb27b7feaf1", "000051c7-0000-0000-8004-95be9050927a", _unitsGroupPower).Id);
            // Pressure, DynamicPressure, StaticPressure and later Vacuum and Stress all use the
            // plain pressure group. Only EnvelopingDynamicPressure uses the enveloping pressure
            // group.
            _physicalQuantityPressure = new PhysicalQuantity(new PhysicalQuantityDefinition("000050e5-0000-0000-8004-a1dc2951a0eb", "00000bf1-0000-0000-8005-40017a175fbb", _unitsGroupPressure).Id);
            _physicalQuantityDynamicPressure = new PhysicalQuantity(new PhysicalQuantityDefinition("000051a4-0000-0000-8004-a298f5509c48", "0000516b-0000-0000-8004-bea39c6f801d", _unitsGroupPressure).Id);
            _physicalQuantityEnvelopingDynamicPressure = new PhysicalQuantity(new PhysicalQuantityDefinition("000051f6-0000-0000-8004-b06d670f8c1a", "00005170-0000-0000-8004-ae69f3b75202", _unitsGroupEnvelopingPressure).Id);
            _physicalQuantityStaticPressure = new PhysicalQuantity(new PhysicalQuantityDefinition("00005165-0000-0000-8004-9bde647ef202", "0000527d-0000-0000-8004-87f679ab8bca", _unitsGroupPressure).Id);
            // Temperature and TemperatureDifference share the temperature group, whose Celsius and
            // Fahrenheit units carry offsets. TemperatureDifference is the one that passes false.
            _physicalQuantityTemperature = new PhysicalQuantity(new PhysicalQuantityDefinition("0000528f-0000-0000-8004-aa1e0b09f748", "4e55fe74-f274-de08-79ac-e032df3841a7", _unitsGroupTemperature).Id);
            _physicalQuantityTemperatureDifference = new PhysicalQuantity(new PhysicalQuantityDefinition("0000526c-0000-0000-8004-8af6fc37b9bd", "000051f5-0000-0000-8004-91c62c5bafed", _unitsGroupTemperature, false).Id);
            _physicalQuantityTime = new PhysicalQuantity(new PhysicalQuantityDefinition("00005243-0000-0000-8004-8e7e032898f7", "0990a57f-8a58-b06f-6f95-0a8f840af796", _unitsGroupTime).Id);
            _physicalQuantityTrackedTime = new PhysicalQuantity(new PhysicalQuantityDefinition("0000521f-0000-0000-8004-92d9b85e4b33", "000004a2-0000-0000-c000-000000000046", _unitsGroupTrackedTime).Id);
            // Velocity and Speed both use the plain speed group. EnvelopingSpeed uses the
            // enveloping speed group.
            _physicalQuantityVelocity = new PhysicalQuantity(new PhysicalQuantityDefinition("00005203-0000-0000-8004-9292712a18f2", "00005202-0000-0000-8004-8f2d61d122c0", _unitsGroupSpeed).Id);
            _physicalQuantitySpeed = new PhysicalQuantity(new PhysicalQuantityDefinition("000051f8-0000-0000-8004-9633931e3536", "000009bb-0000-0000-8005-4087c3631bb7", _unitsGroupSpeed).Id);
            _physicalQuantityEnvelopingSpeed = new PhysicalQuantity(new PhysicalQuantityDefinition("00005171-0000-0000-8004-a57e17384240", "00000963-0000-0000-8005-1ad52d4f5e58", _unitsGroupEnvelopingSpeed).Id);
            _physicalQuantityVoltage = new PhysicalQuantity(new PhysicalQuantityDefinition("0000514d-0000-0000-8004-9124462c48b4", "0000109b-0000-0000-8005-1efcc81d9eb8", _unitsGroupVoltage).Id);
            _physicalQuantityGapVoltage = new PhysicalQuantity(new PhysicalQuantityDefinition("000052db-0000-0000-8004-9655ed938cc2", "000052d8-0000-0000-8004-c2573b40af1e", _unitsGroupVoltage).Id);
            _physicalQuantityRatio = new PhysicalQuantity(new PhysicalQuantityDefinition("000052d2-0000-0000-8004-c6fda40c623e", "0000e619-0000-0000-c000-000000000046", _unitsGroupRatio).Id);
            // Generic and State are the two quantities on the None group, so their values use
            // _unitNoUnit or _unitNumberSign. State passes the same string twice.
            _physicalQuantityGeneric = new PhysicalQuantity(new PhysicalQuantityDefinition("00005188-0000-0000-8004-a585abda4cf0", "0000518e-0000-0000-8004-a8f1d0c36052", _unitsGroupNone).Id);
            _physicalQuantityState = new PhysicalQuantity(new PhysicalQuantityDefinition("00005187-0000-0000-8004-8548ad16c2f0", "00005187-0000-0000-8004-8548ad16c2f0", _unitsGroupNone).Id);
            _physicalQuantityFilterSlope = new PhysicalQuantity(new PhysicalQuantityDefinition("0000517e-0000-0000-8004-86563fe84c60", "0000e944-0000-0000-c000-000000000046", _unitsGroupFilterSlope).Id);
            _physicalQuantityForce = new PhysicalQuantity(new PhysicalQuantityDefinition("00005174-0000-0000-8004-825f9f06ff94", "000020f5-0000-0000-8005-102e6f66e275", _unitsGroupForce).Id);
            _physicalQuantityAttenuation = new PhysicalQuantity(new PhysicalQuantityDefinition("0000514d-0000-0000-8004-9124462c48b4", "0000e941-0000-0000-c000-000000000046", _unitsGroupAttenuation).Id);
            _physicalQuantityVolumetricFlowRate = new PhysicalQuantity(new PhysicalQuantityDefinition("00005187-0000-0000-8004-8548ad16c2f0", "0000e970-0000-0000-c000-000000000046", _unitsGroupVolumetricFlowRate).Id);
            // RelativeHumidity, Efficiency and later WeightRatio share the ratio group with the
            // Ratio quantity, so percent and ppb apply to each of them.
            _physicalQuantityRelativeHumidity = new PhysicalQuantity(new PhysicalQuantityDefinition("00005196-0000-0000-8004-aeb7cd20d81c", "00005193-0000-0000-8004-c6ba10579110", _unitsGroupRatio).Id);
            _physicalQuantityMassFlowRate = new PhysicalQuantity(new PhysicalQuantityDefinition("0000518f-0000-0000-8004-8e248987e798", "0000e8fb-0000-0000-c000-000000000046", _unitsGroupMassFlowRate).Id);
            _physicalQuantityEfficiency = new PhysicalQuantity(new PhysicalQuantityDefinition("0000517d-0000-0000-8004-9c567d89e166", "000051d2-0000-0000-8004-c0e182e62ef7", _unitsGroupRatio).Id);
            _physicalQuantityMagneticFlux = new PhysicalQuantity(new PhysicalQuantityDefinition("00005169-0000-0000-8004-8a73c7a2db84", "0000e8e8-0000-0000-c000-000000000046", _unitsGroupMagneticFlux).Id);
            _physicalQuantityMagneticFluxVariation = new PhysicalQuantity(new PhysicalQuantityDefinition("00005178-0000-0000-8004-80b361f28364", "0000eaaa-0000-0000-c000-000000000046", _unitsGroupMagneticFluxVariation).Id);
            _physicalQuantityAirgap = new PhysicalQuantity(new PhysicalQuantityDefinition("00005174-0000-0000-8004-825f9f06ff94", "00005174-0000-0000-8004-825f9f06ff94", _unitsGroupLength).Id);
            _physicalQuantityAngularDisplacement = new PhysicalQuantity(new PhysicalQuantityDefinition("00005142-0000-0000-8004-8ee0d8e51ec6", "00005140-0000-0000-8004-be03036a119a", _unitsGroupAngle).Id);
            _physicalQuantityAngularAcceleration = new PhysicalQuantity(new PhysicalQuantityDefinition("00005137-0000-0000-8004-a60f34b553c0", "0000ea89-0000-0000-c000-000000000046", _unitsGroupAngularAcceleration).Id);
            _physicalQuantityAngularVelocity = new PhysicalQuantity(new PhysicalQuantityDefinition("00005199-0000-0000-8004-9df6a66528f2", "00000e69-0000-0000-8005-2961d66dfc83", _unitsGroupAngularVelocity).Id);
            _physicalQuantityVacuum = new PhysicalQuantity(new PhysicalQuantityDefinition("0000518a-0000-0000-8004-8cea7cc47fcc", "00005183-0000-0000-8004-8bf812c370c2", _unitsGroupPressure).Id);
            _physicalQuantityEnergy = new PhysicalQuantity(new PhysicalQuantityDefinition("00005183-0000-0000-8004-8bf812c370c2", "0000212f-0000-0000-8005-7c939bc44bd1", _unitsGroupEnergy).Id);
            _physicalQuantityStress = new PhysicalQuantity(new PhysicalQuantityDefinition("00005181-0000-0000-8004-844f5c60eb1c", "0000517c-0000-0000-8004-85a10243eb85", _unitsGroupPressure).Id);
            _physicalQuantityTorque = new PhysicalQuantity(new PhysicalQuantityDefinition("00005188-0000-0000-8004-a585abda4cf0", "0000e270-0000-0000-c000-000000000046", _unitsGroupTorque).Id);
            // MassConcentration, Density and Turbidity all use the density group.
            _physicalQuantityMassConcentration = new PhysicalQuantity(new PhysicalQuantityDefinition("00005182-0000-0000-8004-82822624acf2", "00005177-0000-0000-8004-9bfa04eb3c02", _unitsGroupDensity).Id);
            _physicalQuantityConductivity = new PhysicalQuantity(new PhysicalQuantityDefinition("0000517f-0000-0000-8004-931d4f860810", "0000f1d2-0000-0000-c000-000000000046", _unitsGroupConductivity).Id);
            _physicalQuantityDensity = new PhysicalQuantity(new PhysicalQuantityDefinition("00005180-0000-0000-8004-ac70691cf18e", "0000ef80-0000-0000-c000-000000000046", _unitsGroupDensity).Id);
            _physicalQuantityHeatRate = new PhysicalQuantity(new PhysicalQuantityDefinition("00005191-0000-0000-8004-b8c330b4dbbf", "0000ef1a-0000-0000-c000-000000000046", _unitsGroupHeatRate).Id);
            _physicalQuantityHeatValueByVolume = new PhysicalQuantity(new PhysicalQuantityDefinition("00005e22-0000-0000-8004-a7f5b5ab0ef4", "0000ee9b-0000-0000-c000-000000000046", _unitsGroupHeatValueByVolume).Id);
            _physicalQuantityHeatValueByMass = new PhysicalQuantity(new PhysicalQuantityDefinition("00005183-0000-0000-8004-8bf812c370c2", "0000ee7a-0000-0000-c000-000000000046", _unitsGroupHeatValueByMass).Id);
            _physicalQuantityLoadGradient = new PhysicalQuantity(new PhysicalQuantityDefinition("00005188-0000-0000-8004-a585abda4cf0", "0000ef03-0000-0000-c000-000000000046", _unitsGroupLoadGradient).Id);
            _physicalQuantityMolarMass = new PhysicalQuantity(new PhysicalQuantityDefinition("00005186-0000-0000-8004-8a5942b04fee", "0000eeda-0000-0000-c000-000000000046", _unitsGroupMolarMass).Id);
            _physicalQuantityMoleFraction = new PhysicalQuantity(new PhysicalQuantityDefinition("00005238-0000-0000-8004-9d1f0923ba1b", "0000da22-0000-0000-c000-000000000046", _unitsGroupMoleFraction).Id);
            _physicalQuantityPowerFactor = new PhysicalQuantity(new PhysicalQuantityDefinition("00005238-0000-0000-8004-9d1f0923ba1b", "0000dce2-0000-0000-c000-000000000046", _unitsGroupPowerFactor).Id);
            _physicalQuantityVolumeConcentration = new PhysicalQuantity(new PhysicalQuantityDefinition("00005194-0000-0000-8004-ce4b82ea176a", "0000dcab-0000-0000-c000-000000000046", _unitsGroupVolumeConcentration).Id);
            _physicalQuantityVolume = new PhysicalQuantity(new PhysicalQuantityDefinition("00005196-0000-0000-8004-810a76820e7c", "00001f83-0000-0000-8005-b0ebb842ba53", _unitsGroupVolume).Id);
            _physicalQuantityPole = new PhysicalQuantity(new PhysicalQuantityDefinition("0000515e-0000-0000-8004-88eee0cbb02c", "14cd3cbe-5929-7b05-6c00-400000050000", _unitsGroupPole).Id);
            _physicalQuantityMassLossRate = new PhysicalQuantity(new PhysicalQuantityDefinition("000051aa-0000-0000-8004-a2354fafa486", "000050e6-0000-0000-8004-93fced0f6d45", _unitsGroupMassFlowRate).Id);
            _physicalQuantityLevel = new PhysicalQuantity(new PhysicalQuantityDefinition("000051c9-0000-0000-8004-87dd1c1cef27", "00005195-0000-0000-8004-d2c3020175f1", _unitsGroupLength).Id);
            _physicalQuantityStrain = new PhysicalQuantity(new PhysicalQuantityDefinition("00005187-0000-0000-8004-8548ad16c2f0", "0000d250-0000-0000-c000-000000000046", _unitsGroupStrain).Id);
            _physicalQuantityAcidity = new PhysicalQuantity(new PhysicalQuantityDefinition("00005183-0000-0000-8004-8bf812c370c2", "0000c77f-0000-0000-c000-000000000046", _unitsGroupAcidity).Id);
            // HeatOfCombustion is tied to the heat capacity group. HigherCalorificValue and
            // LowerCalorificValue use the heat-value-by-mass group.
            _physicalQuantityHeatOfCombustion = new PhysicalQuantity(new PhysicalQuantityDefinition("0000a111-0000-0000-8004-96c29be85eb0", "00005181-0000-0000-8004-844f5c60eb1c", _unitsGroupHeatCapacity).Id);
            _physicalQuantityHigherCalorificValue = new PhysicalQuantity(new PhysicalQuantityDefinition("0000515e-0000-0000-8004-88eee0cbb02c", "00005187-0000-0000-8004-8548ad16c2f0", _unitsGroupHeatValueByMass).Id);
            _physicalQuantityLowerCalorificValue = new PhysicalQuantity(new PhysicalQuantityDefinition("00005078-0000-0000-8004-b6c4190f323a", "00005265-0000-0000-8004-9910fc88293f", _unitsGroupHeatValueByMass).Id);
            _physicalQuantityFuelConsumption = new PhysicalQuantity(new PhysicalQuantityDefinition("000050bf-0000-0000-8004-93bcea6691d4", "0000cb67-0000-0000-c000-000000000046", _unitsGroupFuelConsumption).Id);
            _physicalQuantityGradientRatio = new PhysicalQuantity(new PhysicalQuantityDefinition("000050ae-0000-0000-8004-ab150085b26b", "0000cead-0000-0000-c000-000000000046", _unitsGroupGradientRatio).Id);
            _physicalQuantityWeightRatio = new PhysicalQuantity(new PhysicalQuantityDefinition("000050ba-0000-0000-8004-b1afb5ea3ee0", "0000509b-0000-0000-8004-bb218c8f1971", _unitsGroupRatio).Id);
            _physicalQuantityTurbidity = new PhysicalQuantity(new PhysicalQuantityDefinition("000050f1-0000-0000-8004-ac0e77870cf4", "00005085-0000-0000-8004-a041de4abb86", _unitsGroupDensity).Id);
            // Mass and Weight both use the mass group, so kilogram, gram, tonne, ounce and pound
            // serve each.
            _physicalQuantityMass = new PhysicalQuantity(new PhysicalQuantityDefinition("000050dd-0000-0000-8004-8f8ea209edd4", "1649caf7-23b1-ec03-e23b-e711d6c27c56", _unitsGroupMass).Id);
            _physicalQuantityHead = new PhysicalQuantity(new PhysicalQuantityDefinition("0000509e-0000-0000-8004-9fe6fad1081c", "000050f8-0000-0000-8004-a8bad53f6922", _unitsGroupLength).Id);
            _physicalQuantityExpansion = new PhysicalQuantity(new PhysicalQuantityDefinition("000050ba-0000-0000-8004-b1afb5ea3ee0", "000050c2-0000-0000-8004-87556881db37", _unitsGroupLength, false).Id);
            // Stiffness uses the surface tension group, whose unfactored unit is newton per meter.
            _physicalQuantityStiffness = new PhysicalQuantity(new PhysicalQuantityDefinition("000050d3-0000-0000-8004-a56b834ada20", "000050cb-0000-0000-8004-8d5cfa5392ee", _unitsGroupSurfaceTension).Id);
            _physicalQuantitySurface = new PhysicalQuantity(new PhysicalQuantityDefinition("000050b9-0000-0000-8004-a0279f0c7099", "0000509a-0000-0000-8004-a2eba35beea0", _unitsGroupArea).Id);
            _physicalQuantityWeight = new PhysicalQuantity(new PhysicalQuantityDefinition("000050a0-0000-0000-8004-aae7c13c41fa", "00004d57-0000-0000-8004-8f17a77140b0", _unitsGroupMass).Id);
            // The angle conventions come last. The mathematical one takes two strings, three
            // booleans around a pair of sign characters, and no angle values. The other three take
            // two angle values converted through _unitDegree.
            _angleConventionMathematical = new AngleConvention(new AngleConventionDefinition("0000509a-0000-0000-8004-a2eba35beea0", "000050ab-0000-0000-8004-b012fb6ee61f",
                                                                                             false, '+', '-', false, false, true).Id);
            // The American convention turns its two degree values into the angle group's reference
            // through _unitDegree, so _unitDegree must be assigned before this line. With its
            // factor π/180, 90 becomes about 1.5708 and -180 about -3.1416. It is the only
            // convention here that passes 'L' and 'R' as its characters.
            _angleConventionAmerican = new AngleConvention(new AngleConventionDefinition("000050ac-0000-0000-8004-85b876a3d340", "000050ae-0000-0000-8004-ab150085b26b",
                                                                                             _unitDegree.ConvertToReference(90f), _unitDegree.ConvertToReference(-180f), false, true,
                                                                                             'L', 'R', true, true, true).Id);
            // The European convention uses the same 90 and -180 degree values as the American one.
            // It differs in its boolean flags and in using '+' and '-' as its characters.
            _angleConventionEuropean = new AngleConvention(new AngleConventionDefinition("000050af-0000-0000-8004-aafea05c36b2", "000050b1-0000-0000-8004-9d2e218c7750",
                                                                                             _unitDegree.ConvertToReference(90f), _unitDegree.ConvertToReference(-180f),
                                                                                             true, false, '+', '-', true, false, true).Id);
            // The polar waveform convention uses 90 and 0 degrees, so its second value converts to
            // 0. Its last flag is false, where the American and European conventions pass true.
            _angleConventionPolarWaveform = new AngleConvention(new AngleConventionDefinition("000050b3-0000-0000-8004-894d1dcbdfd0", "000050b5-0000-0000-8004-8d626f88b994",
                                                                                                  _unitDegree.ConvertToReference(90f), _unitDegree.ConvertToReference(0f),
                                                                                                  true, false
                                                                                                , '+', '-', true, false, false).Id);
            // The two plot layout conventions differ only in their strings and their flag: true
            // for European and false for American. Each reuses the second string of the angle
            // convention of the same name.
            _plotLayoutConventionEuropean = new PlotLayoutConvention(new PlotLayoutConventionDefinition("000050b4-0000-0000-8004-973b4ee51197", "000050b1-0000-0000-8004-9d2e218c7750", true).Id);
            _plotLayoutConventionAmerican = new PlotLayoutConvention(new PlotLayoutConventionDefinition("000050b7-0000-0000-8004-ac6c07f5b894", "000050ae-0000-0000-8004-ab150085b26b", false).Id);
        }
    }
}
