using System;
using System.Windows.Controls;

namespace VmApp.Tabs
{
    /// <summary>
    /// Content of a web tab from the manifest: a browser that loads its page when asked.
    /// </summary>
    public class WebContentControl : UserControl
    {
        private readonly WebBrowser _browser = new WebBrowser();

        public WebContentControl()
        {
            Content = _browser;
        }

        public void LoadUrl(string url)
        {
            _browser.Navigate(new Uri(url, UriKind.Absolute));
        }
    }
}
