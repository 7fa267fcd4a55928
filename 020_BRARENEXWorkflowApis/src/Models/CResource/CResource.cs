using System;

namespace BRARENEX.Workflow.Apis.Models.CResource
{
    /// <summary>
    /// A resource (product) sold, the individual (account) it belongs to and its kind.
    /// </summary>
    public class CResource
    {
        public int Id { get; set; }
        public int IndividualId { get; set; }
        public Guid ResourceGuid { get; set; }
    }
}
