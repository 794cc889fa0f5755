/*
 * Base for handlers of platform messages from the page, with payload types for them; derived
 * handlers implement Handle and read payloads with the shared web JSON options.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Velravo.WebApp.WebMessage
{
    public abstract class PlatformHandlerBase : IWebMessageHandler
    {
        public const string Id = "webapp-platform-handler";

        // Whether the page shows the root of its navigation stack (the back button then closes the app).
        public bool IsRoot { get; set; }

        public abstract Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken);

        /// <summary>
        /// Names match camelCase without regard to case through the web options; a null payload
        /// makes JsonSerializer throw ArgumentNullException.
        /// </summary>
        protected T Deserialize<T>(string payload)
        {
            return JsonSerializer.Deserialize<T>(payload, WebMessageData.JsonOptions);
        }
    }

    public class SafeAreaPayload
    {
        public SafeAreaPayload(uint top, uint bottom)
        {
            Top = top;
            Bottom = bottom;
        }

        public uint Top { get; }
        public uint Bottom { get; }
    }

    public class SetNavigationPayload
    {
        /// <summary>
        /// Nullable, so a payload without isRoot can be told apart from false.
        /// </summary>
        public bool? IsRoot { get; set; }
    }
}
