#nullable disable

#region
using System.CodeDom.Compiler;
#endregion

namespace SyteRel.Model
{

/// <summary>
/// <para>Entity Room.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
public class Room
{
    public string Id { get; set; }

    public string PlantId { get; set; }

    public string Name { get; set; }

    public string Icon { get; set; }

    public string Color { get; set; }
}
}
