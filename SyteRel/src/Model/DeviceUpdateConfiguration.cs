namespace SyteRel.Model 
{
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    internal class DeviceUpdateConfiguration 
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<DeviceUpdate> builder) 
        {
            builder.BackendName("devices_updates");
            // Id
            builder.PrimaryKey(e=>e.Id);
            builder.Property(e=>e.Id).BackendName("id").Required(true);
            // Tag
            builder.Property(e=>e.Tag).BackendName("tag");
            // PlantId
            builder.Property(e=>e.PlantId).BackendName("plant_id");
            // Address
            builder.Property(e=>e.Address).BackendName("address");
            // Configuration
            builder.Property(e=>e.Configuration).BackendName("configuration");
            // LastSave
            builder.Property(e=>e.LastSave).BackendName("last_save");
            // GatewayId
            builder.Property(e=>e.GatewayId).BackendName("gateway_id");
            // Name
            builder.Property(e=>e.Name).BackendName("name");
            this.OnConfigureEntity(builder);
        }

        private void OnConfigureEntity(MetaEntityBuilder<DeviceUpdate> builder) 
        {
            builder.Property(i => i.GatewayHandle).Ignore(true);
            builder.Property(i => i.Handle).Ignore(true);
        }
    }
}
