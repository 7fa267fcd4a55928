/*
 * Runs the spsprebkup entry point in-process and checks the data it writes. RunMain calls the
 * assembly's Main through reflection while capturing console output, and FreePort supplies a
 * loopback port where nothing listens, so a connection attempt is refused quickly instead of
 * hanging. The second test serializes an SPSInfo tree with XmlSerializer and reads the same XML
 * back through the GIR types, so both type families must agree on element names and nesting. Test
 * parallelization is turned off for this assembly because RunMain swaps Console.Out, which is
 * process-wide.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Serialization;
using Xunit;
using SPS_DBUtility;
using GIR = Alvovio.GIR.GIRObjects;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmallParts.Tests
{
    public class SpstestTests
    {
        internal static string RunMain(params string[] args)
        {
            MethodInfo main = typeof(SPSInfo).Assembly.EntryPoint;
            TextWriter old = Console.Out;
            StringWriter output = new StringWriter();
            // Every writer in the process goes to this buffer until the finally block restores the
            // previous writer, which it does even when Main throws.
            Console.SetOut(output);
            // Main is reached through reflection, so anything it throws arrives wrapped in a
            // TargetInvocationException.
            try { main.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(old); }
            return output.ToString();
        }

        internal static int FreePort()
        {
            // Port 0 asks the OS for an unused port, and Stop closes it again, so the returned
            // port has no listener behind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void UsageWithoutArgumentsAndTestConnectionFailure()
        {
            // With no arguments, Main prints its usage text instead of doing any work.
            Assert.Contains("Usage:  spsprebkup -getconfig", RunMain());

            // Connect Timeout=3 limits the wait, and the FreePort port refuses the connection, so
            // the test fails fast.
            string cs = "Data Source=127.0.0.1," + FreePort() + ";User Id=sa;Password=x;Connect Timeout=3";
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => RunMain("-testconnection=" + cs));
            // The real error is the SqlException inside the reflection wrapper.
            Assert.IsType<SqlException>(e.InnerException);
        }

        /// <summary>The connection string -getconfig builds and the spsinfo.xml it writes, read back as the restore side reads it.</summary>
        [Fact]
        public void GetConfigDsnAndSpsInfoXml()
        {
            SPSInfo info = new SPSInfo();
            // Input and result as pinned here: provider, user id and password are dropped, the
            // instance ending in Microsoft##SSEE becomes a named-pipe data source with integrated
            // security, and Initial Catalog is kept.
            Assert.Equal(@"Data Source=\\.\pipe\mssql$microsoft##ssee\sql\query;Initial Catalog=SharePoint_Config;Integrated Security=True;",
                info.GetDsn("Provider=SQLOLEDB;Data Source=HOST\\Microsoft##SSEE;Initial Catalog=SharePoint_Config;User Id=;Password="));

            info.IsSPS2007 = true;
            SPSWebService ws = new SPSWebService { Name = "svc", Properties = "<x/>" };
            ws.SPSFarm.Name = "farm";
            SPSWebApplication wa = new SPSWebApplication { Name = "app" };
            SPSContentDBInfo db = new SPSContentDBInfo { Name = "WSS_Content" };
            db.MDFInfo.FileName = @"C:\data\WSS_Content.mdf";
            db.SiteMapList.Add(new SPSSiteMap { Path = "/sites/a", HostHeaderIsSiteName = true });
            wa.ContentDBList.Add(db);
            ws.WebAppList.Add(wa);
            info.WebSvcList.Add(ws);

            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(SPSInfo)).Serialize(xml, info);
            // The Properties markup must not appear as raw elements in the serialized XML.
            Assert.DoesNotContain("<x", xml.ToString());

            GIR.SPSInfo read = (GIR.SPSInfo)new XmlSerializer(typeof(GIR.SPSInfo)).Deserialize(new StringReader(xml.ToString()));
            GIR.SPSWebService rws = (GIR.SPSWebService)read.WebSvcList[0];
            GIR.SPSContentDBInfo rdb = (GIR.SPSContentDBInfo)((GIR.SPSWebApplication)rws.WebAppList[0]).ContentDBList[0];
            GIR.SharePointSiteMap site = (GIR.SharePointSiteMap)rdb.SiteMapList[0];
            Assert.True(read.IsSPS2007);
            Assert.Equal("farm", rws.SPSFarm.Name);
            Assert.Equal(@"C:\data\WSS_Content.mdf", rdb.MDFInfo.FileName);
            Assert.Equal("/sites/a", site.Path);
            Assert.True(site.HostHeaderIsSiteName);
        }
    }
}
