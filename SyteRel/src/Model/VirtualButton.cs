#nullable disable

#region
using System.CodeDom.Compiler;
#endregion

namespace SyteRel.Model
{

/// <summary>
/// <para>Entity VirtualButton.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
public class VirtualButton
{
    public string Id { get; set; }

    public string PlantId { get; set; }

    public string Type { get; set; }

    public string Name { get; set; }

    public byte[] Secret { get; set; }

    public string LastSave { get; set; }
}
}
