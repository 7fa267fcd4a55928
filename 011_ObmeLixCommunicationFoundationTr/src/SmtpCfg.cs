/*
 * Carries an SMTP server name and a Sender string as one data contract; both stay null unless set.
 */
namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [System.Runtime.Serialization.DataContract()]
    public class SmtpCfg
    {
        [System.Runtime.Serialization.DataMember()]
        public string SmtpServer { get; set; }

        [System.Runtime.Serialization.DataMember()]
        public string Sender { get; set; }
    }
}
