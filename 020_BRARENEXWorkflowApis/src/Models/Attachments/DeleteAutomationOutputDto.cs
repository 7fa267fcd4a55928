/*
 * Carries the result of a delete as an id, a message text and an object text.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Attachments
{
    public partial class DeleteAutomationOutputDto
    {
        public int Id { get; set; }
        public string Message { get; set; }
        public string Object { get; set; }
    }
}
