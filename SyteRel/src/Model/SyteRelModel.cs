#nullable disable




#region
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

using Gluon.Core;
using Gluon.Model;
#endregion
namespace SyteRel.Model
{
/// <summary>
/// <para>Data Access Model for model SyteRelModel.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
[SuppressMessage ("ReSharper", "UnusedMember.Global")]
public class SyteRelModel : ModelBuilder
   

 {
    public virtual SyteRelModel ConfigureEntities()
    {
      ConfigureEntity<BlissDevice>(builder => new BlissDeviceConfiguration().ConfigureEntity(builder));
       ConfigureEntity<BlissDeviceUpdate>(builder => new BlissDeviceUpdateConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Configuration>(builder => new ConfigurationConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Device>(builder => new DeviceConfiguration().ConfigureEntity(builder));
       ConfigureEntity<DeviceUpdate>(builder => new DeviceUpdateConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Key>(builder => new KeyConfiguration().ConfigureEntity(builder));
       ConfigureEntity<KeyCounter>(builder => new KeyCounterConfiguration().ConfigureEntity(builder));
       ConfigureEntity<KeyUpdate>(builder => new KeyUpdateConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Plant>(builder => new PlantConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Remote>(builder => new RemoteConfiguration().ConfigureEntity(builder));
       ConfigureEntity<RemoteUpdate>(builder => new RemoteUpdateConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Room>(builder => new RoomConfiguration().ConfigureEntity(builder));
       ConfigureEntity<RoomRemote>(builder => new RoomRemoteConfiguration().ConfigureEntity(builder));
       ConfigureEntity<RoomRemoteUpdate>(builder => new RoomRemoteUpdateConfiguration().ConfigureEntity(builder));
       ConfigureEntity<Scenario>(builder => new ScenarioConfiguration().ConfigureEntity(builder));
       ConfigureEntity<ScenarioUpdate>(builder => new ScenarioUpdateConfiguration().ConfigureEntity(builder));
       ConfigureEntity<VirtualButton>(builder => new VirtualButtonConfiguration().ConfigureEntity(builder));
      return this;
    }

 }
}
