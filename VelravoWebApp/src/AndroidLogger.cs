/*
 * Writes Microsoft.Extensions.Logging entries to the Android system log under the tag held by the
 * provider. Each message is prefixed with the category name and followed by the exception text on
 * a new line. The log level selects the Android priority.
 */
using Android.Util;
using Microsoft.Extensions.Logging;
using System;

namespace Velravo.WebApp
{
    public class AndroidLogger : ILogger
    {
        private readonly AndroidLoggerProvider provider;
        private readonly string categoryName;

        public AndroidLogger(AndroidLoggerProvider provider, string categoryName)
        {
            this.provider = provider;
            this.categoryName = categoryName;
        }
        public IDisposable BeginScope<TState>(TState state)
        {
            return null;
        }

        /// <summary>
        /// Every level except None is enabled, so this logger filters nothing else on its own.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel)
        {
            return logLevel != LogLevel.None;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
                return;

            // For example, category "App" and message "started" give "App: started".
            string msg = $"{this.categoryName}: {formatter(state, exception)}";

            if (exception != null)
            {
                msg += $"\n{exception}";
            }

            switch (logLevel)
            {
                case LogLevel.Trace:
                    global::Android.Util.Log.Verbose(this.provider.Tag, msg);
                    break;
                case LogLevel.Debug:
                    global::Android.Util.Log.Debug(this.provider.Tag, msg);
                    break;
                case LogLevel.Information:
                    global::Android.Util.Log.Info(this.provider.Tag, msg);
                    break;
                case LogLevel.Warning:
                    global::Android.Util.Log.Warn(this.provider.Tag, msg);
                    break;
                // Error and Critical share Android's error priority; None is stopped earlier and
                // never reaches the switch.
                case LogLevel.Error:
                case LogLevel.Critical:
                    global::Android.Util.Log.Error(this.provider.Tag, msg);
                    break;
            }
        }
    }
}
