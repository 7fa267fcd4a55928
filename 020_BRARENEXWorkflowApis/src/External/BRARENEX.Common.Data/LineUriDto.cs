namespace BRARENEX.Common.Data
{
    /// <summary>
    /// A line URI (phone number) a Skype user or workflow can be reached at.
    /// </summary>
    public class LineUriDto
    {
        public int Id { get; set; }
        public string LineUri { get; set; }
        public string PhoneNumber { get; set; }
        public string Extension { get; set; }
        /// <summary>The user it is assigned to, and the order among that user's line URIs.</summary>
        public int? UserId { get; set; }
        public int? Priority { get; set; }
    }
}
