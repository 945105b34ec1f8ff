/*
 * Declares the contract of a tag server keyed by integer tag ids, plus a tag-access result enum
 * and a key that pairs a tag id with a property id.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace CynoNia.OpcServerRuntime
{
    interface ITagServer
    {
        int GetNewTagId();
        void AddTag(int tagId, string fullTagName, object initValue);
        void SetTagValue(int tagId, object value, LantariaQuality quality, DateTime timeStamp);
        void DeleteTag(int tagId);
        void NotifyDisconnection(int tagId, object lastKnownValue, DateTime dateTime);
    }

    enum TagAccessResult { Ok, UnknownTagId, UnknownPropertyId };

    /// <summary>
    /// Value-type key whose default equality compares both the tag id and the property id.
    /// </summary>
    struct TagPropertyKey
    {
        public int TagId;
        public int PropertyId;
    }
}
