using System;
using System.Windows.Forms;

namespace S433_Setup.Data
{
    /// <summary>
    /// Splits the device's reply stream at prompt markers and breaks single KEY=VALUE tokens.
    /// Parser finds the earliest of the three prompts (OK, ??, ER) in the buffer. It returns the
    /// text before that prompt as the command, together with the matching status, and cuts the
    /// buffer after the prompt. With no prompt it only trims the buffer to the most recent 1024
    /// characters and returns false.
    /// </summary>
    public abstract class S433Parser
    {
        private static string OkString = "\r\nOK>";
        private static string QString = "\r\n??>";
        private static string ErString = "\r\nER>";
        private static int MaxSize = 1024;
        public enum AnswerStatus
        {
            Ok = 0,
            Q,
            Er
        };

        public static bool Get(string inString, out Common.DataValue value)
        {
            value = null;

            // "A=B=C" and "A" are rejected; "A=" is accepted with an empty second part.
            string[] res = inString.Split('=');
            if (res.Length != 2)
            { return false; }

            value = new Common.DataValue(res[0], res[1]);
            return true;
        }

        public static bool Parser(ref string inData, out string command, out AnswerStatus answerStatus)
        {
            // The status stays Q whenever no prompt is found.
            answerStatus = AnswerStatus.Q;

            command = "";
            int index = inData.IndexOf(OkString);
            int indexQ = inData.IndexOf(QString);
            int indexEr = inData.IndexOf(ErString);
            int pos = -1;

            // The prompts differ at the same start position, so at most one of these three
            // conditions holds and the earliest prompt wins. Example: "X\r\nER>Y\r\nOK>" gives Er
            // with command "X", and "Y\r\nOK>" is left for the next call.
            if ((index != -1) && ((indexQ == -1) || (index < indexQ)) && ((indexEr == -1) || (index < indexEr)))
            { pos = index; answerStatus = AnswerStatus.Ok; }
            if ((indexQ != -1) && ((index == -1) || (indexQ < index)) && ((indexEr == -1) || (indexQ < indexEr)))
            { pos = indexQ; answerStatus = AnswerStatus.Q; }
            if ((indexEr != -1) && ((indexQ == -1) || (indexEr < indexQ)) && ((index == -1) || (indexEr < index)))
            {  pos = indexEr; answerStatus = AnswerStatus.Er; }

            if (pos != -1)
            {
                command = inData.Substring(0, pos);
                // OkString.Length works for all three prompts because each is exactly five
                // characters long.
                inData = inData.Substring(pos + OkString.Length);
                return true;
            }
            else //not ok str in inData
            {
                // Only the newest text is kept, so a prompt that is still arriving at the end of
                // the buffer is not cut off.
                if (inData.Length > MaxSize)
                { inData = inData.Substring(inData.Length - MaxSize); }
                return false;
            }
        }
    }
}
