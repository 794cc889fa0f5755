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
/// <para>Configuration for entity Room.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
[SuppressMessage ("ReSharper", "UnusedMember.Global")]
internal class RoomConfiguration

#nullable disable
{
    public virtual void ConfigureEntity(MetaEntityBuilder<Room> builder)

    {
        builder.BackendName("rooms");
        builder.PrimaryKey(e => e.Id);
        builder.Property(e => e.Id).BackendName("id").Required(true)/*notnull*/;
        builder.Property(e => e.PlantId).BackendName("plant_id");
        builder.Property(e => e.Name).BackendName("name");
        builder.Property(e => e.Icon).BackendName("icon");
        builder.Property(e => e.Color).BackendName("color");
    }
}
}
