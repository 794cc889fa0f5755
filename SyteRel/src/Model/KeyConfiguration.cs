namespace SyteRel.Model 
{
    using System;
    using System.CodeDom.Compiler;
    using Gluon.Model;

    [GeneratedCode("Gluon", "2.0")]
    internal class KeyConfiguration 
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<Key> builder) 
        {
            builder.BackendName("keys");
            // Id
            builder.PrimaryKey(e=>e.Id);
            builder.Property(e=>e.Id).BackendName("id").Required(true);
            // Type
            builder.Property(e=>e.Type).BackendName("type");
            // DeviceId
            builder.Property(e=>e.DeviceId).BackendName("device_id");
            // DeviceButtonId
            builder.Property(e=>e.DeviceButtonId).BackendName("device_button_id");
            // VirtualButtonId
            builder.Property(e=>e.VirtualButtonId).BackendName("virtual_button_id");
            // ScenarioId
            builder.Property(e=>e.ScenarioId).BackendName("scenario_id");
            // Secret
            builder.Property(e=>e.Secret).BackendName("secret");
            // LastSave
            builder.Property(e=>e.LastSave).BackendName("last_save");
            // Channel
            builder.Property(e=>e.Channel).BackendName("channel");
            // Button
            builder.Property(e=>e.Button).BackendName("button");
            // Index
            builder.Property(e=>e.Index).BackendName("index");
            this.OnConfigureEntity(builder);
        }

        private void OnConfigureEntity(MetaEntityBuilder<Key> builder) 
        {
            builder.Property(i => i.Counter).BackendName("counter").BackendGeneratedOnly(true);
            builder.Property(i => i.Handle).Ignore(true);
            builder.Property(i => i.IsVolatile).Ignore(true);
        }
    }
}
