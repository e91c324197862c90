using System;

namespace S433_Setup.Common
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO;

    /// <summary>
    /// An ordered list of key/value pairs with unique keys. Order is kept for sending and for
    /// saving files.
    /// </summary>
    public class DataValueArray
    {
        /// <summary>
        /// Внутренняя переменная.
        /// </summary>
        private List<DataValue> values = new List<DataValue>();

        /// <summary>
        /// Добавляем новое значение.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        public void Add(string value, string key)
        {
            Add(new DataValue(key, value));
        }

        /// <summary>
        /// Добавляем значение.
        /// </summary>
        /// <param name="data"></param>
        public void Add(DataValue data)
        {
            // Adding a key that already exists replaces the value in place and keeps its position.
            // Keys never appear twice.
            int index = GetIndex(data.Key);
            if (index != -1)
            {
                values[index] = data;
            }
            else
            {
            values.Add(data);
            }
        }

        /// <summary>
        /// Добавим все значения из другого массива.
        /// </summary>
        /// <param name="dataValueArray"></param>
        public void Add(DataValueArray dataValueArray)
        {
            // Values from the other array override matching keys, and new keys are appended in
            // their order.
            for (int i = 0; i < dataValueArray.Count; i++)
            {
                DataValue data = dataValueArray.Get(i);
                Add(data);
            }
        }

        /// <summary>
        /// Удаление значения.
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            int index = GetIndex(key);
            if (index != -1)
                values.RemoveAt(index);
        }

        /// <summary>
        /// Получить значение.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Value(string key)
        {
            foreach (DataValue d in values)
            {
                if (d.Key == key)
                    return d.Value;
            }
            // A missing key gives an empty string, which callers cannot tell apart from a stored
            // empty value.
            return "";
        }

        /// <summary>
        /// Получить номер элемента.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetIndex(string key)
        {
            // Linear search, so Add is O(n) and filling an array is O(n²). Lists here are short.
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i].Key == key)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Получить значение по индексу.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DataValue Get(int index)
        {
            return values[index];
        }

        /// <summary>
        /// Количество.
        /// </summary>
        public int Count
        {
            get { return values.Count; }
        }

        /// <summary>
        /// Наличие по ключу.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Contains(string key)
        {
            return (GetIndex(key) != -1);
        }

        /// <summary>
        /// Приведение профильной записи в нужный вид.
        /// </summary>
        /// <returns></returns>
        public string ToProfileString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                // One entry per line with CRLF endings. OpenFile reads the same layout back line
                // by line.
                sb.Append(values[i].ToProfileString());
                sb.Append("\r\n");
            }
            return sb.ToString();           
        }

        /// <summary>
        /// Запись на диск.
        /// </summary>
        /// <param name="filePath">Файл для записи.</param>
        /// <returns></returns>
        public bool SaveToFile(string filePath)
        {
            try
            {
                // Overwrites any existing file.
                File.WriteAllText(filePath, ToProfileString());
            }
            catch (Exception e)
            {
                // Errors are shown to the user in a message box and are not thrown to the caller.
                MessageBox.Show(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Читаем файл.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool OpenFile(string filePath)
        {
            try
            {
                string[] s = File.ReadAllLines(filePath);
                foreach (string si in s)
                {
                    // Lines that FromProfileString cannot parse return null and are skipped.
                    // Repeated keys keep the last value.
                    DataValue dv = DataValue.FromProfileString(si);
                    if (dv != null)
                        Add(dv);
                }
            }
            catch (Exception e)
            {
                // If reading fails partway, the entries added before the error stay in the array.
                MessageBox.Show(e.ToString());
                return false;
            }
            return true;
        }
    }
}
