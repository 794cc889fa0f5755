/*
 * Routes page messages to handlers and sends replies over one channel. Init opens the channel with
 * a callback, and each message that arrives is matched by HandlerId in the
 * WebMessageDispatcherBuilder. The handler type is then resolved from a fresh DI scope and given
 * the manager, so it can answer through SendMessage. Any failure on the way turns into an Error
 * message back to the page.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Velravo.WebApp.WebMessage
{
    public interface IWebMessageHandler
    {
        Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken);
    }

    /// <summary>
    /// TOut is what the host sends and TIn what it receives.
    /// </summary>
    public interface IWebChannel<TOut, TIn>
    {
        void Init(Action<TIn> onMessageReceived);
        Task SendMessageAsync(TOut message, CancellationToken cancellationToken);
    }

    public class WebMessageDispatcherBuilder
    {
        private readonly Dictionary<string, Type> handlers = new Dictionary<string, Type>();

        /// <summary>
        /// Registering an id again replaces the earlier type. The type itself must also be
        /// registered in the service container, since Dispatch resolves it from there.
        /// </summary>
        public WebMessageDispatcherBuilder AddHandler<T>(string handlerId) where T : IWebMessageHandler
        {
            handlers[handlerId] = typeof(T);
            return this;
        }

        /// <summary>
        /// Null or unknown ids give null.
        /// </summary>
        internal Type Find(string handlerId) => handlerId != null && handlers.TryGetValue(handlerId, out var type) ? type : null;
    }

    // Opens the web channel and hands each page message, off the UI thread, to the handler registered under its HandlerId.
    public class WebMessageManager
    {
        private readonly IWebChannel<HostMessageData, WebMessageData> channel;
        private readonly WebMessageDispatcherBuilder dispatcher;
        private readonly IServiceScopeFactory scopeFactory;
        private readonly ILogger<WebMessageManager> logger;

        public WebMessageManager(
            IWebChannel<HostMessageData, WebMessageData> channel,
            WebMessageDispatcherBuilder dispatcher,
            IServiceScopeFactory scopeFactory,
            ILogger<WebMessageManager> logger
        )
        {
            this.channel = channel ?? throw new ArgumentNullException(nameof(channel));
            this.dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
            this.scopeFactory = scopeFactory ?? throw new ArgumentNullException(nameof(scopeFactory));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public void Init()
        {
            // The task from Task.Run is not awaited, so Dispatch has to handle its own errors.
            channel.Init(message => Task.Run(() => Dispatch(message)));
        }

        public Task SendMessage(HostMessageData message, CancellationToken cancellationToken)
        {
            return channel.SendMessageAsync(message, cancellationToken);
        }

        private async Task Dispatch(WebMessageData message)
        {
            try
            {
                // An unknown id throws here, so the catch below reports it like any handler
                // failure.
                var handlerType = dispatcher.Find(message.HandlerId) ?? throw new NotSupportedException($"No handler registered for '{message.HandlerId}'");
                // One scope per message, so scoped services live only for this Handle call and are
                // disposed after it.
                using (var scope = scopeFactory.CreateScope())
                {
                    var handler = (IWebMessageHandler)scope.ServiceProvider.GetRequiredService(handlerType);
                    // Handlers get no cancellation.
                    await handler.Handle(this, message, CancellationToken.None);
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Web message {Message} failed", message);
                // Reuses the incoming id, handler id and action so the page can match the error to
                // its request. The exception message is plain text, so Serialize sends it as a
                // JSON string.
                var error = new HostMessageData
                {
                    Id = message.Id,
                    HandlerId = message.HandlerId,
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Error,
                    Payload = ex.Message,
                };
                await SendMessage(error, CancellationToken.None);
            }
        }
    }
}
