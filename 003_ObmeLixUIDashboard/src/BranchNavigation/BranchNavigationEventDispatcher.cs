/*
 * Keeps the dashboard's current branch selection in one static array and pushes every change to
 * subscribed views through a static event. Either FireBranchParameterSelectionEvent overload
 * builds a new array, stores it in branchParameters, then raises the event. SubscribeWhileLoaded
 * ties a handler's subscription to its owner's Loaded and Unloaded events. Because each fire
 * replaces the array, a reloaded view can spot a missed change by comparing references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.BranchNavigation
{
    public class BranchNavigationEventDispatcher
    {
        /// <summary>
        /// Last array passed to BrachParameterSelectionChagned, or null before the first fire; it
        /// is replaced rather than edited, which the reference check in SubscribeWhileLoaded relies
        /// on.
        /// </summary>
        internal static UIBranchParameter[] branchParameters;
        public delegate void BrachParameterSelectionChagnedDelegate(UIBranchParameter[] branchParameters);
		
        public static event BrachParameterSelectionChagnedDelegate BrachParameterSelectionChagned;

        /// <summary>
        /// Subscribes the handler only while the owner is in the visual tree, so closed views are
        /// not kept alive. On Loaded the handler is called again if the branches changed meanwhile;
        /// shownBranches returns the array the handler last applied.
        /// </summary>
        public static void SubscribeWhileLoaded(FrameworkElement owner, BrachParameterSelectionChagnedDelegate handler, Func<object> shownBranches)
        {
            BrachParameterSelectionChagned += handler;
            owner.Unloaded += (s, e) => BrachParameterSelectionChagned -= handler;
            owner.Loaded += (s, e) =>
            {
                BrachParameterSelectionChagned -= handler;
                BrachParameterSelectionChagned += handler;
                // Reference comparison: a view whose last array is the stored one is up to date,
                // while a fire that happened while it was unloaded yields a different array.
                if (shownBranches() != branchParameters)
                {
                    handler(branchParameters);
                }
            };
        }
        
        /// <summary>
        /// Example: a Group selection with GroupID 5 and two SelectedBranches gives three entries
        /// in this order: the BranchAll group entry for 5, then one Site entry per branch.
        /// </summary>
        public static void FireBranchParameterSelectionEvent(BranchSelection branchSelection)
        {
            List<UIBranchParameter> parameters = new List<UIBranchParameter>();
            if (branchSelection.SelectionType == BranchParameterType.Group)
            {
                parameters.Add(
                    new UIBranchParameter
                    {
                        Name = Resource.WPFDashboard.BranchAll,
                        Parameter = branchSelection.GroupID,
                        ParameterType = BranchParameterType.Group,
                    }
                );
            }
            foreach(BranchSite bs in branchSelection.SelectedBranches)
            {
                parameters.Add(
                    new UIBranchParameter
                    {
                        Name = bs.Name,
                        Parameter = bs.ID,
                        ParameterType = BranchParameterType.Site,
                    }
                );
            }
            branchParameters = parameters.ToArray();
            // The event field is null when there are no subscribers, so the array is stored even
            // when nobody is notified.
            if (BrachParameterSelectionChagned != null)
            {
                BrachParameterSelectionChagned(branchParameters);
            }
        }

        /// <summary>
        /// Replaces any multi-entry selection with exactly one parameter.
        /// </summary>
        public static void FireBranchParameterSelectionEvent(UIBranchParameter branchParameter)
        {
            branchParameters = new UIBranchParameter[] { branchParameter };
            if (BrachParameterSelectionChagned != null)
            {
                BrachParameterSelectionChagned(branchParameters);
            }
        }
    }

    /// <summary>
    /// Input to the first FireBranchParameterSelectionEvent overload; a Group SelectionType adds a
    /// leading group entry built from GroupID.
    /// </summary>
    public class BranchSelection
    {
        public String GroupName;
        public Int64 GroupID;
        public BranchSite[] SelectedBranches;
        public BranchParameterType SelectionType;
    }
}
