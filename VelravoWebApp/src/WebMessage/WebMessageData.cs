/*
 * The message the page sends to the host, parsed field by field from a JSON object.
 */
using System;
using System.Text.Json;

namespace Velravo.WebApp.WebMessage
{
    public class WebMessageData
    {
        /// <summary>
        /// Web defaults: camelCase names, case-insensitive reading and numbers accepted from quoted
        /// strings; shared with HostMessageData and the handlers.
        /// </summary>
        internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        public Guid Id { get; set; }
        public string HandlerId { get; set; }
        public string HandlerAction { get; set; }
        public string Payload { get; set; }

        // The page posts {"id":..,"handlerId":..,"handlerAction":..,"payload":..}; a payload that is not a JSON string is kept as its JSON text.
        public static WebMessageData Deserialize(string json)
        {
            using (var document = JsonDocument.Parse(json))
            {
                var root = document.RootElement;
                // A missing or null id becomes Guid.Empty; any other text that is not a GUID makes
                // Guid.Parse throw FormatException.
                var id = Text(root, "id");
                return new WebMessageData
                {
                    Id = id == null ? Guid.Empty : Guid.Parse(id),
                    HandlerId = Text(root, "handlerId"),
                    HandlerAction = Text(root, "handlerAction"),
                    Payload = Text(root, "payload"),
                };
            }
        }

        private static string Text(JsonElement root, string name)
        {
            if (!root.TryGetProperty(name, out var value) || value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            // Example: payload "hi" gives hi, payload {"a":1} gives the text {"a":1}, and 5 gives
            // the text 5. A root that is not an object makes TryGetProperty throw.
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        public override string ToString() => $"{HandlerId}/{HandlerAction} ({Id})";
    }
}
