/*
 * Generic envelope holding a status, messages and a typed payload.
 */
namespace SnipeitAPI.SIObjects
{
    public class SIResponse<T>
    {
        public string Status { get; set; }

        public string Messages { get; set; }

        public T Payload { get; set; }
    }
}
