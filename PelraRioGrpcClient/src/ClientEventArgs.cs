// The arguments of the events ClientBase raises.
using System;
using Microsoft.Extensions.Logging;
using PelraRio.Grpc.Common.Model.V1;

namespace PelraRio.Grpc.Client
{
    public class StateReceivedEventArgs : EventArgs
    {
        public PlantStatusResponse StatusResponse { get; set; }
    }

    public class LogEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Level, Message and Exception map straight onto an ILogger call, so a handler can forward
        /// the event without translating it.
        /// </summary>
        public LogLevel Level { get; set; }
    }

    public class NotificationChannelClosedEventArgs : EventArgs
    {
        public enum CloseReason { Error, Gracefully }

        public CloseReason Reason { get; set; }
    }

    /// <summary>
    /// Carries no data; raising the event is the whole signal.
    /// </summary>
    public class ForceReloadEventArgs : EventArgs
    {
    }
}
