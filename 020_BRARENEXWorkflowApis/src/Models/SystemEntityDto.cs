namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// A row of the panel's system entities (lookup lists such as countries, states, languages,
    /// credit card types), of a kind named as its route ("states", "credit-card-types", ...).
    /// </summary>
    public class SystemEntityDto
    {
        public int Id { get; set; }
        public string Kind { get; set; }
        public string Name { get; set; }
        /// <summary>The entity's code (a credit card type's: the pattern its numbers match).</summary>
        public string Code { get; set; }
        /// <summary>The entity it belongs to (a state's country, a user's card type's user).</summary>
        public int? ParentId { get; set; }
    }
}
