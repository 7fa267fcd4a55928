namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
    /// <summary>
    /// What a chart's legend lists: Auto is DataPoints for one series and Series otherwise; Custom
    /// lists CustomLegendData.
    /// </summary>
    public enum LegendType
    {
        Auto,
        Series,
        DataPoints,
        Custom,
    }
}
