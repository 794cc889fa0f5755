namespace SyteRel.Model 
{
    using System;
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    public class Scenario : GarlaVia.IScenario 
    {
        public string Handle 
        { 
            get
            {
                return this.Id;
            }
        }

        public string Id 
        {
            get;
            set;
        }

        public string DeviceId 
        {
            get;
            set;
        }

        public string Type 
        {
            get;
            set;
        }

        public string Name 
        {
            get;
            set;
        }

        public string Configuration 
        {
            get;
            set;
        }

        public string LastSave 
        {
            get;
            set;
        }

        public int? Index 
        {
            get;
            set;
        }
    }
}
