/*
 * Holds the serial connection choices (port name, baud rate, whether to list all ports) and saves
 * or loads them as XML with XmlSerializer through the public properties.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace S433_Setup
{
    public class Settings
    {
        public bool ShowAllPorts { get => showAllPorts; set => showAllPorts = value; }
        public string Com { get => com; set => com = value; }
        public int Baud { get => baud; set => baud = value; }

        bool showAllPorts;
        string com;
        int baud;

        public Settings()
        {
            showAllPorts = false;
            com = "COM1";
            baud = 9600;
        }

        public void ToXMLFile(string filePath)
        {
            // FileMode.Create replaces any existing file at the path.
            using (Stream file = new FileStream(filePath, FileMode.Create))
            {
                XmlSerializer ser = new XmlSerializer(typeof(Settings));
                ser.Serialize(file, this);
            }
        }

        /// <summary>
        /// Any failure, such as a missing file or malformed XML, returns new defaults (COM1 at
        /// 9600, ShowAllPorts off) instead of throwing.
        /// </summary>
        public static Settings FromXMLFile(string filePath)
        {
            try
            {
                using (Stream file = new FileStream(filePath, FileMode.Open))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Settings));
                    return (Settings)ser.Deserialize(file);
                }
            }
            catch (Exception)
            {
                return new Settings();
            }
        }

    }
}
