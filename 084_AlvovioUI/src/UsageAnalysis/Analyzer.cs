using System;

namespace Alvovio.UI.UsageAnalysis
{
    /// <summary>
    /// Collects the commands run in this session: the sequence in order and the tallies by name,
    /// saved to the usage data folder.
    /// </summary>
    public class Analyzer
    {
        private static readonly Analyzer instance = new Analyzer();
        private readonly ActionSequence sequence = ActionSequence.MakeForActiveContext();
        private readonly Tallies tallies = new Tallies();

        public static Analyzer Instance
        {
            get { return instance; }
        }

        public void RecordAction(string name)
        {
            lock (this)
            {
                sequence.Actions.Add(new ActionInstance { Name = name, Time = DateTime.UtcNow });
                tallies.Add(name);
            }
        }

        public void Save()
        {
            lock (this)
            {
                sequence.Save();
                tallies.Save();
            }
        }
    }
}
