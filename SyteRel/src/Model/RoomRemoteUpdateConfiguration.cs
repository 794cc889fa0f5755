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
/// <para>Configuration for entity RoomRemoteUpdate.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
[SuppressMessage ("ReSharper", "UnusedMember.Global")]
internal class RoomRemoteUpdateConfiguration

#nullable disable
{
    public virtual void ConfigureEntity(MetaEntityBuilder<RoomRemoteUpdate> builder)

    {
        builder.BackendName("rooms_remotes_updates");
        builder.PrimaryKey(e => new { e.RemoteId, e.RoomId });
        builder.Property(e => e.RemoteId).BackendName("remote_id");
        builder.Property(e => e.RoomId).BackendName("room_id");
    }
}
}
