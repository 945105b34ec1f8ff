/*
 * Describes a category of configuration properties, identified by a required system name with a
 * separate display name; equality and hashing use only the system name, so categories that differ
 * only in name act as the same key.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.MetaData
{
    /// <summary>
    /// 配置属性的分类，通过类的categoryt对配置属性进行分类。如网络参数类
    /// </summary>
    public class MetaDataCategory : IEquatable<MetaDataCategory>
    {
        readonly string m_systemName;
        readonly string m_name;

        public string SystemName => m_systemName;
        public string Name => m_name;

        public MetaDataCategory(string systemName, string name)
        {
            // Empty is rejected as well as null, because Equals and GetHashCode dereference the
            // system name.
            if (string.IsNullOrEmpty(systemName))
            {
                throw new ArgumentNullException("系统名称不能为空");
            }

            this.m_systemName = systemName;
            // Name is not checked and may be null.
            this.m_name = name;
        }

        public bool Equals(MetaDataCategory other)
        {
            // Ordinal, case-sensitive comparison; "Net" and "net" differ.
            return other is not null && this.m_systemName.Equals(other.m_systemName);
        }
        
        public override bool Equals(object obj)
        {
            return Equals(obj as MetaDataCategory);
        }

        public override int GetHashCode()
        {
            return this.m_systemName.GetHashCode();
        }
    }
}
