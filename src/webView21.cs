using Microsoft.Web.WebView2.Core;
using System;

namespace telmeTia
{
    /// <summary>
    /// Holds static members only; inside the form the name webView21 resolves to the WebView2 field
    /// instead.
    /// </summary>
    class webView21
    {
        public static Uri Source { get; internal set; }
        public static object CoreWebView2 { get; internal set; }
        public static Action<object, CoreWebView2NavigationCompletedEventArgs> NavigationCompleted { get; internal set; }
    }
}
