/*
 * Registers the Android logger provider as a singleton on a logging builder. When a tag is given,
 * it also configures AndroidLoggerProviderOptions so the provider uses that tag.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using System;

namespace Velravo.WebApp
{
    public static class AndroidLoggingBuilderExtensions
    {
        public static ILoggingBuilder AddAndroid(this ILoggingBuilder builder, string tag=null)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            builder.Services.AddSingleton<ILoggerProvider, AndroidLoggerProvider>();

            // A null tag leaves the options untouched, keeping the "WebApp" default or any tag
            // configured elsewhere.
            if (tag != null)
            {
                builder.Services.Configure<AndroidLoggerProviderOptions>(options =>
                {
                    options.Tag = tag;
                });
            }

            return builder;
        }
    }
}
