namespace SyteRel.Model 
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    public class DeviceUpdate : GarlaVia.IDevice 
    {
        public string Handle 
        { 
            get
            {
                return this.Id;
            }
        }

        public string GatewayHandle 
        { 
            get
            {
                return this.GatewayId;
            }
        }

        public byte[] Data 
        { 
            get
            {
                return null;
            }
        }

        public int FirmwareVersion 
        { 
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Converts the handle to bytes.
        /// </summary>
        public byte[] GetHandleBytes()
        {
            var handle = this.Handle;
            if (handle == null)
            {
                return null;
            }
            return System.Guid.Parse(handle).ToByteArray();
        }

        /// <summary>
        /// Converts the address to bytes.
        /// </summary>
        public byte[] GetAddressBytes()
        {
            var address = this.Address;
            if (address == null)
            {
                return null;
            }
            return address.Split(':').Select(x => Convert.ToByte(x, 16)).ToArray();
        }

        public string Id 
        {
            get;
            set;
        }

        public string Tag 
        {
            get;
            set;
        }

        public string PlantId 
        {
            get;
            set;
        }

        public string Address 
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

        public string GatewayId 
        {
            get;
            set;
        }

        public string Name 
        {
            get;
            set;
        }
    }
}
