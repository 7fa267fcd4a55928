#region NAMESPACES

using System;
using System.ComponentModel;

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class present the Installer description details. It consists: Name, Description, Agreement contents. It consists also
    /// Frame part. This is part describes the all section's information. The section is divided into the several sections. It is
    /// displaying in the check box left panel.
    /// </summary>
    public class InstallerDetails : INotifyPropertyChanged
    {
        #region FIELDS AND PROPERTIES
        /// <summary>
        /// License 
        /// </summary>        
        public XQuestKeyData License;

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the application name.
        /// </summary>
        /// <value>The name.</value>
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the application description.
        /// </summary>
        /// <value>The description.</value>
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the license agreement.
        /// </summary>
        /// <value>The agreement.</value>
        private string _agreement;

        /// <summary>
        /// Gets or sets the HomePage.
        /// </summary>
        /// <value>Its of link type.</value>
        public Link HomePage { get; set; }

        /// <summary>
        /// Gets or sets the Video.
        /// </summary>
        /// <value>Its of link type.</value>
        public Link Video { get; set; }

        /// <summary>
        /// Gets or sets the help.
        /// </summary>
        /// <value>Its of link type.</value>
        public Link Help { get; set; }

        /// <summary>
        /// Gets or sets the promotion.
        /// </summary>
        /// <value>Its of link type.</value>
        public Link Promotion { get; set; }

        /// <summary>
        /// Gets or sets the available products.
        /// </summary>
        /// <value>The products.</value>
        public Product[] Products { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is multilang].
        /// </summary>
        /// <value><c>true</c> if [is multilang]; otherwise, <c>false</c>.</value>
        private bool _isMultilang;

        /// <summary>
        /// Gets or sets the frames.
        /// </summary>
        /// <value>The frames.</value>
        public Frame[] Frames { get; set; }

        /// <summary>
        /// Gets or sets the architecture.
        /// </summary>
        /// <value>The architecture.</value>
        public Business.Architecture Architecture { get; set; }

        /// Occurs when a property value changes.
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An empty property name, the default here, tells listeners that follow the usual
        /// INotifyPropertyChanged convention that all properties may have changed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName = "")
        {
            // With no handlers attached, nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        public string Caption
        {
            get
            {
                return this._caption;
            }

            set
            {
                // Text is compared by value, so assigning the same caption raises no event. A
                // change from null to empty does raise one.
                if (value != this._caption)
                {
                    this._caption = value;
                    // The name must match the property exactly, or bound controls listening for
                    // "Caption" will not refresh.
                    NotifyPropertyChanged("Caption");
                }
            }
        }

        private string _caption;
        
        /// <summary>
        /// Follows the same change-only notification as Caption. The backing field is declared
        /// among the fields above.
        /// </summary>
        public string Agreement
        {
            get
            {
                return this._agreement;
            }

            set
            {
                if (value != this._agreement)
                {
                    this._agreement = value;
                    NotifyPropertyChanged("Agreement");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is multilang.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is multilang; otherwise, <c>false</c>.
        /// </value>
        public bool IsMultilang
        {
            // Unlike Caption and Agreement, changing this raises no PropertyChanged event.
            get { return _isMultilang; }
            set { _isMultilang = value; }
        }

        /// <summary>
        /// Gets the bitness of the installer.
        /// </summary>
        /// <value>The bitness.</value>
        public String Bitness
        {
            get
            {
                // Every architecture other than x64 reports "(32-bit)". Because the value is
                // derived, a change to Architecture raises no notification for Bitness.
                return Architecture == Business.Architecture.x64 ? "(64-bit)" : "(32-bit)";
            }
        }

        #endregion
        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerDetails" /> class.
        /// </summary>
        public InstallerDetails()
        {
        }
        #endregion
    }
}
