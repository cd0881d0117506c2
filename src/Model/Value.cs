/*
 * Defines four sealed value cases. Each case fixes its Tag and prints itself, and numbers print in
 * the invariant culture, so 2.5 prints as "2.5" under any current culture. Both comparison forms
 * go to ValueComparison; the tests expect it to rank by Tag before content.
 */
using System;
using System.Collections;
using System.Globalization;
using Comparers;

namespace ISADotNet
{
    /// <summary>
    /// A value: an int, a float, a name or an ontology annotation. Tag numbers the cases in
    /// declaration order; ordering goes through ValueComparison.
    /// </summary>
    public abstract class Value : IISAPrintable, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Int is 0, Float 1, Name 2 and Ontology 3, so any Int sorts before any Float: Int 3
        /// precedes Float 0.5.
        /// </summary>
        public abstract int Tag { get; }

        public abstract string PrintCompact();

        public sealed class Int : Value
        {
            public int Item { get; }

            public Int(int item)
            {
                this.Item = item;
            }

            public override int Tag => 0;

            public override string PrintCompact() => this.Item.ToString(CultureInfo.InvariantCulture);
        }

        public sealed class Float : Value
        {
            public double Item { get; }

            public Float(double item)
            {
                this.Item = item;
            }

            public override int Tag => 1;

            public override string PrintCompact() => this.Item.ToString(CultureInfo.InvariantCulture);
        }

        public sealed class Name : Value
        {
            public string Item { get; }

            public Name(string item)
            {
                this.Item = item;
            }

            public override int Tag => 2;

            public override string PrintCompact() => this.Item;
        }

        public sealed class Ontology : Value
        {
            public OntologyAnnotation Item { get; }

            public Ontology(OntologyAnnotation item)
            {
                this.Item = item;
            }

            public override int Tag => 3;

            /// <summary>
            /// Only the annotation's name text is printed, without its number: "leaf" numbered "1"
            /// prints as "leaf".
            /// </summary>
            public override string PrintCompact() => this.Item.NameText;
        }

        /// <summary>
        /// A null obj gives 1, so null sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            return obj != null ? ValueComparison.CompareValues(this, (Value)obj, null) : 1;
        }

        public int CompareTo(object other, IComparer comp)
        {
            return ValueComparison.CompareValuesWithComparer(comp, this, (Value)other, null);
        }
    }
}
