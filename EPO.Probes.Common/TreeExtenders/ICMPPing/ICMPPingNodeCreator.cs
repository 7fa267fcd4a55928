/*
 * Turns the editor's settings for one ICMP ping node into its database row. CreateRows receives
 * the save context and the node id, copies the properties into an ST_CommonICMPPingNodes row under
 * that id, saves it and then reports the change to the context.
 */
using System;
using DatabaseSchema;
using EPO.General.TreeExtenders;
using EPO.Interfaces.StatusTree.Editor;

namespace EPO.Probes.Common.TreeExtenders.ICMPPing
{
    /// <summary>
    /// Makes an ICMP ping node (ST_CommonICMPPingNodes): the device From pings To.
    /// </summary>
    [Serializable]
    public class ICMPPingNodeCreator : DBNodeCreator
    {
        public string From { get; set; }

        public string To { get; set; }

        /// <summary>
        /// Warning, Critical and StatusUpdateDelay are nullable, and CreateRows copies them without
        /// defaults, so a null stays null in the row.
        /// </summary>
        public float? Warning { get; set; }

        public float? Critical { get; set; }

        public int? StatusUpdateDelay { get; set; }

        public ST_CommonICMPPingNodes.eICMPDisplay Display { get; set; }

        protected override void CreateRows(ITreeSaveContext context, int nodeId)
        {
            ST_CommonICMPPingNodes ping = ST_CommonICMPPingNodes.Create();
            ping.Id = nodeId;
            ping.Caption = Caption;
            ping.From = From;
            ping.To = To;
            ping.Warning = Warning;
            ping.Critical = Critical;
            ping.StatusUpdateDelay = StatusUpdateDelay;
            ping.ICMPDisplay = Display;
            // Writes through the transaction and IDTracer the context hands out; Changed runs only
            // after Save returns, so a Save that throws reports no change for this node.
            ping.Save(context.GetTransaction(), context.IDTracer);
            context.Changed(ST_CommonICMPPingNodes.DBNames.TableName, nodeId);
        }
    }
}
