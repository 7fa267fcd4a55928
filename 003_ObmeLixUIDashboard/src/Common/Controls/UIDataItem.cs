namespace ObmeLix.UI.Dashboard.Common.Controls
{
    /// <summary>
    /// Pairs a data object with the text shown for it; ComboBox and similar controls display
    /// ToString, which returns displayName.
    /// </summary>
    public class UIDataItem
    {
        private object data;
        private string displayName;

        /// <summary>
        /// Initializes a new instance of the UIDataItem class.
        /// </summary>
        /// <param name="data">
        /// user data
        /// </param>
        /// <param name="displayName">
        /// display name
        /// </param>
        public UIDataItem(object data, string displayName)
        {
            this.data = data;
            this.displayName = displayName;

        }

        #region Properties

        /// <summary>
        /// Gets user data
        /// </summary>
        public object Data
        {
            get { return this.data; }
        }

        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return this.displayName;
        }
    }
}
