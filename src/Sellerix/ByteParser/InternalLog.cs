/*
 * Holds the optional logger that parser errors go to; it stays null until Init builds it from the
 * given provider, and callers guard it with ?.
 */
using Microsoft.Extensions.Logging;

namespace Sellerix.ByteParser
{
    public static class InternalLog
    {
        internal static ILogger Logger;

        public static void Init(ILoggerProvider provider)
        {
            Logger = LoggerFactory.Create(builder => builder.AddProvider(provider)).CreateLogger(typeof(InternalLog));
        }
    }
}
