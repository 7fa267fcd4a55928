/*
 * Holds a workflow's IVR default language, its languages as one string, and welcome music audio.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowIvrSettingsDto
    {
        public string IvrGlobalDefaultLanguage { get; set; }
        public string IvrLanguages { get; set; }
        public string IvrWelcomeMusicAudio { get; set; }
    }
}
