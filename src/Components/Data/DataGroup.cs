/*
 * Builds a tree of named groups from XML, where each group holds field descriptions and nested
 * groups. FromXml accepts a "group" element, takes its "name" attribute, and passes every child
 * element to itself and to each field factory in turn. Each non-null result is added to the group:
 * nested groups go to the sub-group list and fields go to the field list. A child for which every
 * call returns null is skipped.
 */
using System.Collections.Generic;
using System.Xml;

namespace S433_Setup.Components.Data
{
    public class DataGroup
    {
        List<DataField> dataList = new List<DataField>();
        List<DataGroup> dataSubGroup = new List<DataGroup>();
        string name;

        public void Add(DataField dataField)
        {
            dataList.Add(dataField);
        }

        /// <summary>
        /// Indexes straight into the list, so an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException; the same holds for GetSubGroup.
        /// </summary>
        public DataField Get(int index)
        {
            return dataList[index];
        }

        public int Count
        {
            get { return dataList.Count; }
        }

        public void AddSubGroup(DataGroup dataGroup)
        {
            dataSubGroup.Add(dataGroup);
        }

        public DataGroup GetSubGroup(int index)
        {
            return dataSubGroup[index];
        }

        public int CountSubGroup
        {
            get { return dataSubGroup.Count; }
        }

        public string Name
        {
            get { return name; }
        }

        public DataGroup(string name)
        {
            this.name = name;
        }
        
        public static DataGroup FromXml(XmlElement xmlElement)
        {
            // Any other element name gives null, so callers can pass every child without checking
            // its name first.
            if (xmlElement.Name == "group")
            {
                DataGroup dataGroup = new DataGroup(xmlElement.GetAttribute("name"));
                // Only child elements are read, so comments are skipped.
                foreach (XmlElement el in xmlElement.SelectNodes("*"))
                {
                    // The recursion lets groups nest to any depth.
                    DataGroup subData = DataGroup.FromXml(el);
                    if (subData != null)
                    { dataGroup.AddSubGroup(subData); }

                    EditFieldData editFieldData = EditFieldData.FromXml(el);
                    if (editFieldData != null)
                    { dataGroup.Add(editFieldData); }

                    ComboFieldData comboFieldData = ComboFieldData.FromXml(el);
                    if (comboFieldData != null)
                    { dataGroup.Add(comboFieldData); }

                    CheckFieldData checkFieldData = CheckFieldData.FromXml(el);
                    if (checkFieldData != null)
                    { dataGroup.Add(checkFieldData); }
                }
                return dataGroup;
            }
            return null;
        }
    }
}
