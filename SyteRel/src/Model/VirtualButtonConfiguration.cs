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
/// <para>Configuration for entity VirtualButton.</para>
/// 
/// </summary>
[GeneratedCode("Gluon", "2.0")]
[SuppressMessage ("ReSharper", "UnusedMember.Global")]
internal class VirtualButtonConfiguration

#nullable disable
{
    public virtual void ConfigureEntity(MetaEntityBuilder<VirtualButton> builder)

    {
        builder.BackendName("virtual_buttons");
        builder.PrimaryKey(e => e.Id);
        builder.Property(e => e.Id).BackendName("id").Required(true)/*notnull*/;
        builder.Property(e => e.PlantId).BackendName("plant_id");
        builder.Property(e => e.Type).BackendName("type");
        builder.Property(e => e.Name).BackendName("name");
        builder.Property(e => e.Secret).BackendName("secret");
        builder.Property(e => e.LastSave).BackendName("last_save");
    }
}
}
