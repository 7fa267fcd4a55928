/*
 * Edits the node name pattern in a text box and checks it with a NodeNamePatternValidationRule
 * before it is accepted. SetParameters and GetParameters copy the value between the list and the
 * box, and the value is trimmed on the way out. VerifyParameters reads the pattern from the passed
 * list, not from the box, so the list must already hold the user's entry, as GetParameters writes
 * it, for the check to cover that entry. On failure it shows a warning and returns the box as the
 * control to focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Validation;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// The interaction logic for NodeNamePatternCollector.xaml
    /// </summary>
    public partial class NodeNamePatternCollector : UserControl, ICollectorControl
    {
        NodeNamePatternValidationRule validationRule = new NodeNamePatternValidationRule();

        public NodeNamePatternCollector()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #region ICollectorControl 成员

        public void SetParameters(IParamList paramList)
        {
            string pattern = paramList.GetValue(ReportParameters.NodeNamePattern, ReportParameterDefaultValues.NodeNamePattern);
            textBox_Pattern.Text = pattern;
        }

        public void GetParameters(IParamList paramList)
        {
            string pattern = textBox_Pattern.Text.Trim();
            paramList.Add(ReportParameters.NodeNamePattern, pattern);
        }

        private bool VerifyPattern(string pattern)
        {
            // The rule is called with a null culture, and only its IsValid flag is used.
            ValidationResult result = validationRule.Validate(pattern, null);
            return result.IsValid;
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            string pattern = paramList.GetValue(ReportParameters.NodeNamePattern, ReportParameterDefaultValues.NodeNamePattern);
            if (false == VerifyPattern(pattern))
            {
                MessageBox.Show(ownerForMessage, WPFDashboard.Message_NodeNamePatternContainsInvalidChars, titleForMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
                controlToFocus = textBox_Pattern;
                return false;
            }

            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
