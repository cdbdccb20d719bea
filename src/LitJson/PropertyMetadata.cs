/*
 * Struct recording a member's reflection info, its type, and whether it is a field.
 */
using System;
using System.Reflection;

namespace LitJson
{
    struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool       IsField;
        public Type       Type;
    }
}
