using System;
using System.Globalization;
using Comparers;

namespace ISADotNet
{
    /// <summary>
    /// The name of an ontology annotation: a text, a float or an int. Cases equal by value and
    /// order through OntologyComparison.CompareAnnotationValues.
    /// </summary>
    public abstract record AnnotationValue : IComparable
    {
        public sealed record Text(string Item) : AnnotationValue;

        public sealed record Float(double Item) : AnnotationValue;

        public sealed record Int(int Item) : AnnotationValue;

        public int CompareTo(object obj)
        {
            return OntologyComparison.CompareAnnotationValues(this, (AnnotationValue)obj, null);
        }

        /// <summary>
        /// The text as is, or the number in the invariant culture.
        /// </summary>
        public static string toString(AnnotationValue value)
        {
            if (value is Float f)
            {
                return f.Item.ToString(CultureInfo.InvariantCulture);
            }
            if (value is Int i)
            {
                return i.Item.ToString(CultureInfo.InvariantCulture);
            }
            return ((Text)value).Item;
        }
    }
}
