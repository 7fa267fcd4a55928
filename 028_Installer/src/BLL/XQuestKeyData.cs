#region FRAMEWORK, APPLICATION NAMESPACES

#endregion

namespace Installer.BLL
{
    #region CLASSES
    /// <summary>
    /// This is carry-on the product id along with product name
    /// </summary>
    public class XQuestKeyData
    {
        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>The product id.</value>
        public int ProductId { get; set; }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the product version.
        /// </summary>
        /// <value>The product version.</value>
        public string ProductVersion { get; set; }
    }
    #endregion
}
