/*
 * Serves the web app locally by intercepting the web view's requests. Plain-http localhost paths
 * under /assets/ are streamed from the APK's webapp folder, and any other plain-http localhost
 * request gets the supplied index HTML. Everything else loads normally. After the first page
 * finishes, it starts the WebMessageManager from the activity's service provider.
 */
using System;
using System.IO;
using System.Linq.Expressions;

using Android.Net;
using Android.OS;
using Android.Webkit;
using Android.Util;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Text;
using Velravo.WebApp.WebMessage;

namespace Velravo.WebApp
{
    class ProxyWebViewClient : WebViewClient
    {
        readonly MainActivity activity;
        readonly string indexHtml;
        readonly ILogger logger;

        /// <summary>
        /// Guards against a second Init when later pages finish loading in this client.
        /// </summary>
        bool managerInit = false;

        public ProxyWebViewClient(MainActivity activity, string indexHtml)
        {
            this.activity = activity;
            this.indexHtml = indexHtml;
            this.logger = activity.ServiceProvider.GetRequiredService<ILogger<ProxyWebViewClient>>() ?? throw new ArgumentNullException(nameof(logger));
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            if (!managerInit)
            {
                managerInit = true;
                var manager = activity.ServiceProvider.GetRequiredService<WebMessageManager>();
                manager.Init();
            }
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            var uri = request.Url;
            logger.LogTrace("Evaluating URL: {Url}", uri);

            // The host check ignores the port, and https requests are never intercepted.
            if (uri.Scheme == "http" && uri.Host == "localhost" && uri.Path.StartsWith("/assets/", StringComparison.Ordinal))
            {
                logger.LogDebug("Intercepted assets URL: {Url}", uri);
                var contentType = MimeSupport.GetMimeTypeFromExtension(Path.GetExtension(uri.Path)) ?? "application/octet-stream";
                Stream stream = null;

                try
                {
                    // For example, path /assets/app.js loses its leading slash and becomes
                    // webapp/assets/app.js inside the APK assets.
                    var assetPath = Path.Combine("webapp/", uri.Path.Substring(1));
                    stream = activity.Assets.Open(assetPath);
                }
                catch (Exception ex)
                {
                    logger.LogWarning("Unexpected exception reading asset: {Ex}", ex);
                    stream = null;
                }

                if (stream != null)
                {
                    // Only JSON and text types get a UTF-8 charset, and binary assets are sent
                    // without one.
                    var encoding = contentType == "application/json" || contentType.StartsWith("text/", StringComparison.Ordinal) ? "utf-8" : null;
                    logger.LogDebug("Sending asset: {Url}, mimeType = {MimeType}, encoding = {Encoding}", uri, contentType, encoding);
                    return new WebResourceResponse(contentType, encoding, 200, "OK", null, stream);
                }
                else
                {
                    logger.LogWarning("Asset not found: {Url}", uri);
                    // A missing or unreadable asset yields a 404 with an empty body instead of
                    // falling back to the index page.
                    return new WebResourceResponse("text/plain", "utf-8", 404, "Not found", null, null);
                }
            }
            else if (uri.Scheme == "http" && uri.Host == "localhost")
            {
                logger.LogInformation("Intercepted home page");
                return new WebResourceResponse("text/html", "utf-8", 200, "OK", null, new MemoryStream(Encoding.UTF8.GetBytes(indexHtml)));
            }

            // The base returns null, so the web view fetches the request itself.
            return base.ShouldInterceptRequest(view, request);
        }
    }
}
