namespace S433_Setup.Data
{
    using System.Text.RegularExpressions;

    public class S433Welcome : DeviceMessage
    {
        private static string welcomeStartString = "(c)OOO'BRIVONEX'";

        private string copyright;
        private string device;
        private string version;

        public string Copyright
        {
            get { return copyright; }
        }

        public string Device
        {
            get { return device; }
        }

        public string Version
        {
            get { return version; }
        }

        public S433Welcome(S433Parser.AnswerStatus answerStatus, string copyright, string device, string version) : base(answerStatus)
        {
            this.copyright = copyright;
            this.device = device;
            this.version = version;
        }

        public static S433Welcome FromDump(S433Parser.AnswerStatus answerStatus, string dumpString)
        {
            var startIndex = dumpString.IndexOf(welcomeStartString);
            if (startIndex == -1)
            {
                return null;
            }
            dumpString = dumpString.Substring(startIndex);
            // CRLF and whitespace runs become single spaces, and spaces next to '=' are removed.
            // So "A = B" counts as the single word "A=B", and the word positions below don't
            // shift.
            var parsedList = Regex.Replace(dumpString.Replace("\r\n", " "), "\\s+", " ").Replace(" =", "=").Replace("= ", "=").Trim().Split(' ');

            string cop = "", dev = "", ver = "";

            // Word 0 begins with the marker itself, because the text was cut at it.
            if (parsedList.Length > 0)
                cop = parsedList[0];
            if (parsedList.Length > 2)
            {
                // Word 2 must hold a quoted name followed by text. For the words [M, w, 'ABC'v1,
                // r2, r3], the device is ABC and the version is "v1 r2 r3". Without two quotes in
                // word 2, or with fewer than five words, device or version stays empty and the
                // method returns null.
                var firstQuote = parsedList[2].IndexOf('\'', 0);
                var secondQuote = parsedList[2].IndexOf('\'', firstQuote+1);
                if (firstQuote != -1 && secondQuote != -1)
                {
                    dev = parsedList[2].Substring(firstQuote + 1, secondQuote - firstQuote - 1);
                    if (parsedList.Length > 4)
                        ver = parsedList[2].Substring(secondQuote + 1) + " " + parsedList[3] + " " + parsedList[4];
                }
            }

            if (cop.Length > 0 && dev.Length > 0 && ver.Length > 0)
                return new S433Welcome(answerStatus, cop, dev, ver);

            return null;
        }

        public override string ToString()
        {
            // For the example above this gives "ABC: v1 r2 r3".
            return string.Format("{0}: {1}", Device, Version);
        }
    }
}
