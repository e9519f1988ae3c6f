// This is a generated file: DO NOT EDIT!

namespace System.Runtime.CompilerServices
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::Microsoft.CodeAnalysis.Embedded]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.GenericParameter | global::System.AttributeTargets.Parameter | global::System.AttributeTargets.Property | global::System.AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : global::System.Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte i)
        {
            NullableFlags = new byte[] { i };
        }

        public NullableAttribute(byte[] i)
        {
            NullableFlags = i;
        }
    }
}
