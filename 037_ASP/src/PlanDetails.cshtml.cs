namespace ASP {
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using BRARENEX.Web;
    using BRARENEX.Web.Models.AddOns;
    using BRARENEX.Web.Models.Plan;
    using BRARENEX.Web.Models.Resource;
    
    #line 1 "..\..\Views\Plan\PlanDetails.cshtml"
    using HCOnline.Resources.Controls;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.WebPages.Compilation", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Plan/PlanDetails.cshtml")]
    public partial class _Page_Views_Plan_PlanDetails_cshtml : System.Web.Mvc.WebViewPage<PlanModel> {
        
        #line hidden
    }
}
