/*
 * A state value whose display name is looked up in the resources by its Id. Each instance
 * registers itself with LantariaStateValueManager during construction, and Get fetches it back by
 * id.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using System;
using ch.AlraBex.Lantaria.Resources;

public class LantariaStateValue : LantariaStateValueBase
{
    #region Public resource constants

    public const string RESOURCE_TYPE_KEY = "statevalue";

    public const string RESOURCE_NAME_KEY = "name";

    #endregion

    #region Implementation of IHasLantariaResources

    /// <summary>
    /// Looked up again on every access, with the key ("statevalue", Id, "name").
    /// </summary>
    public override string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_TYPE_KEY, Id, RESOURCE_NAME_KEY));

    #endregion

    public LantariaStateValue(Guid id) : base(id)
    {
        // Registration happens inside the constructor, so constructing a second value with an id
        // already in use throws InvalidOperationException.
        LantariaStateValueManager.Add(this);
    }

    public static LantariaStateValue Get(Guid id)
    {
        // Returns null for an unknown id, or when the value registered under that id is not a
        // LantariaStateValue.
        return LantariaStateValueManager.Get(id) as LantariaStateValue;
    }
}
