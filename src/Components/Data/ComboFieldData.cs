/*
 * Holds the description of a combo-box field read from XML: a list of text/key entries plus the
 * base field data. FromXml accepts only an element named "combo", collects the text and "key"
 * attribute of each "value" child, and returns null when no such child exists. ValuesArray and
 * GetKey let the UI show the texts and map a chosen text back to its key.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace S433_Setup.Components.Data
{
    public class ComboFieldData : DataField
    {
        static string Type = "combo";
        S433_Setup.Common.DataValueArray values;
        public S433_Setup.Common.DataValueArray Values
        {
            get { return values; }
        }

        public string[] ValuesArray
        {
            get
            {
                List<string> res = new List<string>();
                // The array is rebuilt on every read, in entry order, so an index in it matches
                // the entry at the same index in Values.
                for (int i = 0; i < values.Count; i++)
                { res.Add(values.Get(i).Value); }
                return res.ToArray();
            }
        }

        /// <summary>
        /// Scans from the start, so if two entries share a text the first entry's key wins; an
        /// unknown text gives "".
        /// </summary>
        public string GetKey(string value)
        {
            for (int i = 0; i < values.Count; i++)
            {
                if (values.Get(i).Value == value)
                { return values.Get(i).Key; }
            }
            return "";
        }

        public ComboFieldData(S433_Setup.Common.DataValueArray values, string data, string name, string dim, string info) 
            : base(data, name, dim, info)
        {
            this.values = values;
        }

        public ComboFieldData(S433_Setup.Common.DataValueArray values, DataField dataField)
            : base(dataField)
        {
            this.values = values;
        }
        
        public static ComboFieldData FromXml(XmlElement xmlElement)
        {
            if (xmlElement.Name != Type)
            { return null; }
            DataField dataField = DataField.FromXml(xmlElement);
            S433_Setup.Common.DataValueArray values = new S433_Setup.Common.DataValueArray();
            // Children with other names are ignored.
            foreach (XmlElement el in xmlElement.SelectNodes("*"))
            {
                if (el.Name == "value")
                { values.Add(el.InnerText, el.GetAttribute("key")); }
            }
            // A combo with no value entries gives null, so DataGroup.FromXml does not add it.
            if (values.Count <= 0)
            { return null; }
            return new ComboFieldData(values, dataField); 
        }
    }
}
