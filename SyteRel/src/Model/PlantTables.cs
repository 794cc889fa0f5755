using System;
using System.CodeDom.Compiler;
using System.Linq;
using Gluon.Model;

namespace SyteRel.Model
{
    [GeneratedCode("Gluon", "2.0")]
    public class BlissDevice
    {
        public string PlantId {get; set;}

        public string Id {get; set;}

        public string SerialNumber {get; set;}

        public string Name {get; set;}

        public string LastHardwareUpdate {get; set;}

        public string LastUpdate {get; set;}

        public bool? IsPendingConnection {get; set;}

        public string Tz {get; set;}

        public string Tag {get; set;}

        public string GatewayId {get; set;}

        public string Channel {get; set;}

        public string Secret {get; set;}

        public string Status {get; set;}

        public string Pin {get; set;}

        public string Settings {get; set;}

        public string History {get; set;}

        public string Schedules {get; set;}

        public string Measures {get; set;}
    }

    [GeneratedCode("Gluon", "2.0")]
    internal class BlissDeviceConfiguration
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<SyteRel.Model.BlissDevice> builder)
        {
            builder.BackendName("bliss_devices");
            builder.PrimaryKey((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Id));
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.PlantId)).BackendName("plant_id");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Id)).BackendName("id").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.SerialNumber)).BackendName("serial_number").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Name)).BackendName("name");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.LastHardwareUpdate)).BackendName("last_hardware_update");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.LastUpdate)).BackendName("last_update");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, bool?>>)((e) => e.IsPendingConnection)).BackendName("is_pending_connection");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Tz)).BackendName("tz");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Tag)).BackendName("tag");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.GatewayId)).BackendName("gateway_id");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Channel)).BackendName("channel");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Secret)).BackendName("secret");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Status)).BackendName("status");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Pin)).BackendName("pin");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Settings)).BackendName("settings");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.History)).BackendName("history");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Schedules)).BackendName("schedules");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDevice, string>>)((e) => e.Measures)).BackendName("measures");
        }
    }

    [GeneratedCode("Gluon", "2.0")]
    public class BlissDeviceUpdate
    {
        public string PlantId {get; set;}

        public string Id {get; set;}

        public string SerialNumber {get; set;}

        public string Name {get; set;}

        public string LastHardwareUpdate {get; set;}

        public string LastUpdate {get; set;}

        public bool? IsPendingConnection {get; set;}

        public string Tz {get; set;}

        public string Tag {get; set;}

        public string GatewayId {get; set;}

        public string Channel {get; set;}

        public string Secret {get; set;}

        public string Status {get; set;}

        public string Pin {get; set;}

        public string Settings {get; set;}

        public string History {get; set;}

        public string Schedules {get; set;}
    }

    [GeneratedCode("Gluon", "2.0")]
    internal class BlissDeviceUpdateConfiguration
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<SyteRel.Model.BlissDeviceUpdate> builder)
        {
            builder.BackendName("bliss_devices_updates");
            builder.PrimaryKey((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Id));
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.PlantId)).BackendName("plant_id");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Id)).BackendName("id").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.SerialNumber)).BackendName("serial_number");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Name)).BackendName("name");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.LastHardwareUpdate)).BackendName("last_hardware_update");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.LastUpdate)).BackendName("last_update");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, bool?>>)((e) => e.IsPendingConnection)).BackendName("is_pending_connection");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Tz)).BackendName("tz");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Tag)).BackendName("tag");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.GatewayId)).BackendName("gateway_id");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Channel)).BackendName("channel");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Secret)).BackendName("secret");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Status)).BackendName("status");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Pin)).BackendName("pin");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Settings)).BackendName("settings");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.History)).BackendName("history");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.BlissDeviceUpdate, string>>)((e) => e.Schedules)).BackendName("schedules");
        }
    }

    [GeneratedCode("Gluon", "2.0")]
    internal class ConfigurationConfiguration
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<SyteRel.Model.Configuration> builder)
        {
            builder.BackendName("configuration");
            builder.PrimaryKey((System.Linq.Expressions.Expression<Func<SyteRel.Model.Configuration, string>>)((e) => e.Id));
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Configuration, string>>)((e) => e.Id)).BackendName("id").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Configuration, int?>>)((e) => e.SchemaVersion)).BackendName("schema_version");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Configuration, string>>)((e) => e.CurrentPlantId)).BackendName("current_plant_id");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Configuration, string>>)((e) => e.UserId)).BackendName("user_id");
        }
    }

    [GeneratedCode("Gluon", "2.0")]
    public class KeyCounter
    {
        public string KeyId {get; set;}

        public int? Counter {get; set;}
    }

    [GeneratedCode("Gluon", "2.0")]
    internal class KeyCounterConfiguration
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<SyteRel.Model.KeyCounter> builder)
        {
            builder.BackendName("keys_counters");
            builder.PrimaryKey((System.Linq.Expressions.Expression<Func<SyteRel.Model.KeyCounter, string>>)((e) => e.KeyId));
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.KeyCounter, string>>)((e) => e.KeyId)).BackendName("key_id").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.KeyCounter, int?>>)((e) => e.Counter)).BackendName("counter");
        }
    }

    [GeneratedCode("Gluon", "2.0")]
    public class KeysCounters
    {
        public string KeyId {get; set;}

        public int? Counter {get; set;}
    }

    [GeneratedCode("Gluon", "2.0")]
    internal class KeysCountersConfiguration
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<SyteRel.Model.KeysCounters> builder)
        {
            builder.BackendName("keys_counters");
            builder.PrimaryKey((System.Linq.Expressions.Expression<Func<SyteRel.Model.KeysCounters, string>>)((e) => e.KeyId));
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.KeysCounters, string>>)((e) => e.KeyId)).BackendName("key_id").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.KeysCounters, int?>>)((e) => e.Counter)).BackendName("counter");
        }
    }

    [GeneratedCode("Gluon", "2.0")]
    public class Plant
    {
        public string PlantId {get; set;}

        public string Name {get; set;}

        public string LastSave {get; set;}

        public int? ClientSerial {get; set;}

        public int? IsActive {get; set;}

        public int? Version {get; set;}

        public string Role {get; set;}

        public string AccessPolicy {get; set;}

        public string AccessTo {get; set;}

        public string AccessFrom {get; set;}

        public int? HomeSettingsVersion {get; set;}

        public int? PlantUpdateVersion {get; set;}

        public string Address1 {get; set;}

        public string Address2 {get; set;}

        public string Zip {get; set;}

        public string City {get; set;}

        public string Country {get; set;}

        public double? Lat {get; set;}

        public double? Lng {get; set;}

        public bool? AutowayEnabled {get; set;}

        public int? AutowayRange {get; set;}

        public string Timezone {get; set;}
    }

    [GeneratedCode("Gluon", "2.0")]
    internal class PlantConfiguration
    {
        public virtual void ConfigureEntity(MetaEntityBuilder<SyteRel.Model.Plant> builder)
        {
            builder.BackendName("plants");
            builder.PrimaryKey((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.PlantId));
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.PlantId)).BackendName("plant_id").Required(true);
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Name)).BackendName("name");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.LastSave)).BackendName("last_save");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, int?>>)((e) => e.ClientSerial)).BackendName("client_serial");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, int?>>)((e) => e.IsActive)).BackendName("is_active");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, int?>>)((e) => e.Version)).BackendName("version");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Role)).BackendName("role");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.AccessPolicy)).BackendName("access_policy");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.AccessTo)).BackendName("access_to");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.AccessFrom)).BackendName("access_from");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, int?>>)((e) => e.HomeSettingsVersion)).BackendName("home_settings_version");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, int?>>)((e) => e.PlantUpdateVersion)).BackendName("plant_update_version");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Address1)).BackendName("address_1");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Address2)).BackendName("address_2");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Zip)).BackendName("zip");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.City)).BackendName("city");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Country)).BackendName("country");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, double?>>)((e) => e.Lat)).BackendName("lat");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, double?>>)((e) => e.Lng)).BackendName("lng");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, bool?>>)((e) => e.AutowayEnabled)).BackendName("autoway_enabled");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, int?>>)((e) => e.AutowayRange)).BackendName("autoway_range");
            builder.Property((System.Linq.Expressions.Expression<Func<SyteRel.Model.Plant, string>>)((e) => e.Timezone)).BackendName("timezone");
        }
    }

    [GeneratedCode("Gluon", "2.0")]
    public class Remote
    {
        public string Id {get; set;}

        public string DeviceId {get; set;}

        public int? DeviceChannel {get; set;}

        public int? ChannelsCount {get; set;}

        public int? ButtonsCount {get; set;}

        public string VirtualButtonId {get; set;}

        public string BlissDeviceId {get; set;}

        public string Name1 {get; set;}

        public string Icon1 {get; set;}

        public string Name2 {get; set;}

        public string Icon2 {get; set;}
    }
}
