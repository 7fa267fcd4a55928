/*
 * Years to renew for: 1 when not given, and validation allows 1 to 10.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainRenewDto
    {
        [Range(1, 10)]
        public int Years { get; set; } = 1;
    }
}
