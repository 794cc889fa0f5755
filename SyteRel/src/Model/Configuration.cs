namespace SyteRel.Model 
{
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    public class Configuration 
    {
        public const string ConfigurationPrimaryKey = "cd037332-55d4-4ab1-9ac5-d3ac669aeec8";

        public string Id 
        {
            get;
            set;
        }

        public int? SchemaVersion 
        {
            get;
            set;
        }

        public string CurrentPlantId 
        {
            get;
            set;
        }

        public string UserId 
        {
            get;
            set;
        }
    }
}
