/*
 * Orders annotation values and ontology source references for record comparison. Annotation values
 * sort first by a kind rank from GetAnnotationValueTag and only then by payload, so values of
 * different kinds never compare their contents. Source references compare four string fields
 * ordinally in a fixed order and fall back to their comment lists. One variant uses the F# generic
 * comparer for that last step; the other takes the caller's comparer.
 */
using System.Collections;
using ISADotNet;
using Microsoft.FSharp.Core;

namespace Comparers
{
    internal static class OntologyComparison
    {
        internal static int CompareAnnotationValues(AnnotationValue @this, AnnotationValue obj, Unit unitVar)
        {
            // A null obj sorts this value after it, so the method returns 1.
            if (obj != null)
            {
                int thisTag = GetAnnotationValueTag(@this);
                int objTag = GetAnnotationValueTag(obj);
                if (thisTag != objTag)
                {
                    // Returns the raw difference of ranks, not just its sign: an Int (2) against a
                    // Text (0) returns 2, and a Text against a Float (1) returns -1.
                    return thisTag - objTag;
                }
                if (@this is AnnotationValue.Float thisFloat)
                {
                    double left = thisFloat.Item;
                    double right = ((AnnotationValue.Float)obj).Item;
                    if (left < right)
                    {
                        return -1;
                    }
                    if (left > right)
                    {
                        return 1;
                    }
                    if (left == right)
                    {
                        return 0;
                    }
                    // Reached only when at least one operand is NaN, because then all three
                    // ordered comparisons above are false; the F# generic comparer decides that
                    // case.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, left, right);
                }
                if (@this is AnnotationValue.Int thisInt)
                {
                    int left = thisInt.Item;
                    int right = ((AnnotationValue.Int)obj).Item;
                    if (left < right)
                    {
                        return -1;
                    }
                    return left > right ? 1 : 0;
                }
                // Equal ranks that are neither Int nor Float are both read as Text and compared by
                // ordinal character codes, so case rules and culture play no part.
                return string.CompareOrdinal(((AnnotationValue.Text)@this).Item, ((AnnotationValue.Text)obj).Item);
            }
            return 1;
        }

        /// <summary>
        /// This rank only orders values of different kinds: Int gets 2, Float gets 1 and anything
        /// else gets 0.
        /// </summary>
        private static int GetAnnotationValueTag(AnnotationValue value)
        {
            if (value is AnnotationValue.Int)
            {
                return 2;
            }
            if (value is AnnotationValue.Float)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The order of the checks is the sort key: Description, then File, Name and Version, each
        /// compared ordinally. The first non-zero result wins, and Comments only breaks ties.
        /// </summary>
        internal static int CompareOntologySourceReferences(OntologySourceReference @this, OntologySourceReference obj, Unit unitVar)
        {
            int descriptionResult = string.CompareOrdinal(@this.Description, obj.Description);
            if (descriptionResult != 0)
            {
                return descriptionResult;
            }
            int fileResult = string.CompareOrdinal(@this.File, obj.File);
            if (fileResult != 0)
            {
                return fileResult;
            }
            int nameResult = string.CompareOrdinal(@this.Name, obj.Name);
            if (nameResult != 0)
            {
                return nameResult;
            }
            int versionResult = string.CompareOrdinal(@this.Version, obj.Version);
            if (versionResult != 0)
            {
                return versionResult;
            }
            // The comment lists are compared with the F# generic comparer, the only step here that
            // uses a comparer.
            return @this.Comments.CompareTo(obj.Comments, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Uses the same field order as CompareOntologySourceReferences. comp reaches only the
        /// Comments comparison; the string fields stay ordinal whatever comp does.
        /// </summary>
        internal static int CompareOntologySourceReferencesWithComparer(IComparer comp, OntologySourceReference @this, OntologySourceReference other, Unit unitVar)
        {
            int descriptionResult = string.CompareOrdinal(@this.Description, other.Description);
            if (descriptionResult != 0)
            {
                return descriptionResult;
            }
            int fileResult = string.CompareOrdinal(@this.File, other.File);
            if (fileResult != 0)
            {
                return fileResult;
            }
            int nameResult = string.CompareOrdinal(@this.Name, other.Name);
            if (nameResult != 0)
            {
                return nameResult;
            }
            int versionResult = string.CompareOrdinal(@this.Version, other.Version);
            if (versionResult != 0)
            {
                return versionResult;
            }
            return @this.Comments.CompareTo(other.Comments, comp);
        }
    }
}
