/*
 * Collects function objects that read display text from ISADotNet annotations, material attributes
 * and values, plus curried forwarding wrappers for string and int arguments. Every selector except
 * ValuePrintWithUnitSelector has no fields. Each of those is created once in a static readonly
 * Instance and reused, and each reads one property such as NameText, GetNameWithNumber or GetName,
 * or calls OntologyAnnotation.toString or PrintCompact. ValuePrintWithUnitSelector carries an
 * optional unit captured at construction and appends it after the printed value. The curried
 * wrappers apply each argument in turn and wrap the partial result in the next layer, leaving the
 * final result unchanged.
 */
using System;
using System.Diagnostics;
using ISADotNet;
using Microsoft.FSharp.Core;

namespace FunctionAdapters
{
    internal static class OntologyFunctions
    {
        /// <summary>
        /// Maps an annotation to the three-string tuple built by OntologyAnnotation.toString; it
        /// has no fields, so one shared Instance serves all callers.
        /// </summary>
        [Serializable]
        internal sealed class OntologyAnnotationTupleSelector : FSharpFunc<OntologyAnnotation, Tuple<string, string, string>>
        {
            [DebuggerNonUserCode]
            internal OntologyAnnotationTupleSelector()
            {
            }

            public override Tuple<string, string, string> Invoke(OntologyAnnotation arg00)
            {
                // arg00 is passed straight through, so any handling of null or empty annotations
                // is left to toString.
                return OntologyAnnotation.toString(arg00);
            }

            /// <summary>
            /// Set during type initialization and readonly, so callers can pass this object
            /// wherever a function of this type is expected without allocating a new one.
            /// </summary>
            internal static readonly OntologyAnnotationTupleSelector Instance = new OntologyAnnotationTupleSelector();
        }

        [Serializable]
        internal sealed class OntologyNameSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyNameSelector()
            {
            }

            /// <summary>
            /// Returns the NameAsString property of oa; a null oa throws NullReferenceException.
            /// </summary>
            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameAsString;
            }

