/*
 * Declares the contract for a wizard step: description, input validation, next/previous
 * navigation, skipping and forced refresh.
 */
namespace ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces
{
    public interface IInstallConfigWizard
    {
        string GetDescription();
        bool InputsValid();
        bool CanGoNext();
        bool GoNext();
        void GoPrev();
        bool NeedIgnore();
        void ForceUpdate();
    }
}
