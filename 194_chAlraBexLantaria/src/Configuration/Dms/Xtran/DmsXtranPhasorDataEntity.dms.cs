namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

public partial class DmsXtranPhasorDataEntity
{
	private const string PropertyKeyAmplitudeFixedLimitsAlarm = nameof(AmplitudeFixedLimitsAlarm);

	private const string PropertyKeyPhaseFixedLimitsAlarm = nameof(PhaseFixedLimitsAlarm);

	private const string PropertyKeyFrequencyFixedLimitsAlarm = nameof(FrequencyFixedLimitsAlarm);

	private const string PropertyKeyHighPassFilterCornerFrequency = "56a3c3f9-aeac-4878-a4c9-56f35d23e1e8";

	private const string PropertyKeyRealTimeDataAmplitudeEnabled = "28c65779-16c8-41e6-8dc7-d1d3a8cbfcbb";

	private const string PropertyKeySlowDataAmplitudeEnabled = "6d34d163-cdef-45d4-b3f3-03c26e4cdbfd";

	private const string PropertyKeySlowDataAmplitudeMaxEnabled = "ac2aebc7-bc63-419f-99f1-5e524fe80b7c";

	private const string PropertyKeySlowDataAmplitudeMinEnabled = "27986c9a-67a1-4df4-a91d-23bdb703ff0f";

	private const string PropertyKeyAmplitudeWarningLimitLow = "9a8474be-da39-47b4-bfc2-5cd3b0d7a4df";

	private const string PropertyKeyAmplitudeWarningLimitHigh = "c84501e2-beb4-47ff-9797-ddf2b3f073a9";

	private const string PropertyKeySlowDataAmplitudeEquation = "4ff2332f-b9c3-4090-b976-1f6e0065b76a";

	private const string PropertyKeySlowDataAmplitudeMaxEquation = "0c0064eb-aa67-4a25-bac0-2fa87672b63a";

	private const string PropertyKeySlowDataAmplitudeMinEquation = "47705e71-bc32-4d9c-85de-e33e912823f3";

	private const string PropertyKeyAmplitudeAlertLimitLow = "a24e1786-a180-43db-a267-cf987b3e51d1";

	private const string PropertyKeyAmplitudeAlertLimitHigh = "664f7714-8d5c-4033-af7e-1aa60b53d215";

	private const string PropertyKeyAmplitudeAlarmLimitLow = "dbfedfb6-f2fa-4723-8d3a-f24f5b14c50f";

	private const string PropertyKeyAmplitudeAlarmLimitHigh = "0d289bfe-7dfe-455e-a5a8-f1a6b4d66854";

	private const string PropertyKeyIntegrationMode = "f667e840-d8fa-4eaf-ab1e-0b3bf570b4da";

	private const string PropertyKeyIntegrationMode2 = "1ad8fe94-6c8f-4244-846e-5f41d7d6ccef";

	private const string PropertyKeyMeasurementMode = "995663b1-8e37-4722-ba08-20ccf0122518";

	private const string PropertyKeyRealTimeDataPhaseEnabled = "91bce6a6-4783-447a-a697-96b8d9e4fe27";

	private const string PropertyKeySlowDataPhaseEnabled = "042a29e8-8866-457f-8a11-52e967d333ca";

	private const string PropertyKeySlowDataPhaseMaxEnabled = "ce6427d3-db07-435c-82a3-fa7ea57df72a";

	private const string PropertyKeySlowDataPhaseMinEnabled = "7b5192b5-d312-464d-a771-26a5f7cb215d";

	private const string PropertyKeyDynamicPhaseAlertSquelchEnabled = "5630b002-d64b-4a6c-ba5d-41c915109c2e";

	private const string PropertyKeyDynamicPhaseAlarmSquelchEnabled = "342ccf23-0644-4393-83f1-e54497ac4b4b";

	private const string PropertyKeyPhaseWarningLimitLow = "16d879a8-6ba2-41ce-be1a-497cc298bfc7";

	private const string PropertyKeyPhaseWarningLimitHigh = "8937f3a0-d0b3-415d-9d68-5307f6cb1ea7";

