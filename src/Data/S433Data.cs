/*
 * Holds the modem's parameter dump as key/value pairs, with one getter per device key and three
 * derived views: FREQS, COM_BAUD and COM_9BIT. FromDump collapses whitespace, removes spaces
 * around "=", splits the text into KEY=VALUE tokens, and accepts the result only if it holds FREQ
 * and AR. The main constructor can copy COM from a source set, then turns any derived keys found
 * in the data back into FREQ and COM and removes them, so only device keys remain.
 */
using System;
using System.Collections.Generic;
using S433_Setup.Common;

namespace S433_Setup.Data
{
    public class S433Data : DeviceMessage
    {
        #region Properties
        /// <summary>
        /// The constructor stores the array it is given, and DataValueArray hands the same object
        /// out, so changes made here and by callers are shared.
        /// </summary>
        S433_Setup.Common.DataValueArray data;

        public string FREQ
        { get { return data.Value("FREQ"); } }
        public string AR
        { get { return data.Value("AR"); } }
        public string RST
        { get { return data.Value("RST"); } }
        public string TXID
        { get { return data.Value("TXID"); } }
        public string PWR
        { get { return data.Value("PWR"); } }
        public string MNL
        { get { return data.Value("MNL"); } }
        public string MYID
        { get { return data.Value("MYID"); } }
        public string DFEC
        { get { return data.Value("DFEC"); } }
        public string RETRY
        { get { return data.Value("RETRY"); } }
        public string RPTN
        { get { return data.Value("RPTN"); } }
        public string RFEC
        { get { return data.Value("RFEC"); } }
        public string BPM
        { get { return data.Value("BPM"); } }
        public string BPD
        { get { return data.Value("BPD"); } }
        public string AIR
        { get { return data.Value("AIR"); } }
        public string ACKT
        { get { return data.Value("ACKT"); } }
        public string DCD
        { get { return data.Value("DCD"); } }
        public string MDA
        { get { return data.Value("MDA"); } }
        public string PLEN
        { get { return data.Value("PLEN"); } }
        public string PACT
        { get { return data.Value("PACT"); } }
        public string MDB
        { get { return data.Value("MDB"); } }
        public string RESPT
        { get { return data.Value("RESPT"); } }
        public string MAXP
        { get { return data.Value("MAXP"); } }
        public string COM
        { get { return data.Value("COM"); } }
        public string EODS
        { get { return data.Value("EODS"); } }

        //extended parameters
        public string PARAM22
        { get { return data.Value("$22"); } }

        public string PARAM23
        { get { return data.Value("$23"); } }

        public string PARAM24
        { get { return data.Value("$24"); } }

        public string PARAM25
        { get { return data.Value("$25"); } }

        public string PARAM26
        { get { return data.Value("$26"); } }

        public string PARAM27
        { get { return data.Value("$27"); } }

        public string PARAM28
        { get { return data.Value("$28"); } }

        public string PARAM29
        { get { return data.Value("$29"); } }

        //data transform
        public string FREQS
        {
            get
            {
                // With "12,34" this returns "12"; a value with no comma, or with more than one, is
                // returned unchanged.
                string[] res = FREQ.Split(new char[] { ',' });
                if (res.Length == 2)
                {
                    return res[0];
                }
                return FREQ;
            }
            set
            {
                // Stores the value twice, so setting "12" writes FREQ as "12,12".
                data.Add( value + "," + value, "FREQ");
            }
        }
    
        public string COM_BAUD
        { 
            get 
            {
                // COM is treated as an 8-character field, and any other length is first replaced
                // with eight zeros, so even this getter can change the data. Characters 5-7 are
                // the baud part, e.g. "11100101" gives "101".
                if (COM.Length != 8)
                { data.Add("00000000", "COM"); }

                return COM.Substring(5);
            }
            set
            {
                if (COM.Length != 8)
                { data.Add("00000000", "COM"); }

                string res = COM;
                // Keeps characters 0-4 and appends the value. A value that is not 3 characters
                // long leaves COM at a length other than 8, and the next access resets COM to
                // zeros.
                res = res.Substring(0, 5) + value;
                data.Add(res, "COM");
            }
        }

