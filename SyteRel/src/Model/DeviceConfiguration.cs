namespace SyteRel.Model 
{
    using System;
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    internal class DeviceConfiguration 
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<Device> builder) 
        {
            builder.BackendName("devices");
            // Id
            builder.PrimaryKey(e=>e.Id);
            builder.Property(e=>e.Id).BackendName("id").Required(true);
            // Tag
            builder.Property(e=>e.Tag).BackendName("tag");
            // PlantId
            builder.Property(e=>e.PlantId).BackendName("plant_id");
            // Address
            builder.Property(e=>e.Address).BackendName("address");
            // Data
            builder.Property(e=>e.Data).BackendName("data");
            // Configuration
            builder.Property(e=>e.Configuration).BackendName("configuration");
            // LastSave
            builder.Property(e=>e.LastSave).BackendName("last_save");
            // GatewayId
            builder.Property(e=>e.GatewayId).BackendName("gateway_id");
            // FirmwareVersion
            builder.Property(e=>e.FirmwareVersion).BackendName("firmware_version").Required(true);
            // Flags
            builder.Property(e=>e.Flags).BackendName("flags");
            // Name
            builder.Property(e=>e.Name).BackendName("name");
            this.OnConfigureEntity(builder);
        }

        private void OnConfigureEntity(MetaEntityBuilder<Device> builder) 
        {
            builder.Property(i => i.GatewayHandle).Ignore(true);
            builder.Property(i => i.Handle).Ignore(true);
        }
    }
}
