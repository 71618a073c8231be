// Stand-in for the CAD's own objects that rensato.rxw reads and changes (areas, tags, internal references and
// their definitions), and for its host services, each holding the kind and properties the host's calls answer from.
using Teigha.DatabaseServices;

namespace CadHost
{
    public enum AreaKind { ByRegion, Constant, Feature, Annotative, Mixed, View, Sheet }

    public enum TagKind { Plain, OIInterval, Cell }

    public class RxArea : Entity
    {
        public AreaKind Kind { get; set; }
    }

    public class RxTag : Entity
    {
        public TagKind Kind { get; set; }
    }

    public class RxInternalReference : Entity
    {
        public ObjectId DefinitionId { get; set; }
        public double Rotation { get; set; }
        public bool DrawAnno { get; set; }
        public bool UseRefColor { get; set; }
        public bool HasFilter { get; set; }
        public bool FilterOn { get; set; }
    }

    public class RxInternalReferenceDefinition : DBObject
    {
        public int InsertUnits { get; set; }
        public bool AnyScale { get; set; }
        public bool Explodable { get; set; } = true;
        public double IRefRatio { get; set; } = 1.0;
        public bool WithoutIRef { get; set; }
        public bool ColorByLayer { get; set; }
        public bool ShowInvisible { get; set; }
    }

    /// <summary>The host application's services: the drawing the user works in.</summary>
    public sealed class Services : Teigha.Runtime.RXObject
    {
        public Database WorkingDatabase { get; set; }
    }
}
