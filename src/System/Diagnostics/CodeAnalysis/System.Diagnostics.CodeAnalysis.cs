/*
 * Declares the nullable-analysis attributes MemberNotNull and MemberNotNullWhen as internal types.
 * The compiler recognises them by name and treats the listed members as non-null after a call. For
 * MemberNotNullWhen, this holds only after a call that returns ReturnValue.
 */
using System;

namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Specifies that the method or property ensures that the listed members are not null.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property,
        Inherited = false, AllowMultiple = true)]
    internal sealed class MemberNotNullAttribute : Attribute
    {
        public MemberNotNullAttribute(params string[] members) => Members = members;
        public string[] Members { get; }
    }

    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property,
        Inherited = false, AllowMultiple = true)]
    internal sealed class MemberNotNullWhenAttribute : Attribute
    {
        public MemberNotNullWhenAttribute(bool returnValue, params string[] members)
        {
            ReturnValue = returnValue;
            Members = members;
        }

        public bool ReturnValue { get; }
        public string[] Members { get; }
    }
}
