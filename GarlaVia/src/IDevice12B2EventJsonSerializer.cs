/*
 * Reads and writes IDevice12B2Event values as JSON by dispatching on the event type. ReadJson
 * loads the whole object, reads its eventType property and builds the matching concrete class,
 * while WriteJson maps the runtime EventType to that same class before serialising. The Event
 * property of Device12B2PeriodEventBase uses it so the concrete event class is kept across a round
 * trip.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GarlaVia
{
    public class IDevice12B2EventJsonSerializer: JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsAssignableFrom(typeof(IDevice12B2Event));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var value = JObject.Load(reader);
            // The property name is matched case-sensitively as eventType; a missing property
            // throws before dispatch, and an unlisted value reaches the default branch.
            var eventType = value["eventType"].ToObject<Device12B2EventType>();
            
            switch (eventType)
            {
                case Device12B2EventType.Clock:
                    return value.ToObject<Device12B2ClockEvent>();

                case Device12B2EventType.Pulse:
                    return value.ToObject<Device12B2PulseEvent>();
                
                case Device12B2EventType.Astro:
                    return value.ToObject<Device12B2AstroEvent>();

                case Device12B2EventType.Random:
                    return value.ToObject<Device12B2RandomEvent>();

                case Device12B2EventType.Cyclic:
                    return value.ToObject<Device12B2CyclicEvent>();

                default:
                    throw new ArgumentException("Invalid event type: " + eventType.ToString());
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Type type;

            // The class to write is chosen from EventType, not from the object's runtime type, and
            // is passed to the serializer so that class's members are written.
            var eventType = (value as IDevice12B2Event).EventType;
            switch (eventType)
            {
                case Device12B2EventType.Clock:
                    type = typeof(Device12B2ClockEvent);
                    break;

                case Device12B2EventType.Pulse:
                    type = typeof(Device12B2PulseEvent);
                    break;

                case Device12B2EventType.Astro:
                    type = typeof(Device12B2AstroEvent);
                    break;

                case Device12B2EventType.Random:
                    type = typeof(Device12B2RandomEvent);
                    break;

                case Device12B2EventType.Cyclic:
                    type = typeof(Device12B2CyclicEvent);
                    break;

                default:
                    throw new ArgumentException("Invalid event type: " + eventType.ToString());

            }

           serializer.Serialize(writer, value, type);
        }

    }
}
