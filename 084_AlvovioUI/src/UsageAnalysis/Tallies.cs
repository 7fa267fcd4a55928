/*
 * Counts how many times each named command ran and saves the counts as XML. Add finds or creates
 * the Tally with that name and increments its Count. Save writes the whole object through
 * Util.SerializeToXml.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Alvovio.UI.UsageAnalysis
{
    /// <summary>How often each command ran, for the active context.</summary>
    [Serializable]
    public class Tallies
    {
        [Serializable]
        public class Tally
        {
            [XmlAttribute]
            public string Name;

            [XmlAttribute]
            public int Count;
        }

        public Context Context = Context.ActiveContext;

        public List<Tally> Counts = new List<Tally>();

        public static string FilePath
        {
            // The path is worked out on each read, so it uses whichever context is active when
            // Save runs, not the Context stored in this object.
            get { return Util.DataFolder + "Tallies." + Util.AppID + "." + Context.ActiveContext.Hash2 + ".xml"; }
        }

        public void Add(string name)
        {
            // Names match exactly and case-sensitively, so "Open" and "open" get separate tallies.
            // The search walks Counts in order.
            Tally tally = Counts.Find(t => t.Name == name);
            if (tally == null)
            {
                // A new entry starts at Count 0, so the increment below makes its first run count
                // as 1.
                tally = new Tally { Name = name };
                Counts.Add(tally);
            }
            tally.Count++;
        }

        public void Save()
        {
            Util.SerializeToXml(this, FilePath);
        }
    }
}