            internal static readonly OntologyNameSelector Instance = new OntologyNameSelector();
        }

        [Serializable]
        internal sealed class OntologyNumberedNameSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyNumberedNameSelector()
            {
            }

            /// <summary>
            /// Differs from OntologyNameSelector only in reading NameAsStringWithNumber.
            /// </summary>
            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameAsStringWithNumber;
            }

            internal static readonly OntologyNumberedNameSelector Instance = new OntologyNumberedNameSelector();
        }

        [Serializable]
        internal sealed class OntologyNameTextSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyNameTextSelector()
            {
            }

            /// <summary>
            /// Returns NameText. OntologyTermNameSelector, OntologyTermTextSelector and
            /// OntologyTextSelector read the same property, so all four give equal results for the
            /// same annotation.
            /// </summary>
            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameText;
            }

            internal static readonly OntologyNameTextSelector Instance = new OntologyNameTextSelector();
        }

        /// <summary>
        /// Returns an option instead of a string, so a missing number reaches the caller as None
        /// rather than as text.
        /// </summary>
        [Serializable]
        internal sealed class OntologyNumberSelector : FSharpFunc<OntologyAnnotation, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal OntologyNumberSelector()
            {
            }

            public override FSharpOption<string> Invoke(OntologyAnnotation oa)
            {
                // The option is returned as stored, without defaulting, so callers must test for
                // None before reading Value.
                return oa.Number;
            }

            internal static readonly OntologyNumberSelector Instance = new OntologyNumberSelector();
        }

        [Serializable]
        internal sealed class OntologyNameWithNumberSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyNameWithNumberSelector()
            {
            }

            /// <summary>
            /// GetNameWithNumber is read as a property despite its Get prefix; no method call is
            /// made.
            /// </summary>
            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.GetNameWithNumber;
            }

            internal static readonly OntologyNameWithNumberSelector Instance = new OntologyNameWithNumberSelector();
        }

        [Serializable]
        internal sealed class OntologyTermNameSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyTermNameSelector()
            {
            }

            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameText;
            }

            internal static readonly OntologyTermNameSelector Instance = new OntologyTermNameSelector();
        }

        /// <summary>
        /// MaterialAttribute counterpart: this class and MaterialAttributeNameAccessor both return
        /// GetName, while MaterialAttributeNumberedNameSelector returns GetNameWithNumber.
        /// </summary>
        [Serializable]
        internal sealed class MaterialAttributeNameSelector : FSharpFunc<MaterialAttribute, string>
        {
            [DebuggerNonUserCode]
            internal MaterialAttributeNameSelector()
            {
            }

            public override string Invoke(MaterialAttribute attribute)
            {
                return attribute.GetName;
            }

            internal static readonly MaterialAttributeNameSelector Instance = new MaterialAttributeNameSelector();
        }

        [Serializable]
        internal sealed class MaterialAttributeNameAccessor : FSharpFunc<MaterialAttribute, string>
        {
            [DebuggerNonUserCode]
            internal MaterialAttributeNameAccessor()
            {
            }

            public override string Invoke(MaterialAttribute attribute)
            {
                return attribute.GetName;
            }

            internal static readonly MaterialAttributeNameAccessor Instance = new MaterialAttributeNameAccessor();
        }

        [Serializable]
        internal sealed class MaterialAttributeNumberedNameSelector : FSharpFunc<MaterialAttribute, string>
        {
            [DebuggerNonUserCode]
            internal MaterialAttributeNumberedNameSelector()
            {
            }

            public override string Invoke(MaterialAttribute attribute)
            {
                return attribute.GetNameWithNumber;
            }

            internal static readonly MaterialAttributeNumberedNameSelector Instance = new MaterialAttributeNumberedNameSelector();
        }

        /// <summary>
        /// Renders a Value by calling PrintCompact through the IISAPrintable interface, so the text
        /// is whatever Value's implementation of that interface produces.
        /// </summary>
        [Serializable]
        internal sealed class ValueIdentitySelector : FSharpFunc<Value, string>
        {
            [DebuggerNonUserCode]
            internal ValueIdentitySelector()
            {
            }

            public override string Invoke(Value v)
            {
                return ((IISAPrintable)v).PrintCompact();
            }

            internal static readonly ValueIdentitySelector Instance = new ValueIdentitySelector();
        }

        [Serializable]
        internal sealed class OntologyTermTextSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyTermTextSelector()
            {
            }

            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameText;
            }

            internal static readonly OntologyTermTextSelector Instance = new OntologyTermTextSelector();
        }

        /// <summary>
        /// Innermost layer of the string-string chain: it forwards the second string to the partial
        /// function captured by StringCurriedStringWrapper.
        /// </summary>
        [Serializable]
        internal sealed class StringIdentityWrapper : FSharpFunc<string, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> InnerFunction;

            [DebuggerNonUserCode]
            internal StringIdentityWrapper(FSharpFunc<string, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(string arg20)
            {
                return InnerFunction.Invoke(arg20);
            }
        }

        [Serializable]
        internal sealed class StringCurriedStringWrapper : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringCurriedStringWrapper(FSharpFunc<string, FSharpFunc<string, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            /// <summary>
            /// Only the first string is applied here, so wrapper.Invoke("a").Invoke("b") equals
            /// InnerFunction.Invoke("a").Invoke("b").
            /// </summary>
            public override FSharpFunc<string, string> Invoke(string arg10)
            {
                return new StringIdentityWrapper(this.InnerFunction.Invoke(arg10));
            }
        }

        /// <summary>
        /// Reads NameText from a MaterialAttribute; the other material selectors here read GetName
        /// or GetNameWithNumber.
        /// </summary>
        [Serializable]
        internal sealed class MaterialAttributeTextSelector : FSharpFunc<MaterialAttribute, string>
        {
            [DebuggerNonUserCode]
            internal MaterialAttributeTextSelector()
            {
            }

            public override string Invoke(MaterialAttribute attribute)
            {
                return attribute.NameText;
            }

            internal static readonly MaterialAttributeTextSelector Instance = new MaterialAttributeTextSelector();
        }

        [Serializable]
        internal sealed class OntologyTextSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyTextSelector()
            {
            }

            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameText;
            }

            internal static readonly OntologyTextSelector Instance = new OntologyTextSelector();
        }

        /// <summary>
        /// Prints a Value followed by an optional unit. Because it holds state, it is built for
        /// each unit and has no shared Instance.
        /// </summary>
        [Serializable]
        internal sealed class ValuePrintWithUnitSelector : FSharpFunc<Value, string>
        {
            /// <summary>
            /// The unit is an F# option, where None is represented by null; the field is public and
            /// not readonly, so it can change after construction.
            /// </summary>
            public FSharpOption<string> unit;

            [DebuggerNonUserCode]
            internal ValuePrintWithUnitSelector(FSharpOption<string> unit)
            {
                this.unit = unit;
            }

            public override string Invoke(Value v)
            {
                // The compact text is built first, and only then is the unit appended or not.
                string text = ((IISAPrintable)v).PrintCompact();
                // A null reference here means None, so the unit branch runs only for Some.
                if (unit != null)
                {
                    // Joins the two parts with one space: if PrintCompact gives "5" and unit is
                    // Some "kg", the result is "5 kg". Some "" still adds the space, giving "5 ".
                    return text + " " + unit.Value;
                }
                // With None, the compact text is returned alone, for example "5".
                return text;
            }
        }

        /// <summary>
        /// Last layer of the string-string-int chain, forwarding the final int.
        /// </summary>
        [Serializable]
        internal sealed class IntIdentityWrapper : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> InnerFunction;

            [DebuggerNonUserCode]
            internal IntIdentityWrapper(FSharpFunc<int, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(int arg30)
            {
                return InnerFunction.Invoke(arg30);
            }
        }

        /// <summary>
        /// Middle layer: it takes the second string and returns an IntIdentityWrapper around the
        /// remaining int-to-string function.
        /// </summary>
        [Serializable]
        internal sealed class StringIntWrapper : FSharpFunc<string, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringIntWrapper(FSharpFunc<string, FSharpFunc<int, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<int, string> Invoke(string arg20)
            {
                return new IntIdentityWrapper(this.InnerFunction.Invoke(arg20));
            }
        }

        /// <summary>
        /// Three-argument entry: Invoke("a").Invoke("b").Invoke(7) returns
        /// InnerFunction.Invoke("a").Invoke("b").Invoke(7), and one new wrapper is allocated for
        /// each layer applied.
        /// </summary>
        [Serializable]
        internal sealed class StringStringIntCurriedWrapper : FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, string>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, string>>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringStringIntCurriedWrapper(FSharpFunc<string, FSharpFunc<string, FSharpFunc<int, string>>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<string, FSharpFunc<int, string>> Invoke(string arg10)
            {
                return new StringIntWrapper(this.InnerFunction.Invoke(arg10));
            }
        }

        /// <summary>
        /// Last layer for StringIntCurriedAdapter, forwarding the int to the captured partial
        /// function.
        /// </summary>
        [Serializable]
        internal sealed class IntPassthroughWrapper : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> InnerFunction;

            [DebuggerNonUserCode]
            internal IntPassthroughWrapper(FSharpFunc<int, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(int arg20)
            {
                return InnerFunction.Invoke(arg20);
            }
        }

        [Serializable]
        internal sealed class StringIntCurriedAdapter : FSharpFunc<string, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringIntCurriedAdapter(FSharpFunc<string, FSharpFunc<int, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            /// <summary>
            /// A null partial function from InnerFunction is wrapped as it is, so the failure
            /// appears only when the returned wrapper is invoked.
            /// </summary>
            public override FSharpFunc<int, string> Invoke(string arg10)
            {
                return new IntPassthroughWrapper(this.InnerFunction.Invoke(arg10));
            }
        }
    }
}