	private const string PropertyKeySlowDataPhaseEquation = "4b2dc681-f87d-4bc6-807a-b01dd071e7da";

	private const string PropertyKeySlowDataPhaseMaxEquation = "9cb9ef6b-3532-4bd1-aba5-01496a358051";

	private const string PropertyKeySlowDataPhaseMinEquation = "613efed1-1274-47ec-b4e1-5d42280798b5";

	private const string PropertyKeyDynamicPhaseAlertSquelchLevel = "1389cae8-7684-4958-b3f8-8cc12997d0f7";

	private const string PropertyKeyDynamicPhaseAlarmSquelchLevel = "a87f31dd-6662-44a0-98e5-1482bcb3f188";

	private const string PropertyKeyPhaseAlertLimitLow = "aff55c20-6853-4356-881e-28730fb271ce";

	private const string PropertyKeyPhaseAlertLimitHigh = "7d89f863-29f4-4ded-819b-96a1eb3137b7";

	private const string PropertyKeyPhaseAlarmLimitLow = "a1fa4b29-507d-457d-aa32-6d2b9f28c654";

	private const string PropertyKeyPhaseAlarmLimitHigh = "a694c4e8-f5c9-4300-af6c-314e3280fd89";

	private const string PropertyKeyOperatingMode = "4d94f4f6-667d-4951-b477-4e8ace74ce44";

	private const string PropertyKeyTachometerMode = "0f68e167-3bd1-450d-9f38-e5b1f6b9c229";

	private const string PropertyKeyTachometerThreshold = "0c697ed3-c002-44f0-9e72-dc3f7cb25258";

	private const string PropertyKeyTachometerImpulsesPerRevolution = "237943e2-4d01-4ae9-a9d8-d4a56a399017";

	private const string PropertyKeyRealTimeDataFrequencyEnabled = "16221730-054c-4c1f-b0a6-ac426e92937c";

	private const string PropertyKeySlowDataFrequencyEnabled = "cb6dec4b-ed14-40c2-a0d3-aae1b0a2e08e";

	private const string PropertyKeySlowDataFrequencyMaxEnabled = "a557446e-03fd-48c8-82fc-1218330c19ab";

	private const string PropertyKeySlowDataFrequencyMinEnabled = "b86161c9-0ebd-41fa-806e-efca732a95e1";

	private const string PropertyKeyDynamicFrequencyAlertSquelchEnabled = "4e5d2e94-8ccd-4ff0-afe0-f71d73f90d70";

	private const string PropertyKeyDynamicFrequencyAlarmSquelchEnabled = "3f6de276-9ba4-4a34-a5d1-3aef6ba66fad";

	private const string PropertyKeyFrequencyWarningLimitLow = "bb114a6f-2fba-45ed-883d-287aaf6a2d29";

	private const string PropertyKeyFrequencyWarningLimitHigh = "b10e6b23-6091-46b8-b9e1-579c8cb5fa23";

	private const string PropertyKeySlowDataFrequencyEquation = "847d5573-b3d4-4db1-9b65-ed8ce582830a";

	private const string PropertyKeySlowDataFrequencyMaxEquation = "e0d52e9c-9261-4241-8a5d-9e641b584822";

	private const string PropertyKeySlowDataFrequencyMinEquation = "daa5e6d1-1bb6-47db-883a-67cc1928c71c";

	private const string PropertyKeyDynamicFrequencyAlertSquelchLevel = "ce852bbe-12ce-4a11-b222-0ec36b51c4e0";

	private const string PropertyKeyDynamicFrequencyAlarmSquelchLevel = "16d0ddd5-5c52-43af-8944-5c2cda035618";

	private const string PropertyKeyFrequencyAlertLimitLow = "c2a611aa-6016-47cf-9147-0c27e0f52e1c";

	private const string PropertyKeyFrequencyAlertLimitHigh = "495da052-c30e-455c-821d-35e6ed3c8a3c";

	private const string PropertyKeyFrequencyAlarmLimitLow = "8ac71784-95ec-429d-a6a2-e4c6e1fd8cf9";

	private const string PropertyKeyFrequencyAlarmLimitHigh = "3e3c2f3e-82ec-437d-9c65-494e1d258ce9";
}
