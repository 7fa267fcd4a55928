/*
 * A template's id, name, subject and body. Only Subject is marked Required, so validation fails
 * just when it is missing or empty.
 */
namespace BRARENEX.Workflow.Apis.Models.EmailTemplates
{
    public partial class EmailTemplateDto
    {
        public int Id { get; set; }
        public string TemplateName { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
