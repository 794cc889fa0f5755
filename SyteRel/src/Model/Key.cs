namespace SyteRel.Model 
{
    using System;
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    public class Key : GarlaVia.IKey 
    {
        public string Handle 
        { 
            get
            {
                return this.Id;
            }
        }

        public bool IsVolatile 
        { 
            get
            {
                return false;
            }
        }

        public int Counter 
        {
            get;
            set;
        }

        int GarlaVia.IKey.Index
        { 
            get
            {
                return this.Index.GetValueOrDefault();
            }
        }

        public string Id 
        {
            get;
            set;
        }

        public string Type 
        {
            get;
            set;
        }

        public string DeviceId 
        {
            get;
            set;
        }

        public string DeviceButtonId 
        {
            get;
            set;
        }

        public string VirtualButtonId 
        {
            get;
            set;
        }

        public string ScenarioId 
        {
            get;
            set;
        }

        public byte[] Secret 
        {
            get;
            set;
        }

        public string LastSave 
        {
            get;
            set;
        }

        public int? Channel 
        {
            get;
            set;
        }

        public int? Button 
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
