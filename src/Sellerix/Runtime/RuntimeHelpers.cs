using System;
using System.Runtime.InteropServices;

namespace Sellerix.Runtime
{
    public static class RuntimeHelpers
    {
        /// <summary>
        /// Detected once: WebAssembly by the browser platform, Mono by its runtime type, else .NET.
        /// </summary>
        public static RuntimePlatform Platform { get; } =
            RuntimeInformation.IsOSPlatform(OSPlatform.Create("BROWSER")) ? RuntimePlatform.Wasm
            : Type.GetType("Mono.Runtime") != null ? RuntimePlatform.Mono
            : RuntimePlatform.DotNet;
    }
}
