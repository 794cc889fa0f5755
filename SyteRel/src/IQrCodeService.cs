/*
 * Returns the text of a scanned QR code for WifiQrCodeService to parse.
 */
using System.Threading.Tasks;

namespace SyteRel
{
    public interface IQrCodeService
    {
        Task<string> ReadQrCode();
    }
}
