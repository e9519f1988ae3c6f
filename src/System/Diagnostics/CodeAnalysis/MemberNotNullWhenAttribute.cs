/*
 * Nullable-analysis attribute: the listed members are not null when the marked method or property
 * returns ReturnValue. It may be applied more than once to the same member.
 */
using System;
using System.Diagnostics;

namespace System.Diagnostics.CodeAnalysis {
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal sealed class MemberNotNullWhenAttribute : Attribute
    {
        public bool ReturnValue { get; }
        public string[] Members { get; }
        /// <summary>
        /// As in the params form, a single member name is stored as a one-item Members array.
        /// </summary>
        public MemberNotNullWhenAttribute(bool returnValue, string member)
        {
            ReturnValue = returnValue;
            Members = new[] { member };
        }

        public MemberNotNullWhenAttribute(bool returnValue, params string[] members)
        {
            ReturnValue = returnValue;
            Members = members;
        }
    }
}
