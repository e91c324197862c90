/*
 * Loads the field layout from an XML file. The root element must be named "data", and each of its
 * child elements that DataGroup.FromXml accepts becomes one top-level group, kept in file order.
 */
using System.Collections.Generic;
using System.Xml;
using S433_Setup.Components.Data;

namespace S433_Setup.Components
{
    public class DataList
    {
        List<DataGroup> dataGroupList = new List<DataGroup>();

        public void Add(DataGroup dataField)
        {
            dataGroupList.Add(dataField);
        }

        public DataGroup Get(int index)
        {
            return dataGroupList[index];
        }

        public int Count
        {
            get { return dataGroupList.Count; }
        }

        public DataList()
        { }

        public static DataList Read(string filePath)
        {           
            DataList dataList = new DataList();
            
            XmlDocument xml = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            xml.XmlResolver = null;
            xml.Load(filePath);

            XmlElement xmlElement = xml.DocumentElement;
            // A root with any other name gives an empty list rather than an error; a missing file
            // or malformed XML still throws from Load.
            if (xmlElement.Name == "data")
            {
                foreach (XmlElement el in xmlElement.SelectNodes("*"))
                {
                    DataGroup newGroup = DataGroup.FromXml(el);
                    if (newGroup != null)
                    { dataList.Add(newGroup); }
                }
            }
            
            return dataList;
        }
    }
}
