namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions
{
    public static class ConditionTag
    {
        public const string CONDITION_KEY = "Condition";

        public const string DATA_CONDITION_KEY = "DataCondition";

        public const string DATA_CONDITION_SOURCE_TAG = "Source";

        public const string DATA_CONDITION_OPERATOR_TAG = "Operator";

        public const string DATA_CONDITION_VALUE_1_TAG = "Value1";

        public const string DATA_CONDITION_VALUE_2_TAG = "Value2";

        public const string GROUP_CONDITION_KEY = "GroupCondition";

        public const string GROUP_CONDITION_OPERATOR_TAG = "Operator";

        public const string GROUP_CONDITION_CHILD_TAG = "Child";
    }
}
