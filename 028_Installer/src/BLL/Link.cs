#region NAMESPACES

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class carries a link text along with its address
    /// </summary>
    public class Link
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string URL { get; set; }
    }
}
