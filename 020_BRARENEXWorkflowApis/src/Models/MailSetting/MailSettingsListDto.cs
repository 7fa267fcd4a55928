/*
 * Wraps the mail settings of several templates in one list.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.MailSetting
{
    public partial class MailSettingsListDto
    {
        /// <summary>
        /// The list starts empty rather than null; a body that sends null still replaces it.
        /// </summary>
        public List<AdvanceMailSettingsDto> MailSettings { get; set; } = new List<AdvanceMailSettingsDto>();
    }
}
