/// <summary>
/// String keys for a voting function's disabled flag, its identifier, its voting number and its
/// function type.
/// </summary>
internal static class VotingFunctionPropertyNames
{
    public const string IS_DISABLED = "IsDisabled";
    public const string FUNCTION_ID = "FunctionId";
    public const string VOTING_NUMBER = "VotingNumber";
    public const string FUNCTION_TYPE = "FunctionType";
}
