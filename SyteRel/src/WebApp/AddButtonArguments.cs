/*
 * Holds the input for adding a button: an optional device tag and the request string handed on
 * unchanged.
 */
namespace SyteRel.WebApp
{
    internal class AddButtonArguments
    {
        /// <summary>
        /// device tag, optional
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// request to send to library
        /// </summary>
        public string Request { get; set; }
    }
}
