/*
 * Holds a fixed multi-line sample of device parameter output as a static string. The class has no
 * state or behavior of its own.
 */
namespace S433_Setup.Data{
    public class S433Dump
    {
        /// <summary>
        /// Lines are separated by CRLF and padded with runs of spaces. The text lacks the welcome
        /// marker, so S433Welcome.FromDump returns null for it.
        /// </summary>
        public static string Test = "\r\n     FREQ=433920,433920  AR=1 RST=7                                                 \r\n     TXID=FFFF          PWR=0 MNL=10                                                \r\n     MYID=3169         DFEC= --                                                     \r\n    RETRY=000 RPTN=255 RFEC= --I                                                    \r\n    BPM  =001 BPD =000  AIR=00000000                                                \r\n    ACKT =010 DCD =000  MDA=00000000                                                \r\n    PLEN =000 PACT=002L MDB=00001000                                                \r\n    RESPT=000 MAXP=001  COM=11100011                                                \r\n    EODS =FF                                                                        \r\n    $22=20 $23=0A $24=01 $25=01                                                     \r\n    $26=00 $27=00 $28=0A $29=00      ";

        public S433Dump()
        {
        }
    }
}
