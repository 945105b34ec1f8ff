namespace NetMulticastDNS.Messages
{
    public enum QClass: uint
    {
       /// <summary>
       /// ReservedFFFF has the same value, 0, so the two names are equal.
       /// </summary>
       Reserved0000 =0x0000,  //  	Reserved
       Internet   	=0x0001,  //  	Internet
       CSNET =0x0002,  //  	CSNET
       Chaos =0x0003 ,  //  	Chaos
       Hesiod  =0x0004 ,  //  	Hesiod
       Any = 0x00ff, //Any(QCLASS only), sometimes written as IN * QCLASS
       /// <summary>
       /// Internet class with the high bit set, which is the flush flag in multicast DNS.
       /// </summary>
       InternetWithFlushBit = 0x8001,
       ReservedFFFF = 0x0000,  //	Reserved (for the IETF)
    }
}
