#region NAMESPACES

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class shows the enviorments values and their conditions
    /// </summary>
    public class Product
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [main].
        /// </summary>
        /// <value><c>true</c> if [main]; otherwise, <c>false</c>.</value>
        public bool Main { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [default].
        /// </summary>
        /// <value><c>true</c> if [default]; otherwise, <c>false</c>.</value>
        public bool Default { get; set; }
    }
}
