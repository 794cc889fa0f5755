/*
 * Adapts IProgress<ProgressState> reports into ProgressReport events. Each Report logs the key,
 * percentage and state at trace level, then raises the event with the percentage scaled to a
 * fraction.
 */
using System;
using Velravo.WebApp.WebMessage;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    class Progress : IProgress<ProgressState>
    {
        private readonly WebMessageManager manager;
        private readonly WebMessageData message;
        private readonly ILogger logger;

        public event EventHandler<ProgressReportEventArgs> ProgressReport;

        public Progress(WebMessageManager manager, WebMessageData message, ILogger logger)
        {
            this.manager = manager ?? throw new ArgumentNullException(nameof(manager));
            this.message = message ?? throw new ArgumentNullException(nameof(message));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public void Report(ProgressState value)
        {
            logger.LogTrace("Key={Key}, Percentage={Percentage}, State={State}.", value.Key, value.Percentage, value.State);
            // With no subscribers, nothing is raised. A Percentage of 45 becomes 0.45; the cast to
            // double keeps the fraction even when Percentage is an integer type, where 45 / 100
            // would give 0.
            ProgressReport?.Invoke(this, new ProgressReportEventArgs
            {
                Progress = (double)value.Percentage / 100
            });
        }
    }
}
