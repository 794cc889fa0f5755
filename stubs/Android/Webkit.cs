// Stand-in for the Android host (no Android workload or emulator here): a WebView that renders nothing. LoadUrl asks the
// client for the page and reports it finished; the page's side (SetPageCallback, the ports it is handed) belongs to the host program.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : View
    {
        private readonly WebMessagePort window = new WebMessagePort();
        private WebViewClient client;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>
        /// Does nothing here; in Android it turns on remote debugging of every WebView in the app.
        /// </summary>
        public static void SetWebContentsDebuggingEnabled(bool enabled) { }

        public void ClearFormData() { }

        public void ClearHistory() { }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void LoadUrl(string url)
        {
            Looper.MainLooper.Post(() =>
            {
                client?.ShouldInterceptRequest(this, new WebResourceRequest(Android.Net.Uri.Parse(url)))?.Data?.Dispose();
                client?.OnPageFinished(this, url);
            });
        }

        /// <summary>
        /// Only logs the script: nothing runs and resultCallback is never called, unlike Android,
        /// which runs it in the page and calls back with the result.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback) => Log.Info("AndroidHost", "EvaluateJavascript: " + script);

        public WebMessagePort[] CreateWebMessageChannel()
        {
            var ports = new[] { new WebMessagePort(), new WebMessagePort() };
            ports[0].Peer = ports[1];
            ports[1].Peer = ports[0];
            return ports;
        }

        /// <summary>
        /// targetOrigin is ignored, so the message always reaches the page's callback; Android
        /// drops it when the page's origin does not match.
        /// </summary>
        public void PostWebMessage(WebMessage message, Android.Net.Uri targetOrigin) => window.Deliver(message);

        // The page's window: messages posted to the page (PostWebMessage) reach this callback, in order.
        public void SetPageCallback(WebMessagePort.WebMessageCallback callback) => window.SetWebMessageCallback(callback);

        private sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
        {
            public WebResourceRequest(Android.Net.Uri url) { Url = url; }
            public Android.Net.Uri Url { get; }
        }
    }

    public sealed class WebSettings : Java.Lang.Object
    {
        public bool AllowContentAccess { get; set; }
        public bool AllowFileAccess { get; set; }
        public bool AllowFileAccessFromFileURLs { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool SaveFormData { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;
    }

    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
    }

    public interface IValueCallback { }

    public class WebResourceResponse : Java.Lang.Object
    {
        /// <summary>
        /// encoding, reasonPhrase and responseHeaders are dropped here, while Android's
        /// WebResourceResponse keeps them.
        /// </summary>
        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data)
        {
            MimeType = mimeType;
            StatusCode = statusCode;
            Data = data;
        }

        public string MimeType { get; }
        public int StatusCode { get; }
        public Stream Data { get; }
    }

    public class WebMessage : Java.Lang.Object
    {
        private readonly WebMessagePort[] ports;
        public WebMessage(string data) : this(data, null) { }
        public WebMessage(string data, WebMessagePort[] ports) { Data = data; this.ports = ports; }
        public string Data { get; }
        public WebMessagePort[] GetPorts() => ports;
    }

    // One end of an entangled pair: what one end posts reaches the other end's callback on the main looper,
    // queued until that callback is set.
    public class WebMessagePort : Java.Lang.Object
    {
        private readonly Queue<WebMessage> pending = new Queue<WebMessage>();
        private WebMessageCallback callback;
        private bool closed;

        internal WebMessagePort Peer { get; set; }

        public void PostMessage(WebMessage message) => Peer.Deliver(message);

        public void SetWebMessageCallback(WebMessageCallback callback)
        {
            lock (pending)
            {
                this.callback = callback;
                while (pending.Count > 0) Post(pending.Dequeue());
            }
        }

        public void Close()
        {
            lock (pending)
            {
                closed = true;
                pending.Clear();
            }
        }

        internal void Deliver(WebMessage message)
        {
            lock (pending)
            {
                if (closed) return;
                if (callback == null) pending.Enqueue(message);
                else Post(message);
            }
        }

        private void Post(WebMessage message)
        {
            var target = callback;
            Looper.MainLooper.Post(() => target.OnMessage(this, message));
        }

        public abstract class WebMessageCallback : Java.Lang.Object
        {
            public virtual void OnMessage(WebMessagePort port, WebMessage message) { }
        }
    }
}
