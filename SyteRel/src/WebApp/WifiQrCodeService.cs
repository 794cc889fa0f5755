// Reads a QR code with the camera and parses the standard Wi-Fi text "WIFI:S:<ssid>;T:<type>;P:<password>;;".
using System;
using System.Text;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Only the fields S, T and P are kept, and field letters match in either case.
    /// </summary>
    public class WifiQrCodeService
    {
        private readonly IQrCodeService qrCodeService;

        public WifiQrCodeService(IQrCodeService qrCodeService)
        {
            this.qrCodeService = qrCodeService ?? throw new ArgumentNullException(nameof(qrCodeService));
        }

        public async Task<WifiQrCodeResult> ReadQrCode()
        {
            return Parse(await qrCodeService.ReadQrCode());
        }

        public static WifiQrCodeResult Parse(string text)
        {
            var result = new WifiQrCodeResult();
            // Text that is null or lacks the prefix returns a result with IsSuccess false and all
            // fields null.
            if (text == null || !text.StartsWith("WIFI:", StringComparison.OrdinalIgnoreCase))
            {
                return result;
            }

            var field = new StringBuilder();
            // The loop runs one past the end, so a last field without a trailing ';' is still
            // flushed.
            for (var i = 5; i <= text.Length; i++)
            {
                // A backslash takes the next character literally. Example: "WIFI:S:Home\;Net;;"
                // gives Ssid "Home;Net". A backslash that is the last character is kept as text.
                if (i < text.Length && text[i] == '\\' && i + 1 < text.Length)
                {
                    field.Append(text[++i]);
                }
                else if (i < text.Length && text[i] != ';')
                {
                    field.Append(text[i]);
                }
                else if (field.Length > 1 && field[1] == ':')
                {
                    // The value is everything after the letter and colon, so "T:WPA" gives
                    // Security "WPA"; an empty value such as "P:" gives an empty password.
                    var value = field.ToString(2, field.Length - 2);
                    switch (char.ToUpperInvariant(field[0]))
                    {
                        case 'S': result.Ssid = value; break;
                        case 'T': result.Security = value; break;
                        case 'P': result.Password = value; break;
                    }
                    field.Clear();
                }
                else
                {
                    // Fields that lack a letter and colon, including the empty one before the
                    // closing ";;", are dropped.
                    field.Clear();
                }
            }

            // Success depends only on a non-empty SSID; a missing password or security type stays
            // null.
            result.IsSuccess = !string.IsNullOrEmpty(result.Ssid);
            return result;
        }
    }

    public class WifiQrCodeResult
    {
        public bool IsSuccess { get; set; }
        public string Ssid { get; set; }
        public string Password { get; set; }
        public string Security { get; set; }
    }
}
