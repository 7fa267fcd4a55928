/*
 * Gathers the parameters for report 202 from five child collectors plus two controls of its own: a
 * recovery-point count and a relation. Set and Get pass through the children first and then handle
 * the two own keys. Verify checks the branch and the last days, then the count's 1–999 range, then
 * the node filters, stopping at the first failure. OnBranchChanged reloads the node groups for the
 * branch currently chosen.
 */
namespace ObmeLix.UI.Dashboard.EmailScheduling.ReportParamCollectors.R12_V
{
    public partial class Rpc202_NodesRecoveryPointsReport : System.Windows.Controls.UserControl, IReportParamCollector
    {
        public Rpc202_NodesRecoveryPointsReport()
        {
			InitializeComponent();
        }

		int IReportParamCollector.ReportId
        {
            get { return 202; }
        }

        string IReportParamCollector.ReportName
        {
            get { return Resource.WPFDashboard.RecoveryPoints_Title; }
        }

        string IReportParamCollector.ReportDescription
        {
            get { return Resource.WPFDashboard.RecoveryPoints_Description; }
        }

        System.Windows.UIElement IReportParamCollector.View
        {
            get { return this; }
        }

        void IReportParamCollector.SetParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList)
        {
            this.branchCollector.SetParameters(paramList);
            this.lastDaysCollector.SetParameters(paramList);
            this.nodeGroupCollector.SetParameters(paramList);
            this.nodeNamePatternCollector.SetParameters(paramList);
            this.nodeTierCollector.SetParameters(paramList);

            // The raw stored text is shown as is; it is only parsed and range-checked in Get and
            // Verify.
            this.comboBox_RecoveryPointNumber.Text = paramList.GetValue(Util.ReportParameters.RecoveryPointNumber, Util.ReportParameterDefaultValues.RecoveryPointNumber);

            // An unparsable stored relation falls back to the default, itself parsed with 0 as
            // fallback. Example: stored "x" yields the default's integer value.
            int relation = Util.DataConversion.StringToInt(paramList.GetValue(Util.ReportParameters.Relation, Util.ReportParameterDefaultValues.RelationValue),
                Util.DataConversion.StringToInt(Util.ReportParameterDefaultValues.RelationValue, 0));
            // Values outside the Relation enum leave the current combo selection unchanged.
            if (System.Enum.IsDefined(typeof(CommunicationFoundation.TransferObject.Relation), relation))
            {
                foreach (System.Windows.Controls.ComboBoxItem item in this.comboBox_Relation.Items)
                {
                    // Each item holds its relation code in DataContext. The matching item is
                    // selected and all others are deselected, and unparsable codes count as 0.
                    if (Util.DataConversion.StringToInt(item.DataContext.ToString(), 0) == relation)
                    {
                        item.IsSelected = true;
                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }
            }
        }

        ObmeLix.UI.Dashboard.Common.ParamString.IParamList IReportParamCollector.GetParameters()
        {
            ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList = ObmeLix.UI.Dashboard.Common.ParamString.ParamStringFactory.CreateParamList();

            this.branchCollector.GetParameters(paramList);
            this.lastDaysCollector.GetParameters(paramList);
            this.nodeGroupCollector.GetParameters(paramList);
            this.nodeNamePatternCollector.GetParameters(paramList);
            this.nodeTierCollector.GetParameters(paramList);

            // Trimmed and parsed, with non-numeric text becoming 0. Example: " 12 " is stored as
            // "12", while "abc" is stored as "0" and Verify then rejects it.
            int recoveryPointNumber = Util.DataConversion.StringToInt(this.comboBox_RecoveryPointNumber.Text.Trim(), 0);
            paramList.Add(Util.ReportParameters.RecoveryPointNumber, recoveryPointNumber.ToString());

            // The code written is the selected item's DataContext text, so an item must be
            // selected and it must be a ComboBoxItem.
            paramList.Add(Util.ReportParameters.Relation, ((System.Windows.Controls.ComboBoxItem)this.comboBox_Relation.SelectedItem).DataContext.ToString());

            return paramList;
        }

        bool IReportParamCollector.VerifyParameters(ObmeLix.UI.Dashboard.Common.ParamString.IParamList paramList, System.Windows.Window ownerForMessage, string titleForMessage, out System.Windows.Controls.Control controlToFocus)
        {
			if (!this.branchCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.lastDaysCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            // The allowed range is 1 to 999 inclusive, and both ends go into the warning text.
            int recoveryPointNumberMin = 1;
            int recoveryPointNumberMax = 999;
            // The check reads from paramList, that is, the value GetParameters wrote, not the
            // combo box's text.
            int recoveryPointNumber = Util.DataConversion.StringToInt(
				paramList.GetValue(Util.ReportParameters.RecoveryPointNumber, Util.ReportParameterDefaultValues.RecoveryPointNumber),
				0);
            if (recoveryPointNumber < recoveryPointNumberMin || recoveryPointNumber > recoveryPointNumberMax)
            {
                string message = string.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					Resource.WPFDashboard.EmailScheduling_RecoveryPointNumberOutOfRange,
					recoveryPointNumberMin,
					recoveryPointNumberMax);
                System.Windows.MessageBox.Show(ownerForMessage, message, titleForMessage, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
				// Sends focus back to the count box so the user can correct it.
				controlToFocus = this.comboBox_RecoveryPointNumber;
				return false;
            }

            // Node filters are checked only after the recovery-point count has passed.
            if (!this.nodeGroupCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.nodeNamePatternCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

            if (!this.nodeTierCollector.VerifyParameters(paramList, ownerForMessage, titleForMessage, out controlToFocus))
			{
				return false;
			}

			// Reset on success because the child calls above assigned it.
			controlToFocus = null;
			return true;
        }

        private void comboBox_RecoveryPointNumber_TextChanged(object eventSender, System.Windows.Controls.TextChangedEventArgs eventArgs)
        {
            // Text edits are handed to the shared combo box text handler together with this
            // control.
            Util.ComboBoxTextChangedHandler.Handle(this, eventSender as System.Windows.Controls.ComboBox);
        }

        private void OnBranchChanged()
        {
            // Keeps the node-group list in step with the branch collector. With no branch the
            // group filter collapses, and otherwise it is refilled from cache or the service.
            this.nodeGroupCollector.LoadGroups(this.branchCollector.IsBranchExist, this.branchCollector.Branch);
        }
    }
}
