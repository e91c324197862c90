/*
 * Builds a borderless, scrollable panel of input fields from a DataGroup and moves values between
 * those fields and device data. The constructor creates a field for each group item of a known
 * data type and stacks them vertically. UpdateData fills the fields from an S433Data, turning
 * stored combo keys into display text. GetData does the reverse: it turns combo display text back
 * into keys and collects the non-empty values under each field's Data name. BlockAll and
 * UnblockAll pass the call on to each field in turn.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using S433_Setup.Common;
using S433_Setup.Components.Data;
using S433_Setup.Components.Fields;
using S433_Setup.Data;

namespace S433_Setup.Components
{
    public partial class ListForm : Form
    {
        /// <summary>
        /// Indexed like the DataGroup; an entry is assigned only when its item is an edit, combo or
        /// check data type.
        /// </summary>
        private Field [] fields;
        private DataGroup dataGroup;

        public ListForm(DataGroup dataGroup)
        {
            InitializeComponent();
            this.dataGroup = dataGroup;
            fields = new Field[dataGroup.Count];
            // Running top edge for the next field. Each created field moves it down by its own
            // height, so fields 20 and 30 high land at y=12 and y=32, and the next would go at
            // y=62.
            int y = 12;
            for (int i = 0; i < dataGroup.Count; i++)
            {
                // Exact type comparison, so a subclass of one of these data types matches none of
                // the three branches.
                if (dataGroup.Get(i).GetType() == typeof(EditFieldData))
                {
                    fields[i] = new EditField(new Point(12, y), Controls, (EditFieldData)dataGroup.Get(i));
                    y += fields[i].Height;
                }
                if (dataGroup.Get(i).GetType() == typeof(ComboFieldData))
                {
                    ComboFieldData comboField = (ComboFieldData)dataGroup.Get(i);
                    fields[i] = new ComboField(new Point(12, y), Controls, comboField);
                    y += fields[i].Height;
                }
                if (dataGroup.Get(i).GetType() == typeof(CheckFieldData))
                {
                    CheckFieldData checkField = (CheckFieldData)dataGroup.Get(i);
                    fields[i] = new CheckField(new Point(12, y), Controls, checkField);
                    y += fields[i].Height;
                }
            }
            // Right padding the width of a vertical scroll bar keeps the fields clear of the bar
            // that AutoScroll can show.
            this.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
        }

        /// <summary>
        /// Обновление полей.
        /// </summary>
        public void UpdateData(S433Data data)
        {
            // Edit and check fields receive the raw stored value for their Data name.
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].DataField.GetType() == typeof(EditFieldData))
                {
                    EditFieldData edf = (EditFieldData)fields[i].DataField;
                    fields[i].UpdateData(data.Value(edf.Data));
                }
                if (fields[i].DataField.GetType() == typeof(ComboFieldData))
                {
                    ComboFieldData edf = (ComboFieldData)fields[i].DataField;
                    // Combo data is stored as a key, so the device value is looked up in the
                    // combo's Values to get the text to display.
                    fields[i].UpdateData(edf.Values.Value(data.Value(edf.Data)));
                }
                if (fields[i].DataField.GetType() == typeof(CheckFieldData))
                {
                    CheckFieldData edf = (CheckFieldData)fields[i].DataField;
                    fields[i].UpdateData(data.Value(edf.Data));
                }
            }
        }

        /// <summary>
        /// Заполнение массива данных
        /// </summary>
        /// <returns></returns>
        public DataValueArray GetData()
        {
            DataValueArray dva = new DataValueArray();
            for (int i = 0; i < fields.Length; i++)
            {
                // Display text from the field; for combo fields the loop below turns it back into
                // a key.
                string value = fields[i].GetData();
                // The whole group is searched by Name, and each combo item with this field's name
                // converts the value through GetKey.
                for (int j = 0; j < dataGroup.Count; j++)
                {
                    if (dataGroup.Get(j).Name == fields[i].DataField.Name &&
                        dataGroup.Get(j).GetType() == typeof(ComboFieldData))
                    {
                        ComboFieldData cfd = (ComboFieldData)dataGroup.Get(j);
                        value = cfd.GetKey(value);
                    }
                }
                // Blank values are left out, so the result can hold fewer entries than there are
                // fields. Add replaces an entry that has the same key, so two fields with one Data
                // name keep only the later value.
                if (value.Length > 0)
                    dva.Add(value, fields[i].DataField.Data);
            }
            return dva;
        }

        /// <summary>
        /// Блокировка групп данных
        /// </summary>
        public void BlockAll()
        {
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].BlockAll();
            }
        }

        /// <summary>
        /// Разблокировка групп данных
        /// </summary>
        public void UnblockAll()
        {
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].UnblockAll();
            }
        }

    }
}
