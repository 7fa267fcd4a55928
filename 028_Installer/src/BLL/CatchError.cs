#region NAMESPACES

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

#endregion

namespace Installer.BLL
{
    public class CatchError
    {
        /// <summary>
        /// Gets or sets the type of the error.
        /// </summary>
        /// <value>The type of the error.</value>
        public string ErrorType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CatchError" /> class.
        /// </summary>
        /// <param name="e">The <see cref="Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs" /> instance containing the event data.</param>
        public CatchError(ErrorEventArgs e)
        {
            // Only the error type survives, as the enum member name such as "WindowsInstaller".
            // The package id, code and message of the event are dropped.
            ErrorType = e.ErrorType.ToString();
        }
    }
}
