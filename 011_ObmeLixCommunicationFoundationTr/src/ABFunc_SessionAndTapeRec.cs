/*
 * Pairs an ABFunc_SessRec with an ABFunc_TapeRecW so both travel as one serialized data contract
 * object.
 */
using System.Runtime.Serialization; 

namespace ObmeLix.CommunicationFoundation.TransferObject
{ 
    [DataContract] 
	public class ABFunc_SessionAndTapeRec 
	{ 
        [DataMember]
	    public  ABFunc_SessRec  sessRec { get; set; }
        [DataMember]
	    public  ABFunc_TapeRecW tapeRecW { get; set; }
	} 
}
