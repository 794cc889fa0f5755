/*
 * Reads QR codes on request from the web layer and always tries to answer with a camelCase JSON
 * result. "read" wraps the scanned string in a QrCodeResult, and "read-wifi" sends the Wi-Fi
 * service's result object unchanged. Both catch any exception, log it and reply with IsSuccess set
 * to false. Because of this, the web side gets a failure payload instead of a faulted call.
 */
using Velravo.WebApp.WebMessage;
using Microsoft.Extensions.Logging;
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class QrCodeHandler : IWebMessageHandler
    {
        public const string Id = "qrcode-handler";

        private readonly IQrCodeService qrCodeService;
        private readonly WifiQrCodeService wifiQrCodeService;
        private readonly ILogger<QrCodeHandler> logger;

        public QrCodeHandler(IQrCodeService qrCodeService, WifiQrCodeService wifiQrCodeService, ILogger<QrCodeHandler> logger)
        {
            this.qrCodeService = qrCodeService ?? throw new ArgumentNullException(nameof(qrCodeService));
            this.wifiQrCodeService = wifiQrCodeService ?? throw new ArgumentNullException(nameof(wifiQrCodeService));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// An unknown action throws ApplicationException synchronously from Handle. Only
        /// "read-wifi" passes the caller's token on.
        /// </summary>
        public Task Handle(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            return message.HandlerAction switch
            {
                "read" => HandleRead(manager, message),
                "read-wifi" => HandleReadWifi(manager, message, cancellationToken),
                _ => throw new ApplicationException("Action not handled from QrCodeHandler. Action=" + message.HandlerAction),
            };
        }

        private Task HandleRead(WebMessageManager manager, WebMessageData message)
        {
            // The caller's token is dropped here, so the reply sent by Read cannot be cancelled by
            // it.
            return this.Read(manager, message, CancellationToken.None);
        }

        private async Task HandleReadWifi(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            // The try covers both the scan and the first send, so a failed send also falls into
            // the catch and triggers a second send with the failure payload.
            try
            {
                logger.LogTrace("Executing read qr code action.");
                // Unlike Read, the result object is serialized as returned, so its success flag
                // and fields come from the Wi-Fi service.
                var result = await wifiQrCodeService.ReadQrCode();
                var response = new HostMessageData()
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(result, new JsonSerializerOptions
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    })
                };
                await manager.SendMessage(response, cancellationToken);
            }
            catch (Exception exc)
            {
                // Any exception, including a cancellation from the first send, ends up here. An
                // exception thrown by the error send itself is not caught.
                logger.LogWarning(exc, "Error while reading QR code.");
                // Only IsSuccess is set; every other field keeps its default value in the payload.
                var errorResult = new WifiQrCodeResult { IsSuccess = false };
                var errorResponse = new HostMessageData()
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(errorResult, new JsonSerializerOptions
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    })
                };
                await manager.SendMessage(errorResponse, cancellationToken);
            }
        }

        /// <summary>
        /// Shared body of the "read" action, taking the token from HandleRead.
        /// </summary>
        private async Task Read(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
        {
            try
            {
                logger.LogTrace("Executing read qr code action.");
                var result = await qrCodeService.ReadQrCode();
                // Any string returned by the scan counts as success, including null or empty.
                var qrCodeResult = new QrCodeResult { IsSuccess = true, QrCode = result };
                var response = new HostMessageData()
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(qrCodeResult, new JsonSerializerOptions
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    })
                };
                await manager.SendMessage(response, cancellationToken);
            }
            catch (Exception exc)
            {
                logger.LogWarning(exc, "Error while reading QR code.");
                // QrCode stays null, and System.Text.Json writes null by default, so the payload
                // is {"isSuccess":false,"qrCode":null}.
                var errorResult = new QrCodeResult { IsSuccess = false };
                var errorResponse = new HostMessageData()
                {
                    HandlerAction = message.HandlerAction,
                    Action = HostMessageAction.Response,
                    HandlerId = message.HandlerId,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(errorResult, new JsonSerializerOptions
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    })
                };
                await manager.SendMessage(errorResponse, cancellationToken);
            }
        }
    }

    /// <summary>
    /// Payload for "read", with camelCase keys "isSuccess" and "qrCode".
    /// </summary>
    public class QrCodeResult
    {
        public bool IsSuccess { get; set; }
        public string QrCode { get; set; }
    }
}
