/*
 * Gives derived types property change notification: Notify raises PropertyChanged with the given
 * property name whenever a handler is attached.
 */
using System.ComponentModel;

namespace ObmeLix.UIControl
{
    public abstract class NotifyPropertyChangedObject : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
