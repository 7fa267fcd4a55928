/*
 * Holds a set of Server objects built from name strings and keyed by those names. It exposes them
 * either as a copied list or as a lazy sequence. Two requests are equal when they hold the same
 * names and each name's Server compares equal.
 */
using System;

using System.Linq;
using System.Collections.Generic;

namespace VmApp.Poll
{
   public class PollerRequest
    {
       /// <summary>
       /// Keyed by the name string passed in. A repeated name replaces the earlier Server, so
       /// ["a","a","b"] yields two entries.
       /// </summary>
       private Dictionary<string, Server> _servers = new Dictionary<string, Server>();

       public PollerRequest(IEnumerable<string> servers)
        {
            // A null sequence leaves the request with no servers.
            if (servers != null)
            {
                foreach (string svr in servers)
                {
                    Server s = new Server(svr);
                    _servers[svr] = s;
                }
            }
        }

       public List<Server> Servers
       {
           get
           {
               // Returns a new list on each call, so adding to or removing from it does not change
               // this request.
               return new List<Server>(_servers.Values);
           }
       }

       public IEnumerable<Server> ServersEnum{
           get
           {
               // Yields the stored Server objects lazily, in dictionary order, without copying
               // them into a list.
               foreach (var s in _servers.Values)
               {
                   yield return s;
               }
           }
       }

       public override bool Equals(object obj)
        {
            PollerRequest request = obj as PollerRequest;
            if (request == null)
            {
                return false;
            }

            // Equal counts plus every key of this request being found in the other means both hold
            // the same name set. The loop then compares each pair with Server.Equals.
            if (_servers.Count != request._servers.Count)
            {
                return false;
            }

            foreach (var kpv in _servers)
            {
                if (!request._servers.ContainsKey(kpv.Key))
                {
                    return false;
                }

                if (!kpv.Value.Equals(request._servers[kpv.Key]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
