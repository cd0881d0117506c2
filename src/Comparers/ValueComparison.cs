/*
 * Orders Value instances, first by case tag and then, within the same case, by payload. Integers
 * and floats compare numerically, names compare as ordinal strings, and Ontology items use their
 * own CompareTo. The two methods share these steps and differ only in whether the generic comparer
 * or the caller's comparer handles NaN floats and Ontology payloads.
 */
using System.Collections;
using ISADotNet;
using Microsoft.FSharp.Core;

namespace Comparers
{
    internal static class ValueComparison
    {
        internal static int CompareValues(Value @this, Value obj, Unit unitVar)
        {
            // Tag order decides between different cases, and the raw difference of the tags is
            // returned rather than -1 or 1.
            int thisTag = @this.Tag;
            int objTag = obj.Tag;
            if (thisTag != objTag)
            {
                return thisTag - objTag;
            }
            IComparer comparer = LanguagePrimitives.GenericComparer;
            if (@this is Value.Int thisInt)
            {
                int left = thisInt.Item;
                int right = ((Value.Int)obj).Item;
                if (left < right)
                {
                    return -1;
                }
                // Gives a three-way result for integers without subtracting, so extremes such as
                // int.MinValue against int.MaxValue cannot overflow.
                return left > right ? 1 : 0;
            }
            if (@this is Value.Float thisFloat)
            {
                double left = thisFloat.Item;
                double right = ((Value.Float)obj).Item;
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
                // Reached only when a NaN is involved, since every ordered comparison with NaN is
                // false; the generic comparer then decides.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, left, right);
            }
            if (@this is Value.Name thisName)
            {
                // Names compare by ordinal character codes, independent of culture.
                return string.CompareOrdinal(thisName.Item, ((Value.Name)obj).Item);
            }
            // Any remaining tag is read as Ontology on both sides and delegated to that item's
            // CompareTo with the generic comparer.
            return ((Value.Ontology)@this).Item.CompareTo(((Value.Ontology)obj).Item, comparer);
        }

        /// <summary>
        /// Follows the same steps as CompareValues, but comp replaces the generic comparer in the
        /// NaN fallback and the Ontology comparison.
        /// </summary>
        internal static int CompareValuesWithComparer(IComparer comp, Value @this, Value other, Unit unitVar)
        {
            int thisTag = @this.Tag;
            int objTag = other.Tag;
            if (thisTag != objTag)
            {
                return thisTag - objTag;
            }
            if (@this is Value.Int thisInt)
            {
                int left = thisInt.Item;
                int right = ((Value.Int)other).Item;
                if (left < right)
                {
                    return -1;
                }
                return left > right ? 1 : 0;
            }
            if (@this is Value.Float thisFloat)
            {
                double left = thisFloat.Item;
                double right = ((Value.Float)other).Item;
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
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
            }
            if (@this is Value.Name thisName)
            {
                return string.CompareOrdinal(thisName.Item, ((Value.Name)other).Item);
            }
            return ((Value.Ontology)@this).Item.CompareTo(((Value.Ontology)other).Item, comp);
        }
    }
}
