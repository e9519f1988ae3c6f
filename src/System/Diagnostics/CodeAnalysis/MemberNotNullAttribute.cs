/*
 * Nullable-analysis attribute listing members that are not null once the marked method or property
 * returns; it may be applied more than once.
 */
using System;
using System.Diagnostics;

namespace System.Diagnostics.CodeAnalysis {
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal sealed class MemberNotNullAttribute : Attribute
    {
        public string[] Members { get; }
        /// <summary>
        /// The single-name form wraps the name in a one-item array, so Members is read the same way
        /// for both constructors.
        /// </summary>
        public MemberNotNullAttribute(string member) => Members = new[] { member };
        public MemberNotNullAttribute(params string[] members) => Members = members;
    }
}
