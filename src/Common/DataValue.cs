/*
 * Pairs a key with a value and converts the pair to and from one profile line, where the two are
 * joined by a single space.
 */
namespace S433_Setup.Common
{
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Represents data value.
    /// </summary>
    public class DataValue
    {
        static char separator = ' ';
        readonly string key;
        readonly string value;

        public string Key
        {
            get { return key; }
        }

        public string Value
        {
            get { return value; }
        }

        public DataValue(string key, string value)
        {
            this.key = key;
            this.value = value;
        }

        public string ToProfileString()
        {
            StringBuilder str = new StringBuilder();
            str.Append(this.Key);
            str.Append(separator);
            str.Append(this.Value);
            return str.ToString();
        }

        public static DataValue FromProfileString(string str)
        {
            // Splitting on the separator gives, for example: "baud 9600" becomes key "baud" and
            // value "9600". "baud " becomes key "baud" with an empty value. "a b c" or a line
            // without a space does not split into exactly two parts, so the method returns null.
            string[] keyValuePair = str.Split(new char[] { separator });

            if (keyValuePair.Length != 2)
                return null;

            return new DataValue(keyValuePair[0], keyValuePair[1]);
        }
    }
}
