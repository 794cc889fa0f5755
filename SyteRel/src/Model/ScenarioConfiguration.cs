namespace SyteRel.Model 
{
    using System;
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    internal class ScenarioConfiguration 
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<Scenario> builder) 
        {
            builder.BackendName("scenarios");
            // Id
            builder.PrimaryKey(e=>e.Id);
            builder.Property(e=>e.Id).BackendName("id").Required(true);
            // DeviceId
            builder.Property(e=>e.DeviceId).BackendName("device_id");
            // Type
            builder.Property(e=>e.Type).BackendName("type");
            // Name
            builder.Property(e=>e.Name).BackendName("name");
            // Configuration
            builder.Property(e=>e.Configuration).BackendName("configuration");
            // LastSave
            builder.Property(e=>e.LastSave).BackendName("last_save");
            // Index
            builder.Property(e=>e.Index).BackendName("index");
            this.OnConfigureEntity(builder);
        }

        private void OnConfigureEntity(MetaEntityBuilder<Scenario> builder) 
        {
            builder.Property(i => i.Handle).Ignore(true);
        }
    }
}
