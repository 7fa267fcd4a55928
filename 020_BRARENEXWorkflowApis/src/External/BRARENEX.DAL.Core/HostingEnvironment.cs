namespace BRARENEX.DAL.Core
{
    public partial class HostingEnvironment
    {
        public void WhatIsEnvironment() { throw new System.NotImplementedException(); }
    }
}
