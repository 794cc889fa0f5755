#nullable disable

#region
using System.CodeDom.Compiler;
#endregion

namespace SyteRel.Model
{

/// <summary>
/// <para>Entity RemoteUpdate.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
public class RemoteUpdate
{
    public string Id { get; set; }

    public string DeviceId { get; set; }

    public string BlissDeviceId { get; set; }

    public int? DeviceChannel { get; set; }

    public int? ChannelsCount { get; set; }

    public int? ButtonsCount { get; set; }

    public string Name1 { get; set; }

    public string Icon1 { get; set; }

    public string Name2 { get; set; }

    public string Icon2 { get; set; }
}
}