        public string COM_9BIT
        {
            get
            {
                if (COM.Length != 8)
                { data.Add("00000000", "COM"); }

                // Characters 0-2 are this part, e.g. "11100101" gives "111".
                return COM.Substring(0, 3);
            }
            set
            {
                if (COM.Length != 8)
                { data.Add("00000000", "COM"); }

                string res = COM;
                // Replaces characters 0-2 and keeps characters 3-7, e.g. setting "000" on
                // "11100101" gives "00000101".
                res = value + res.Substring(3);
                data.Add(res, "COM");
            }
        }

        public DataValueArray DataValueArray
        { get { return data; } }

        /// <summary>
        /// Derived names go to their properties; any other key is looked up directly in the data.
        /// </summary>
        public string Value(string key)
        {
            if (key == "FREQS")
            { return FREQS; }
            if (key == "COM_BAUD")
            { return COM_BAUD; }
            if (key == "COM_9BIT")
            { return COM_9BIT; }
            return data.Value(key);
        }
        #endregion

        public S433Data(S433Parser.AnswerStatus answerStatus, DataValueArray data, DataValueArray source)
            : base(answerStatus)
        {            
            // Copying COM from the source before the loop lets the COM_9BIT and COM_BAUD setters
            // change only their part of the device's real COM value, instead of starting from the
            // eight-zero default.
            if (source != null)
            {                
                int index = data.GetIndex("COM");
                if (index == -1)
                { data.Add(source.Value("COM"), "COM"); }
            }
            // Assigned before the loop because the FREQS and COM setters work on this.data.
            this.data = data;

            //удаляем блоки FREQS, COM_9BIT, COM_BAUD
            for (int i = 0; i < this.data.Count; i++)
            {
                // After each removal, i-- makes the loop check the same index again. COM_9BIT and
                // COM_BAUD write the disjoint ranges 0-2 and 5-7, so their order in the data does
                // not change the result.
                if (this.data.Get(i).Key == "FREQS")
                {
                    FREQS = this.data.Get(i).Value;
                    this.data.Remove(this.data.Get(i).Key);
                    i--;
                }
                else
                {
                    if (this.data.Get(i).Key == "COM_9BIT")
                    {
                        COM_9BIT = this.data.Get(i).Value;
                        this.data.Remove(this.data.Get(i).Key);
                        i--;
                    }
                    else
                    {
                        if (this.data.Get(i).Key == "COM_BAUD")
                        {
                            COM_BAUD = this.data.Get(i).Value;
                            this.data.Remove(this.data.Get(i).Key);
                            i--;
                        }
                    }
                }
            }
        }

        public S433Data(S433Parser.AnswerStatus answerStatus)
            : base(answerStatus)
        {
            // Starts empty, so Check returns false until FREQ and AR are added.
            data = new DataValueArray();
        }

        public static S433Data FromDump(S433Parser.AnswerStatus answerStatus, string dumpString)
        {
            DataValueArray data = new DataValueArray();
            // Example: "FREQ = 12\r\nAR=3" becomes "FREQ=12 AR=3". After whitespace is collapsed,
            // one space is the most that can border an "=", and both replaces remove it.
            dumpString = System.Text.RegularExpressions.Regex.Replace(dumpString.Replace("\r\n", " "), @"\s+", " ").Replace(" =", "=").Replace("= ", "=").Trim();
            string[] res = dumpString.Split(new char[] { ' ' });
            DataValue value;
            foreach (string s in res)
            {
                // Tokens without exactly one "=" are skipped.
                if (S433Parser.Get(s, out value))
                { data.Add(value); }
            }
            if (data.Contains("FREQ") && data.Contains("AR"))
            {
                // No source is passed, so COM comes only from the dump itself.
                return new S433Data(answerStatus, data, null);
            }
            else
            {
                return null;
            }
        }

        public bool Check()
        {
            return data.Contains("FREQ") && data.Contains("AR");
        }
    }
}
