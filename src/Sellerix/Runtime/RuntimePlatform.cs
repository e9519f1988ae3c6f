namespace Sellerix.Runtime
{
    /// <summary>
    /// The runtime that runs the code.
    /// </summary>
    public enum RuntimePlatform
    {
        DotNet,
        Mono,
        Wasm
    }
}
