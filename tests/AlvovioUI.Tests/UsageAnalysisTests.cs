/*
 * Checks that Context.ActiveContext always returns the same instance, with a Hash1 of 40
 * characters and a Hash2 that can't be reassigned. A context that differs only in Hash2 must not
 * equal it. A sequence made for that context must save to XML that contains its actions and Hash2.
 */
using System;
using System.IO;
using Alvovio.UI.UsageAnalysis;
using Xunit;

namespace AlvovioUI.Tests
{
    public class UsageAnalysisTests
    {
        [Fact]
        public void Active_context_is_fixed_and_sequence_saves_with_its_actions()
        {
            Context active = Context.ActiveContext;
            Assert.Equal(40, active.Hash1.Length);
            Assert.Same(active, Context.ActiveContext);
            Assert.Throws<InvalidOperationException>(() => active.Hash2 = "elsewhere");
            Assert.NotEqual(active, new Context { Hash1 = active.Hash1, Hash2 = "elsewhere", AppID = active.AppID });

            ActionSequence sequence = ActionSequence.MakeForActiveContext();
            sequence.Actions.Add(new ActionInstance { Name = "OpenJob", Time = DateTime.UtcNow });
            string path = Path.Combine(Path.GetTempPath(), "alvovio-ui-tests", "sequence.xml");
            sequence.Save(path);

            string xml = File.ReadAllText(path);
            Assert.Contains("OpenJob", xml);
            Assert.Contains(active.Hash2, xml);
            Assert.True(sequence.ElapsedSeconds >= 0);
        }
    }
}
