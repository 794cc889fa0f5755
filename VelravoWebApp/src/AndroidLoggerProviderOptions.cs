/*
 * Holds the Android log tag, which defaults to "WebApp".
 */
namespace Velravo.WebApp
{
    public class AndroidLoggerProviderOptions
    {
        public string Tag { get; set; } = "WebApp";
    }
}
