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
/// <para>Configuration for entity RemoteUpdate.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
[SuppressMessage ("ReSharper", "UnusedMember.Global")]
internal class RemoteUpdateConfiguration

#nullable disable
{
    public virtual void ConfigureEntity(MetaEntityBuilder<RemoteUpdate> builder)

    {
        builder.BackendName("remotes_updates");
        builder.PrimaryKey(e => e.Id);
        builder.Property(e => e.Id).BackendName("id").Required(true)/*notnull*/;
        builder.Property(e => e.DeviceId).BackendName("device_id");
        builder.Property(e => e.BlissDeviceId).BackendName("bliss_device_id");
        builder.Property(e => e.DeviceChannel).BackendName("device_channel");
        builder.Property(e => e.ChannelsCount).BackendName("channels_count");
        builder.Property(e => e.ButtonsCount).BackendName("buttons_count");
        builder.Property(e => e.Name1).BackendName("name1");
        builder.Property(e => e.Icon1).BackendName("icon1");
        builder.Property(e => e.Name2).BackendName("name2");
        builder.Property(e => e.Icon2).BackendName("icon2");
    }
}
}
