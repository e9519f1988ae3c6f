/*
 * Nullable-analysis attribute: the marked parameter may be null after the call when the method
 * returns ReturnValue.
 */
using System;
using System.Diagnostics;

namespace System.Diagnostics.CodeAnalysis {
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    internal sealed class MaybeNullWhenAttribute : Attribute
    {
        public bool ReturnValue { get; }
        public MaybeNullWhenAttribute(bool returnValue) => this.ReturnValue = returnValue;
    }
}
