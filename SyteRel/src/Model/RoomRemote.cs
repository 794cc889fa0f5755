#nullable disable

#region
using System.CodeDom.Compiler;
#endregion

namespace SyteRel.Model
{

/// <summary>
/// <para>Entity RoomRemote.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
public class RoomRemote
{
    public string RemoteId { get; set; }

    public string RoomId { get; set; }
}
}
