namespace ISADotNet
{
    /// <summary>
    /// An attribute of a material, named by an ontology annotation.
    /// </summary>
    public sealed class MaterialAttribute
    {
        public OntologyAnnotation Annotation { get; }

        public MaterialAttribute(OntologyAnnotation annotation)
        {
            this.Annotation = annotation;
        }

        public string GetName => this.Annotation.NameText;

        public string NameText => this.Annotation.NameText;

        public string GetNameWithNumber => this.Annotation.GetNameWithNumber;
    }
}
