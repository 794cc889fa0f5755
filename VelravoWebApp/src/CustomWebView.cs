/*
 * A web view that keeps every base constructor, including the JNI handle one the Xamarin runtime
 * uses to wrap Java-created instances. It changes only the editor info reported to the keyboard.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Webkit;
using Android.Text;
using Android.Views.InputMethods;

namespace Velravo.WebApp
{
    public class CustomWebView
        : WebView
    {
        public CustomWebView(Context context) : base(context)
        {
        }

        public CustomWebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomWebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public CustomWebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected CustomWebView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override IInputConnection OnCreateInputConnection(EditorInfo outAttrs)
        {
            var connection = base.OnCreateInputConnection(outAttrs);
            // Replaces the whole input type the base filled in instead of combining with it, so
            // each editable field is reported to the keyboard as the password variation.
            outAttrs.InputType = InputTypes.TextVariationPassword;
            return connection;
        }
    }
}
