/*
 * Contract for forms that hold a Configuration and report wizard mode.
 */
namespace BranchCFG
{
    interface IMyForm
    {
        Configuration Config { get; set; }
        void ChangeModule();
        bool IsWizardMode();
    }
}
