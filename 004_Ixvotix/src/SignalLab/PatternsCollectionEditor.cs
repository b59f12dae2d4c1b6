/*
 * Editor for a Patterns collection of PatternItem entries, built entirely on the base editor.
 */
namespace Ixvotix.SignalLab
{
    public class PatternsCollectionEditor : Vcl.VCLCustomCollectionEditor<Ixvotix.SignalLab.Patterns, Ixvotix.SignalLab.PatternItem>
    {
        public PatternsCollectionEditor( System.Type type ) : base( type) {}
    }
}
