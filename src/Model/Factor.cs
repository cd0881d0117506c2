using Microsoft.FSharp.Core;

namespace ISADotNet
{
    /// <summary>
    /// A study factor: its name, which may be None, and the ontology annotation of its type.
    /// </summary>
    public sealed class Factor
    {
        public FSharpOption<string> nr { get; }

        public OntologyAnnotation Annotation { get; }

        public Factor(FSharpOption<string> nr, OntologyAnnotation annotation)
        {
            this.nr = nr;
            this.Annotation = annotation;
        }

        public string GetNameWithNumber => this.Annotation.GetNameWithNumber;
    }
}
