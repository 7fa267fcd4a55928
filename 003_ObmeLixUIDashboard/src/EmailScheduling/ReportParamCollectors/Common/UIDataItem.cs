/*
 * Pairs any data value with a display name; ToString returns the name, so list controls such as
 * combo boxes show the name while Data carries the value.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    public class UIDataItem
    {
        private object data;
        private string displayName;

        public UIDataItem(object data, string displayName)
        {
            this.data = data;
            this.displayName = displayName;
        }

        public override string ToString()
        {
            return displayName;
        }

        public object Data
        {
            get { return data; }
        }
    }
}
