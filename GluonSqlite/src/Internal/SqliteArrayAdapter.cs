/*
 * Stores arrays of TElement in one text column as a semicolon-separated list, and reads them back
 * by splitting the text and converting each item. Null elements are written as the literal NULL
 * and read back as default(TElement). For string arrays this means a real element "NULL" also
 * comes back as null.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Gluon.Model;

namespace Gluon.Sqlite.Internal
{
    public sealed class SqliteArrayAdapter<TElement> : IPropertyAdapter<TElement[]>, IPropertyAdapter
    {
        /// <summary>
        /// Reading splits on ';' only, the same separator that writing uses.
        /// </summary>
        private static readonly char[] arraySplitChars = [';'];

        public Type PropertyType => typeof(TElement[]);

        public TElement[] ReadFromBackend(IDataReader record, int index)
        {
            if (record.IsDBNull(index))
                return null;
            else
            {
                try
                {
                    // An empty array is written as an empty string and read back as an empty array.
                    var text = record.GetValue(index).ToString();
                    if (text.Length == 0)
                        return Array.Empty<TElement>();
                    return text.Split(arraySplitChars).Select(i => i == "NULL" ? default(TElement) : (TElement)Convert.ChangeType(i, typeof(TElement))).ToArray();
                }
                catch (Exception e)
                {
                    // Every conversion failure is wrapped with the column index and the reported
                    // field type, and the message text is the same for every element type.
                    throw new InvalidCastException(
                        $"can't convert column {index} to {nameof(StringArray)}: {record.GetFieldType(index)}", e);
                }
            }
        }

        public void WriteToParameter(object value, IDataParameter parameter)
        {
            parameter.DbType = DbType.String;
            if (value != null)
            {                
                var str = new StringBuilder();
                var arr = (Array)value;              
                for (int i = 0; i < arr.Length; i++)
                {
                    var item = arr.GetValue(i);
                    if(i>0)
                       str.Append(';');
                    str.Append(item?.ToString() ?? "NULL");
                }
                parameter.Value = str.ToString();
            }
            else
            {
                parameter.Value = DBNull.Value;
            }
        }
    }
}
