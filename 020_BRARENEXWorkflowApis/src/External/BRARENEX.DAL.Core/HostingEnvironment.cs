using System.Configuration;

namespace BRARENEX.DAL.Core
{
    /// <summary>
    /// Which environment the site runs in (setting "Environment", "Production" when not set).
    /// </summary>
    public class HostingEnvironment
    {
        public string WhatIsEnvironment() => ConfigurationManager.AppSettings["Environment"] ?? "Production";
    }
}
