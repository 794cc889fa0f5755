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
/// <para>Configuration for entity RoomRemote.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
[SuppressMessage ("ReSharper", "UnusedMember.Global")]
internal class RoomRemoteConfiguration

#nullable disable
{
    public virtual void ConfigureEntity(MetaEntityBuilder<RoomRemote> builder)

    {
        builder.BackendName("rooms_remotes");
        builder.PrimaryKey(e => new { e.RemoteId, e.RoomId });
        builder.Property(e => e.RemoteId).BackendName("remote_id");
        builder.Property(e => e.RoomId).BackendName("room_id");
    }
}
}
