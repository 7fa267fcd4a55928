/*
 * Pairs a tree name with its int id and holds no logic.
 */
using System;
using System.Web;
using EPO.Interfaces.WCF;

namespace EPOWebApp
{
    public class TreeWS
    {
        public String name;
        public int id;
    }
}
