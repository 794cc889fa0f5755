/*
 * The message the host sends to the page, written by hand with Utf8JsonWriter as one JSON object.
 * Payload is held as text, and Serialize embeds it as raw JSON when it parses, or as a quoted
 * string when it does not. This lets SetPayload output and plain error texts share one field.
 */
using System;
using System.IO;
using System.Text;
using System.Text.Json;

namespace Velravo.WebApp.WebMessage
{
    /// <summary>
    /// Sent by name through ToString(), so renaming a member changes what the page receives.
    /// </summary>
    public enum HostMessageAction
    {
        Response,
        Data,
        Error,
        ExecCommand,
        ForceAccountLogin,
        HandlerResponse,
        InvokeCallback,
        ProcessCommand,
        Resolve,
        Result,
    }

    public class HostMessageData
    {
        public Guid Id { get; set; }
        public string HandlerId { get; set; }
        public string HandlerAction { get; set; }
        public HostMessageAction Action { get; set; }
        public string Payload { get; set; }

        public void SetPayload<T>(T payload)
        {
            // Uses the web options, so property names come out camelCase.
            Payload = JsonSerializer.Serialize(payload, WebMessageData.JsonOptions);
        }

        // One JSON line: a payload that is JSON is embedded as such, other text as a string.
        public string Serialize()
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream))
                {
                    writer.WriteStartObject();
                    // A Guid is written in its hyphenated 36-character form.
                    writer.WriteString("id", Id);
                    writer.WriteString("handlerId", HandlerId);
                    writer.WriteString("handlerAction", HandlerAction);
                    writer.WriteString("action", Action.ToString());
                    writer.WritePropertyName("payload");
                    WritePayload(writer);
                    writer.WriteEndObject();
                }
                // Read after the inner using ends, because disposing the writer flushes its
                // buffered bytes into the stream.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private void WritePayload(Utf8JsonWriter writer)
        {
            if (Payload == null)
            {
                writer.WriteNullValue();
                return;
            }
            JsonDocument document;
            try
            {
                // The text 42 parses and goes out as the number 42, and true as a boolean; a text
                // like Not found fails to parse and is sent quoted.
                document = JsonDocument.Parse(Payload);
            }
            catch (JsonException)
            {
                writer.WriteStringValue(Payload);
                return;
            }
            using (document)
            {
                document.RootElement.WriteTo(writer);
            }
        }

        public override string ToString() => $"{HandlerId}/{HandlerAction} {Action} ({Id})";
    }
}
