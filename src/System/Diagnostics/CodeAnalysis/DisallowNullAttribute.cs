/*
 * Nullable-analysis attribute: the marked field, parameter or property must not be given null,
 * even when its type allows it.
 */
using System;
using System.Diagnostics;

namespace System.Diagnostics.CodeAnalysis {
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property, Inherited = false)]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal sealed class DisallowNullAttribute : Attribute { }
}
