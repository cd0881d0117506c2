/*
 * Provides ordering, hashing and equality for protocol records, built from ordinal string
 * comparisons and F# structural comparison of the list fields. There are two ordering chains.
 * CompareProtocolByAnnotation passes its URI result into CompareProtocolRest, while
 * CompareProtocolNullable checks ID, Name, ProtocolType and Description before handing URI onward
 * to CompareProtocolWithComparer. HashProtocol folds every field into one integer, and the two
 * equality methods differ in which fields they check and whether a comparer is supplied.
 */
using System.Collections;
using ISADotNet;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Comparers
{
    internal static class ProtocolComparison
    {
        /// <summary>
        /// n carries a result the caller has already computed: a positive n is returned at once,
        /// while zero or a negative n lets the remaining fields decide.
        /// </summary>
        internal static int CompareProtocolRest(Protocol @this, Protocol obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            // Version, Parameters, Components and Comments are compared in that order with the F#
            // generic comparer. URI is not checked here because the caller has already compared it
            // and passed the result in as n.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            int versionResult = string.CompareOrdinal(@this.Version, obj.Version);
            if (versionResult != 0)
            {
                return versionResult;
            }
            int parametersResult = @this.Parameters.CompareTo(obj.Parameters, comparer);
            if (parametersResult != 0)
            {
                return parametersResult;
            }
            int componentsResult = @this.Components.CompareTo(obj.Components, comparer);
            if (componentsResult != 0)
            {
                return componentsResult;
            }
            return @this.Comments.CompareTo(obj.Comments, comparer);
        }

        /// <summary>
        /// Orders by Name, ProtocolType, Description and URI, then hands off to
        /// CompareProtocolRest; a positive incoming n short-circuits the same way it does there.
        /// </summary>
        internal static int CompareProtocolByAnnotation(Protocol @this, Protocol obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            int nameResult = string.CompareOrdinal(@this.Name, obj.Name);
            if (nameResult != 0)
            {
                return nameResult;
            }
            int typeResult = @this.ProtocolType.CompareTo(obj.ProtocolType, LanguagePrimitives.GenericComparer);
            if (typeResult != 0)
            {
                return typeResult;
            }
            int descriptionResult = string.CompareOrdinal(@this.Description, obj.Description);
            if (descriptionResult != 0)
            {
                return descriptionResult;
            }
            int uriResult = string.CompareOrdinal(@this.URI, obj.URI);
            // A negative URI result returns here, and a positive one is passed on as n, which
            // CompareProtocolRest returns unchanged. For example, URI "b" against "a" gives a
            // positive n that comes straight back, while equal URIs give 0 and the comparison
            // continues with Version.
            if (uriResult < 0)
            {
                return uriResult;
            }
            return CompareProtocolRest(@this, obj, uriResult, null);
        }

        /// <summary>
        /// Forms the tail of the full ordering: URI, then Version, then the Parameters, Components
        /// and Comments lists compared with comp. The string fields stay ordinal regardless of
        /// comp.
        /// </summary>
        internal static int CompareProtocolWithComparer(IComparer comp, Protocol @this, Protocol other, Unit unitVar)
        {
            int uriResult = string.CompareOrdinal(@this.URI, other.URI);
            if (uriResult != 0)
            {
                return uriResult;
            }
            int versionResult = string.CompareOrdinal(@this.Version, other.Version);
            if (versionResult != 0)
            {
                return versionResult;
            }
            int parametersResult = @this.Parameters.CompareTo(other.Parameters, comp);
            if (parametersResult != 0)
            {
                return parametersResult;
            }
            int componentsResult = @this.Components.CompareTo(other.Components, comp);
            if (componentsResult != 0)
            {
                return componentsResult;
            }
            return @this.Comments.CompareTo(other.Comments, comp);
        }

        /// <summary>
        /// Full ordering: ID, Name, ProtocolType and Description here, then the fields from URI
        /// onward. A null obj always sorts this record after it and returns 1. When obj is
        /// non-null, other is read as the same record.
        /// </summary>
        internal static int CompareProtocolNullable(IComparer comp, Protocol @this, object obj, Protocol other, Unit unitVar)
        {
            if (obj != null)
            {
                // Only this branch reads other; when obj is null the method returns before
                // touching it.
                int idResult = string.CompareOrdinal(@this.ID, other.ID);
                if (idResult != 0)
                {
                    return idResult;
                }
                int nameResult = string.CompareOrdinal(@this.Name, other.Name);
                if (nameResult != 0)
                {
                    return nameResult;
                }
                // ProtocolType is the only field in this part compared with comp; ID, Name and
                // Description stay ordinal.
                int typeResult = @this.ProtocolType.CompareTo(other.ProtocolType, comp);
                if (typeResult != 0)
                {
                    return typeResult;
                }
                int descriptionResult = string.CompareOrdinal(@this.Description, other.Description);
                if (descriptionResult != 0)
                {
                    return descriptionResult;
                }
                // The fields from URI onward come from CompareProtocolWithComparer, so the full
                // order has nine steps from ID to Comments.
                return CompareProtocolWithComparer(comp, @this, other, null);
            }
            return 1;
        }

        internal static int HashProtocol(IEqualityComparer comp, Protocol @this, Unit unitVar)
        {
            // Folds the fields from Comments up to ID. Each step adds the field hash, the running
            // hash shifted left by 6 and right by 2, and the constant. Starting from 0, the first
            // step yields the constant plus the Comments hash. Reordering these lines changes
            // every resulting hash.
            int hash = 0;
            hash = -1640531527 + (@this.Comments.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.Components.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.Parameters.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // String fields go through HashString rather than comp, so they hash the same way
            // whatever comparer is passed.
            hash = -1640531527 + (HashString(@this.Version) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashString(@this.URI) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashString(@this.Description) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.ProtocolType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashString(@this.Name) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashString(@this.ID) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// A null string hashes to 0 instead of being dereferenced.
        /// </summary>
        private static int HashString(string value)
        {
            return value != null ? value.GetHashCode() : 0;
        }

        /// <summary>
        /// Checks seven fields, from ProtocolType through Comments, and stops at the first
        /// mismatch; ID and Name are not part of this check. comp is used for ProtocolType and the
        /// three lists, while strings compare by ordinal value with null equal to null.
        /// </summary>
        internal static bool ProtocolEqualsWithComparer(Protocol @this, Protocol that, IEqualityComparer comp, Unit unitVar)
        {
            return @this.ProtocolType.Equals(that.ProtocolType, comp)
                && string.Equals(@this.Description, that.Description)
                && string.Equals(@this.URI, that.URI)
                && string.Equals(@this.Version, that.Version)
                && @this.Parameters.Equals(that.Parameters, comp)
                && @this.Components.Equals(that.Components, comp)
                && @this.Comments.Equals(that.Comments, comp);
        }

        /// <summary>
        /// A null obj gives false. Otherwise all nine fields must match: strings by value,
        /// ProtocolType by its own Equals, and the three lists by F# structural equality.
        /// </summary>
        internal static bool ProtocolEquals(Protocol @this, Protocol obj, Unit unitVar)
        {
            return obj != null
                && string.Equals(@this.ID, obj.ID)
                && string.Equals(@this.Name, obj.Name)
                && @this.ProtocolType.Equals(obj.ProtocolType)
                && string.Equals(@this.Description, obj.Description)
                && string.Equals(@this.URI, obj.URI)
                && string.Equals(@this.Version, obj.Version)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ProtocolParameter>>(@this.Parameters, obj.Parameters)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Component>>(@this.Components, obj.Components)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Comment>>(@this.Comments, obj.Comments);
        }
    }
}
