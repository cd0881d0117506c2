/*
 * Holds five read-only fields set once by the constructor. Both comparisons go to
 * OntologyComparison: the one-argument form is used by default sorting, and the two-argument form
 * passes the caller's IComparer on for F# structural comparison.
 */
using System;
using System.Collections;
using Comparers;
using Microsoft.FSharp.Collections;

namespace ISADotNet
{
    /// <summary>
    /// Where ontology terms come from. Ordered through OntologyComparison.
    /// </summary>
    public sealed class OntologySourceReference : IComparable, IStructuralComparable
    {
        public string Description { get; }

        public string File { get; }

        public string Name { get; }

        public string Version { get; }

        /// <summary>
        /// The tests expect the comments to be compared by content after Description, File, Name
        /// and Version, in that order.
        /// </summary>
        public FSharpList<Comment> Comments { get; }

        public OntologySourceReference(string description, string file, string name, string version, FSharpList<Comment> comments)
        {
            this.Description = description;
            this.File = file;
            this.Name = name;
            this.Version = version;
            this.Comments = comments;
        }

        /// <summary>
        /// A null obj gives 1, so null sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            return obj != null ? OntologyComparison.CompareOntologySourceReferences(this, (OntologySourceReference)obj, null) : 1;
        }

        public int CompareTo(object other, IComparer comp)
        {
            // This form has no null check of its own, so the null result of 1 comes only from the
            // one-argument form.
            return OntologyComparison.CompareOntologySourceReferencesWithComparer(comp, this, (OntologySourceReference)other, null);
        }
    }
}
