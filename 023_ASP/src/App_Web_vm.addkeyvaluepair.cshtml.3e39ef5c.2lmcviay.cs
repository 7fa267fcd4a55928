#pragma warning disable 1591

namespace ASP
{
    using System;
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

    #line 1 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using System.Web.Mvc.Ajax;

    #line default
    #line hidden

    #line 2 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using BRARENEX.Web;

    #line default
    #line hidden
    
    #line 3 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using PP = BRARENEX.Web.PP;

    #line default
    #line hidden
    using BRARENEX.Web;
    
    #line 4 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using SS = BRARENEX.Web.SS;

    #line default
    #line hidden
    
    #line 5 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using VM = BRARENEX.Web.VM;

    #line default
    #line hidden
    
    #line 6 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using T = BRARENEX.Web.T;

    #line default
    #line hidden
    
    #line 7 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using BLL = melnoraDB.BLL;

    #line default
    #line hidden
    using Comun;
    using Dicts = Calidad.Dicts;
    using Others = Calidad.Others;
    using Calidad;
    using CommonUtilWeb;
    using CMd = CommonUtilWeb.CMd;
    using LPVM = BRARENEX.Web.LPVM;
    using ConsVM = BRARENEX.Web.ConsVM;
    using G = BRARENEX.Web.G;
    
    #line 12 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using BS3 = HC.BootStrap.BS3;

    #line default
    #line hidden
    
    #line 13 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using BRARENEX.Web.Helpers;

    #line default
    #line hidden
    using ralteniaG;
    using System.Data.Entity;
    using bigG;
    using ReferenceHelpers;
    using HCUtils;
    using App_Code;
    using Models;
    using Newtonsoft.Json;
    using Vm;

    #line 8 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
    using static cCrypt;

    #line default
    #line hidden
    using ReporstBotones;
    using ModelDB;
    using App_Classes;
    using CJ = ReferenceHelpers.CJ;
    using dll_calidad.BLL;
    using v_calidad_canal.BLL;
    using v_canal_agente.BLL;
    using RefCalidad;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Vm/AddKeyValuePair.cshtml")]
    public class _Page_Views_Vm_AddKeyValuePair_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Views_Vm_AddKeyValuePair_cshtml()
        {
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

        
        #line 14 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
   
	var options = new AjaxOptions
	              	{
	              		HttpMethod = "Post",
	              		OnBegin = "Layout.Loading(true);",
	              		InsertionMode = InsertionMode.Replace,
	              		OnComplete = "Layout.Loading(false);"
	              	};

#line default
#line hidden
WriteLiteral("\r\n\r\n");

            
            #line 28 "G:\work\TEST - Copia\Vm\AddKeyValuePair.cshtml"
  
	using (Ajax.BeginForm("CreateKeyValuePair", "Vm", null, options, new { @id = "CreateKeyValuePair", @name = "CreateKeyValuePair", @class = "form-horizontal" }))
	{
	}

#line default
#line hidden
            WriteLiteral("<script>\r\n\r\n\r\n\r\n\r\n</script>");

        }
    }
}
#pragma warning restore 1591
