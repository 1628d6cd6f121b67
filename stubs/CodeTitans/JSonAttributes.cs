// Stand-in for the CodeTitans.JSon library (not served by any registry here): the attributes that mark
// a type and its members for JSON reading. The reader that uses them is in JSonReader.cs.
using System;

namespace CodeTitans.JSon
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class JSonSerializableAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JSonMemberAttribute : Attribute
    {
        public bool IsRequired { get; set; }
        public bool SuppressThrowWhenMissing { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class JSonIgnoreAttribute : Attribute
    {
    }
}
