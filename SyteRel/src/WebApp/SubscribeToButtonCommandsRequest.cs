/*
 * JSON request naming the button whose presses should be streamed back.
 */
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    public class SubscribeToButtonCommandsRequest
    {
        public string ButtonId { get; set; }
    }
}
