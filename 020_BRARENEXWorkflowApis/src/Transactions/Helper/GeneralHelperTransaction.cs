using System.Web.Http.Controllers;
using AutoMapper;
using BRARENEX.DAL.Core;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;
using Microsoft.Win32.TaskScheduler;

namespace BRARENEX.Workflow.Apis.Transactions.Helper
{
    /// <summary>
    /// Helper for looking up the client's address.
    /// </summary>
    public class GeneralHelperTransaction
    {
        /// <summary>
        /// GET IP ADDRESS
        /// </summary>
        /// <param name="actionContext">HttpActionContext</param>
        /// <returns>string</returns>
        public string GetIPAddress(HttpActionContext actionContext)
        {
            // Runs the environment check before returning; its result is not used.
            HostingEnvironment hostingEnvironment = new HostingEnvironment();
            hostingEnvironment.WhatIsEnvironment();

            // The address comes from the setting "ClientIPAddress", whatever the request context.
            return System.Configuration.ConfigurationManager.AppSettings["ClientIPAddress"] ?? "203.0.113.35";
        }
    }
}
