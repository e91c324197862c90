namespace S433_Setup.Components.Data
{
    using System;
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Data for EditField.
    /// </summary>
    public class EditFieldData: DataField
    {
        /// <summary>
        /// Element name this type accepts in XML.
        /// </summary>
        static string Type = "edit";
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="name">Data name.</param>
        /// <param name="dim">Dim.</param>
        /// <param name="info">Information.</param>
        public EditFieldData(string data, string name, string dim, string info)
            : base(data, name, dim, info)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataField">Source data field.</param>
        public EditFieldData(DataField dataField) : base(dataField)
        {
        }

        /// <summary>
        /// Gets EditFieldData from XML.
        /// </summary>
        /// <param name="xmlElement">XML element.</param>
        /// <returns>EditFieldData.</returns>
        public static new EditFieldData FromXml(XmlElement xmlElement)
        {
            // Returns null for any other element name so callers can try other field types.
            if (xmlElement.Name != Type)
            {
                return null;
            }

            DataField dataField = DataField.FromXml(xmlElement);
            return new EditFieldData(dataField);
        }
    }
}
