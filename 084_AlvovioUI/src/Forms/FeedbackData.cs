namespace Alvovio.UI.Forms
{
    /// <summary>The details of a feedback: the ratings by factor, the comments and the contact.</summary>
    public class FeedbackData
    {
        public string Comments;
        public int EaseOfUse;
        public int Performance;
        public int Scalability;
        public int Security;
        public int Robustness;
        public int Install;
        public string CustomerName;
        public string Email;
        public string Phone;
        public string Company;
    }
}
