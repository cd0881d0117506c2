using System;
using System.Collections;
using Comparers;
using Microsoft.FSharp.Core;

namespace ISADotNet
{
    /// <summary>
    /// An ontology term: its name, the term source and accession that identify it, and an
    /// optional number. Equal, ordered and hashed by value over these fields.
    /// </summary>
    public sealed record OntologyAnnotation(AnnotationValue Name, string TermSource, string TermAccession, FSharpOption<string> Number)
        : IStructuralComparable, IStructuralEquatable
    {
        public string NameText => AnnotationValue.toString(this.Name);

        public string NameAsString => this.NameText;

        /// <summary>
        /// The name text followed by the number, or the name text alone when there is none.
        /// </summary>
        public string GetNameWithNumber => this.Number != null ? this.NameText + this.Number.Value : this.NameText;

        public string NameAsStringWithNumber => this.GetNameWithNumber;

        public static Tuple<string, string, string> toString(OntologyAnnotation oa)
        {
            return Tuple.Create(oa.NameText, oa.TermSource, oa.TermAccession);
        }

        /// <summary>
        /// Name through OntologyComparison.CompareAnnotationValues, then TermSource and
        /// TermAccession ordinally, then Number with the caller's comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            OntologyAnnotation other = (OntologyAnnotation)obj;
            int nameResult = OntologyComparison.CompareAnnotationValues(this.Name, other.Name, null);
            if (nameResult != 0)
            {
                return nameResult;
            }
            int sourceResult = string.CompareOrdinal(this.TermSource, other.TermSource);
            if (sourceResult != 0)
            {
                return sourceResult;
            }
            int accessionResult = string.CompareOrdinal(this.TermAccession, other.TermAccession);
            if (accessionResult != 0)
            {
                return accessionResult;
            }
            return comp.Compare(this.Number, other.Number);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is OntologyAnnotation other
                && comp.Equals(this.Name, other.Name)
                && string.Equals(this.TermSource, other.TermSource)
                && string.Equals(this.TermAccession, other.TermAccession)
                && comp.Equals(this.Number, other.Number);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return HashCode.Combine(comp.GetHashCode(this.Name), this.TermSource, this.TermAccession, comp.GetHashCode(this.Number));
        }
    }
}
