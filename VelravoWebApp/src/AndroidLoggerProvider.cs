/*
 * Creates AndroidLogger instances that all read their Android log tag from this provider. The tag
 * comes from the configured options or, when none are supplied, from a default options object.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Velravo.WebApp
{
    public class AndroidLoggerProvider : ILoggerProvider
    {
        private readonly AndroidLoggerProviderOptions options;
        public AndroidLoggerProvider(IOptions<AndroidLoggerProviderOptions> options)
        {
            this.options = options?.Value ?? new AndroidLoggerProviderOptions();
        }

        public string Tag => this.options.Tag;

        public ILogger CreateLogger(string categoryName)
        {
            return new AndroidLogger(this, categoryName);
        }

        public void Dispose()
        {
        }
    }
}
