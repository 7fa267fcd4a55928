#region FRAMEWORK, APPLICATION NAMESPACES

using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class present the Installer section step information. It consists the description, caption and size of the each section frame.
    /// The each section frame has inherited from this class with User control and implemented interface IInstallerFrame.
    /// </summary>
    public class InstallerStepBase : UserControl
    {
        #region FIELDS AND PROPERTIES
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
        #endregion
        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerStepBase" /> class.
        /// </summary>
        public InstallerStepBase()
        {
        }
        #endregion
    }
}
