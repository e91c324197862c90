/*
 * Wraps a DataField parsed from an XML element tagged "check", so that FromXml's return type tells
 * callers this is a check field.
 */
using System;
using System.Xml;

namespace S433_Setup.Components.Data
{
    public class CheckFieldData : DataField
    {
        static private String Type = "check";

        public CheckFieldData(String data, String name, String dim, String info) : base(data, name, dim, info) { }
        public CheckFieldData(DataField dataField) : base(dataField) { }

        public static CheckFieldData FromXml(XmlElement xmlElement)
        {
            // Any other tag returns null rather than throwing, so callers must test the result.
            if (xmlElement.Name != Type)
                return null;
            DataField dataField = DataField.FromXml(xmlElement);
            return new CheckFieldData(dataField);
        }
    }
}
