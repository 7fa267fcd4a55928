#region NAMESPACES

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class shows the enviorments values and their conditions
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Frame" /> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled { get; set; }
    }
}
