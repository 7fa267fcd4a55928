/*
 * Connects the node tier parameter to the tier box on this control. SetParameters reads the stored
 * value into the box, and GetParameters writes the box's value back as a string. Verification
 * accepts every value.
 */
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// Interaction logic for NodeTierCollector.xaml
    /// </summary>
    public partial class NodeTierCollector : UserControl, ICollectorControl
    {
        public NodeTierCollector()
        {
            InitializeComponent();
        }

        public void SetParameters(IParamList paramList)
        {
            string nodeTier = paramList.GetValue(ReportParameters.NodeTier, ReportParameterDefaultValues.NodeTier);
            // A value that cannot be converted falls back to the default tier string, converted
            // the same way. That default has 0 as its own fallback, so the box always gets a
            // number.
            this.nodeTierBox_NodeTier.TierValue = DataConversion.StringToInt(nodeTier, DataConversion.StringToInt( ReportParameterDefaultValues.NodeTier, 0));
        }

        public void GetParameters(IParamList paramList)
        {
            // The box's current integer is written back in decimal text form, whatever was loaded.
            paramList.Add(ReportParameters.NodeTier, nodeTierBox_NodeTier.TierValue.ToString());
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            // Nothing is checked, so there is never a control to focus.
            controlToFocus = null;
            return true;
        }
    }
}
