using Gluon.Model;

namespace Gluon.Sqlite
{
    internal class SqliteColumnPragma
    {
        //cid name type dflt_value notnull pk
        public int cid { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string dflt_value { get; set; }
        public bool notnull { get; set; }
        public bool pk { get; set; }        
    }
}
