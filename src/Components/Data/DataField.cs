/*
 * Holds the four text parts of a setup field (data, name, dimension and info) as read-only
 * strings. A field can be built directly, copied from another field or read from an XML element.
 * FromXml starts each part as an empty string and fills it from a matching child element.
 * Subclasses such as EditFieldData reuse it after checking the element's own name.
 */
namespace S433_Setup.Components.Data
{
    using System.Linq;
    using System.Xml;

    /// <summary>
    /// Field data base.
    /// </summary>
    public class DataField
    {
        readonly string name;
        readonly string dim;
        readonly string info;

        readonly string data;

        public string Name
        {
            get { return name; }
        }

        public string Dim 
        {
            get { return dim; }
        }

        public string Info
        { 
            get { return info; }
        }

        public string Data
        {
            get { return data; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="dim">Dim.</param>
        /// <param name="info">Information.</param>
        public DataField(string data, string name, string dim, string info)
        {
            this.data = data;
            this.name = name;
            this.dim = dim;
            this.info = info;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataField">Source data field.</param>
        public DataField(DataField dataField)
        {
            // Copying lets a subclass wrap a field already parsed by FromXml without parsing the
            // XML again.
            this.data = dataField.Data;
            this.name = dataField.Name;
            this.dim = dataField.Dim;
            this.info = dataField.Info;
        }

        /// <summary>
        /// Gets DataField from XML.
        /// </summary>
        /// <param name="xmlElement">XML element.</param>
        /// <returns>DataField.</returns>
        public static DataField FromXml(XmlElement xmlElement)
        {
            string data = "";
            string name = "";
            string dim = "";
            string info = "";
            // Only child elements are read, so comments are skipped.
            foreach (XmlElement item in xmlElement.SelectNodes("*"))
            {
                // Names are matched case-sensitively and unknown children are ignored. If a name
                // repeats, the last matching child wins, because each match overwrites the
                // variable.
                if (item.Name == "data")
                {
                    data = item.InnerText;
                    continue;
                }

                if (item.Name == "name")
                {
                    name = item.InnerText;
                    continue;
                }

                if (item.Name == "dim")
                {
                    dim = item.InnerText;
                    continue;
                }

                if (item.Name == "info")
                {
                    info = item.InnerText;
                    continue;
                }
            }

            // Missing children leave their part empty rather than null. For example, an element
            // with only a name child yields empty data, dim and info.
            return new DataField(data, name, dim, info);
        }
    }
}
