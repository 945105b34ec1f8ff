/*
 * Returns a fresh random GUID in hyphenated string form on every call.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Serialization;

public class XslTransformGuid
{
    public string NewGuid()
    {
        return Guid.NewGuid().ToString();
    }
}
