namespace EPOReportingSvc.Schedules
{
    /// <summary>
    /// This class is used for the ComboBoxes in its UI design. It creates an easy way to implement different cultures...
    /// </summary>
    public class RankHolder
    {
        private Rank oRank = Rank.First;
        private string name = "";

        /// <summary>
        /// Name is the plain enum name. Value is the week offset 0 to 4, as a short.
        /// </summary>
        public RankHolder(Rank oRank)
        {
            this.oRank = oRank;
            name = oRank.ToString();
        }

        public Rank ORank
        {
            get { return oRank; }
        }

        public short Value
        {
            get { return (short)this.oRank; }
        }

        public string Name
        {
            get { return name; }
        }
    }
}
