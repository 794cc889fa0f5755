/*
 * Holds an address and two on/off switches for a gRPC connection.
 */
namespace SyteRel.WebApp
{
    public class GrpcOptions
    {
        public string Address { get; set; }

        public bool UseSSL { get; set; }

        public bool UseNetClient { get; set; }
    }
}
