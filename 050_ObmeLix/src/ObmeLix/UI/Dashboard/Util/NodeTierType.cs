namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Node tier numbers as the reports pass them; -1 is the "all tiers" default of the NodeTier parameter.
    /// </summary>
    public enum NodeTierType
    {
        AllTiers = -1,
        Tier0 = 0,
        Tier1 = 1,
        Tier2 = 2,
        Tier3 = 3
    }
}
