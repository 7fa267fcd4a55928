/*
 * Gives data-contract classes a ToString that reflects over the runtime type's public properties
 * and prints each name with its value.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class Base
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GetType().Name + ":");
            System.Reflection.PropertyInfo[] properties = GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo p in properties)
            {
                // A null value concatenates as empty text, so a missing value prints as
                // "[NodeName:] ".
                sb.Append("[" + p.Name + ":" + p.GetValue(this, new object[] { }) + "] ");
            }
            return sb.ToString();
        }
    }
}
