/*
 * Stores IP addresses as their string form and parses that text back with IPAddress.Parse, which
 * throws FormatException when the text is not an address. A null value is written as DBNull, and a
 * DBNull column reads as null.
 */
using System;
using System.Data;
using System.Net;
using Gluon.Model;

namespace Gluon.Sqlite.Internal
{
    public sealed class SqliteIPAddressAdapter : IPropertyAdapter<IPAddress>, IPropertyAdapter
    {
        public Type PropertyType => typeof(IPAddress);

        public IPAddress ReadFromBackend(IDataReader record, int index)
        {
            if (record.IsDBNull(index))
                return null;
            else
                return IPAddress.Parse(record.GetValue(index).ToString());
        }

        public void WriteToParameter(object value, IDataParameter parameter)
        {
            parameter.DbType = DbType.String;
            parameter.Value = value?.ToString() ?? (object)DBNull.Value;
        }

        
    }
}
