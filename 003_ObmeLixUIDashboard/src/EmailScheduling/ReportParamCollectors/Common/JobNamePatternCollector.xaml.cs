/*
 * Moves the job name pattern between a parameter list and a text box. SetParameters writes the
 * stored value into the box, passing the default value along with the key, and GetParameters
 * writes the trimmed text back under the same key; VerifyParameters accepts any text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common.ParamString;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.Common
{
    /// <summary>
    /// The interaction logic for JobNamePatternCollector.xaml
    /// </summary>
    public partial class JobNamePatternCollector : UserControl, ICollectorControl
    {
        public JobNamePatternCollector()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #region ICollectorControl 成员

        public void SetParameters(IParamList paramList)
        {
            string pattern = paramList.GetValue(ReportParameters.JobNamePattern, ReportParameterDefaultValues.JobNamePattern);
            textBox_Pattern.Text = pattern;
        }

        public void GetParameters(IParamList paramList)
        {
            // Leading and trailing spaces are removed before the value is stored, so "  backup "
            // is saved as "backup", and an all-blank box stores an empty string.
            string pattern = textBox_Pattern.Text.Trim();
            paramList.Add(ReportParameters.JobNamePattern, pattern);
        }

        public bool VerifyParameters(IParamList paramList, Window ownerForMessage, string titleForMessage, out Control controlToFocus)
        {
            controlToFocus = null;
            return true;
        }

        #endregion
    }
}
