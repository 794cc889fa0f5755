/*
 * Row shape for rows read from sqlite_master; the property names match that table's columns so
 * results map by name.
 */
using Gluon.Model;

namespace Gluon.Sqlite
{
    internal class SqliteMasterPragma
    {
        //type name tbl_name rootpage sql
        public string type { get; set; }
        public string name { get; set; }
        public string tbl_name { get; set; }
        public string sql { get; set; }
        public int rootpage { get; set; }        
    }
}
