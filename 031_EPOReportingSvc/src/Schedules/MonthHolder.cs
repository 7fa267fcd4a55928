/*
 * Wraps a Months value, keeping its enum name as Name and exposing its number as a short Value.
 */
namespace EPOReportingSvc.Schedules
{
    public class MonthHolder
    {
        private Months month = Months.January;
        private string name = Months.January.ToString();

        public MonthHolder(Months month)
        {
            this.month = month;
            name = month.ToString();
        }

        public string Name
        {
            get { return name; }
        }

        public short Value
        {
            // For named months, Value runs from 1 for January to 12 for December.
            get { return (short)this.month; }
        }

        public Months OMonth
        {
            get { return month; }
        }
    }
}
