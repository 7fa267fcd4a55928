using System.Net;
using System.Text.RegularExpressions;

namespace EPO.Framework.Console
{
    /// <summary>
    /// Console output kept as HTML (a service's debug output): one line each, ended by "&lt;br&gt;".
    /// </summary>
    public static class OutputToHtmlRedirector
    {
        public static string ToHtml(string line)
        {
            return WebUtility.HtmlEncode(line) + "<br>";
        }

        /// <summary>
        /// Writes the lines of the HTML to the console again.
        /// </summary>
        public static void Replay(string html)
        {
            foreach (string line in Regex.Split(html, "<br>\r?\n?"))
            {
                if (line.Length > 0)
                {
                    Output.WriteLine(WebUtility.HtmlDecode(Regex.Replace(line, "<[^>]*>", "")));
                }
            }
        }

        public static string AddHtmlAndBody(string html)
        {
            return "<html><body>" + html + "</body></html>";
        }
    }
}
