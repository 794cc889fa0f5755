#nullable disable

#region
using System.CodeDom.Compiler;
#endregion

namespace SyteRel.Model
{

/// <summary>
/// <para>Entity RoomRemoteUpdate.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
public class RoomRemoteUpdate
{
    public string RemoteId { get; set; }

    public string RoomId { get; set; }
}
}
