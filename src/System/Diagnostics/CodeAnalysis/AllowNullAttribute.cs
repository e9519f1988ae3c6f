/*
 * Nullable-analysis attribute: the marked field, parameter or property may be given null even when
 * its type is non-nullable.
 */
using System;
using System.Diagnostics;

namespace System.Diagnostics.CodeAnalysis {
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property, Inherited = false)]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal sealed class AllowNullAttribute : Attribute { }
}
