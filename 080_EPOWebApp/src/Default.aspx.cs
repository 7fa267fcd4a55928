/*
 * Serves as the page's server side: Page_Load sets the head title, and each static [WebMethod] is
 * a page method that client script calls, usually with a session id. Each method opens its own
 * SecurityContractClient in a using block and forwards the request to the service. Most methods
 * first check the session with CanGetData and return a default value (an empty wrapper, an empty
 * array, an empty string, false or null) when that check fails or a call inside their try throws.
 * getChildren and GetDataForToday build request objects and reuse getAll and GetDataFor rather
 * than calling the service themselves.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using EPO.Interfaces.WCF;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.UI.HtmlControls;

namespace EPOWebApp
{
    public class Default : System.Web.UI.Page
    {
        protected HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e) {
            // The title shows major.minor.build and then the revision, so Version(1,2,3,40) gives
            // "EPO Elements 1.2.3 build 40 Enterprise Web View".
            Head1.Title = String.Format("EPO Elements {0}.{1}.{2} build {3} Enterprise Web View", SubversionInfo.Version.Major, SubversionInfo.Version.Minor, SubversionInfo.Version.Build, SubversionInfo.Version.Revision);
        }

        /// <summary>
        /// Asks UpdateNodes for the subtree at gaa.gca's revision, tree and start node using
        /// gaa.config, then wraps the converted root node and the returned revision number. When
        /// the session check fails or anything inside the try throws, including a null gca, the
        /// caller gets a fresh NodeWrappedWS: an empty node array and revisionid -1.
        /// </summary>
        [WebMethod]
        public static NodeWrappedWS getAll(GetAllAttributes gaa, String sessionId)
        {
            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    if (proxy.CanGetData(sessionId))
                    {
                        WSStatusTreeTransport sttWS = proxy.UpdateNodes(gaa.gca.revisionId, gaa.gca.treeId, gaa.gca.id, gaa.config);
                        
                        NodeWrappedWS nwWS = new NodeWrappedWS();

                        // On success the array always holds exactly one root, and getChildren
                        // relies on that when it unwraps the result.
                        NodesWS[] array = { new NodesWS(sttWS.Node) };

                        nwWS.node = array;

                        nwWS.revisionid = sttWS.RevisionNumber;

                        return nwWS;
                    }

                }
                catch { }
            }
            return new NodeWrappedWS();
        }

        /// <summary>
        /// Calls getAll with a fixed config and returns the start node's children in place of the
        /// node itself. revisionid passes through unchanged, so it is -1 after a failure.
        /// </summary>
        [WebMethod]
        public static NodeWrappedWS getChildren(GetChildrenAttributes gca, String sessionId)
        {
            WSWVConfig wsWVC = new WSWVConfig();
            wsWVC.BadStatusses = 0;
            wsWVC.Depth = 1;
            wsWVC.CombineDepth = 999;

            GetAllAttributes gaa = new GetAllAttributes();
            gaa.gca = gca;
            gaa.config = wsWVC;

            NodeWrappedWS nw = getAll(gaa, sessionId);

            // For example, a start node with three included children leaves node set to those
            // three. A start node without children, or an empty result from a failed getAll,
            // leaves node null.
            if (nw.node.Length == 1)
            {
                if (nw.node[0].hasChildren)
                {
                    nw.node = nw.node[0].children;
                }
                else
                {
                    nw.node = null;
                }
            }
            else if (nw.node.Length == 0)
            {
                nw.node = null;
            }

            return nw;
        }

        [WebMethod]
        public static WSTreeTransport[] getTrees(String sessionId)
        {
            WSTreeTransport[] _trees = new WSTreeTransport[0];

            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    if (proxy.CanGetData(sessionId))
                    {
                        _trees = proxy.GetTrees(sessionId);
                    }
                }
                catch { }
            }

            return _trees;
        }

        /// <summary>
        /// The service answers with a single string. A reply that starts with "id" loses that
        /// prefix and goes to response, so "id42" becomes "42". Any other reply is copied to error.
        /// If the call throws, which also happens when the reply is null, response stays "" and
        /// error stays null.
        /// </summary>
        [WebMethod]
        public static VerifyUserResponseWS VerifyUser(String userName, String password)
        {
            VerifyUserResponseWS _response = new VerifyUserResponseWS();

            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    String res = proxy.VerifyUser(userName, password);
                    if (res.StartsWith("id"))
                    {
                        _response.response = res.Substring(2);
                    }
                    else
                    {
                        _response.error = res;
                    }

                }
                catch (Exception) { }
            }

            return _response;
        }

        [WebMethod]
        public static void LogOutUser(String sessionId)
        {
            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    proxy.LogOut(sessionId);
                }
                catch (Exception) { }
            }
        }

        [WebMethod]
        public static Boolean ValidateSession(String sessionId)
        {
            bool _return = false;

            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    _return = proxy.CanGetData(sessionId);
                }
                catch (Exception) { }
            }

            return _return;
        }

        [WebMethod]
        public static String GetLatestValue(String sessionId, int nodeid)
        {
            String _return = "";

            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    if (proxy.CanGetData(sessionId))
                    {
                        _return = proxy.GetLatestValue(nodeid.ToString());
                    }
                }
                catch { }
            }

            return _return;
        }

        /// <summary>
        /// There are three outcomes: the service's true or false, or null when the session check
        /// fails or the call throws. This lets client script tell "no answer" apart from "no
        /// update".
        /// </summary>
        [WebMethod]
        public static bool? ShouldUpdate(ShouldUpdateAttributes sua, String sessionId)
        {
            bool? _return = null;

            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                try
                {
                    if (proxy.CanGetData(sessionId))
                    {
                        _return = proxy.ShouldUpdate(sua.treeId, sua.revisionNumber);
                    }
                }
                catch { }
            }

            return _return;
        }

        /// <summary>
        /// from and to are parsed with DateTime.Parse under the server's current culture.
        /// Unparsable text, like any service failure, yields an empty WSGraphData. Only here is the
        /// proxy created inside the try, so a failure while building it is swallowed too.
        /// </summary>
        [WebMethod]
        public static WSGraphData GetDataFor(GetDataForAttributes gdf, String sessionId)
        {
            WSGraphData data = new WSGraphData();

            try
            {
                using (SecurityContractClient proxy = new SecurityContractClient())
                {
                    data = proxy.GetDataFor(DateTime.Parse(gdf.from), DateTime.Parse(gdf.to), gdf.combinedNode, sessionId);
                }
            }
            catch { }

            return data;
        }

        [WebMethod]
        public static WSGraphData GetDataForToday(string combinedNode, String sessionId)
        {
            WSGraphData data = new WSGraphData();

            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                GetDataForAttributes gdfa = new GetDataForAttributes();
                gdfa.combinedNode = combinedNode;
                // The range runs from midnight of the server's current day to now; at 14:30 it
                // covers 00:00 to 14:30 of that date. Both bounds are written with
                // DateTime.ToString, and GetDataFor reads them back with DateTime.Parse under the
                // same culture.
                gdfa.from = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).ToString();
                gdfa.to = DateTime.Now.ToString();

                data = GetDataFor(gdfa, sessionId);
            }

            return data;
        }

        /// <summary>
        /// There is no try here, so an exception from the service call reaches the page method's
        /// caller.
        /// </summary>
        [WebMethod]
        public static bool SetPropagate(TogglePropagateAttributes tpa, String sessionId)
        {
            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                return proxy.SetPropagate(tpa.propagateValue, tpa.combinedNode, sessionId);
            }
        }

        [WebMethod]
        public static bool SetMaintenance(SetMaintenanceProperties smp, String sessionId)
        {
            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                return proxy.SetMaintenance(smp.from, smp.to, smp.nodes, smp.summary, smp.description, sessionId);
            }
        }

        /// <summary>
        /// ged.from and ged.to are parsed before the call, and neither a FormatException nor a
        /// service failure is caught.
        /// </summary>
        [WebMethod]
        public static WSEvent[] GetEvents(GetEventsAttributes ged, String sessionId)
        {
            using (SecurityContractClient proxy = new SecurityContractClient())
            {
                return proxy.GetEventsResponseWS(DateTime.Parse(ged.from), DateTime.Parse(ged.to), ged.combinedNode, sessionId);
            }
        }
    }
}
