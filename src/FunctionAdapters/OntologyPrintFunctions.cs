/*
 * Holds function objects that turn ISADotNet annotations, annotation values, values and factors
 * into display strings, plus one string-string curried wrapper pair. Selectors without fields are
 * each created once in a static readonly Instance and reused. Each of them reads one property or
 * calls one conversion such as OntologyAnnotation.toString, AnnotationValue.toString or
 * PrintCompact. The Factor selectors either read GetNameWithNumber or return the factor's nr
 * option, falling back to an empty string when nr is None. ValuePrintWithUnitAccessor is the one
 * selector with state: it stores an optional unit and appends it to the printed value.
 */
using System;
using System.Diagnostics;
using ISADotNet;
using Microsoft.FSharp.Core;

namespace FunctionAdapters
{
    internal static class OntologyPrintFunctions
    {
        /// <summary>
        /// Maps an annotation to the tuple from OntologyAnnotation.toString; it has no fields, so
        /// one shared instance is enough.
        /// </summary>
        [Serializable]
        internal sealed class OntologyAnnotationTripleSelector : FSharpFunc<OntologyAnnotation, Tuple<string, string, string>>
        {
            [DebuggerNonUserCode]
            internal OntologyAnnotationTripleSelector()
            {
            }

            public override Tuple<string, string, string> Invoke(OntologyAnnotation arg00)
            {
                return OntologyAnnotation.toString(arg00);
            }

            internal static readonly OntologyAnnotationTripleSelector Instance = new OntologyAnnotationTripleSelector();
        }

        [Serializable]
        internal sealed class OntologyNumberedTermSelector : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyNumberedTermSelector()
            {
            }

            public override string Invoke(OntologyAnnotation oa)
            {
                // GetNameWithNumber is read as a property; a null oa throws
                // NullReferenceException.
                return oa.GetNameWithNumber;
            }

            internal static readonly OntologyNumberedTermSelector Instance = new OntologyNumberedTermSelector();
        }

        [Serializable]
        internal sealed class OntologyNameTextAccessor : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyNameTextAccessor()
            {
            }

            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameText;
            }

            internal static readonly OntologyNameTextAccessor Instance = new OntologyNameTextAccessor();
        }

        /// <summary>
        /// Converts an AnnotationValue to text by delegating entirely to AnnotationValue.toString.
        /// </summary>
        [Serializable]
        internal sealed class AnnotationValueToStringSelector : FSharpFunc<AnnotationValue, string>
        {
            [DebuggerNonUserCode]
            internal AnnotationValueToStringSelector()
            {
            }

            public override string Invoke(AnnotationValue arg00)
            {
                return AnnotationValue.toString(arg00);
            }

            internal static readonly AnnotationValueToStringSelector Instance = new AnnotationValueToStringSelector();
        }

        [Serializable]
        internal sealed class ValueIdentityAccessor : FSharpFunc<Value, string>
        {
            [DebuggerNonUserCode]
            internal ValueIdentityAccessor()
            {
            }

            /// <summary>
            /// PrintCompact is called through IISAPrintable, so the text depends on Value's
            /// implementation of that interface.
            /// </summary>
            public override string Invoke(Value v)
            {
                return ((IISAPrintable)v).PrintCompact();
            }

            internal static readonly ValueIdentityAccessor Instance = new ValueIdentityAccessor();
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
        /// Innermost string layer, forwarding the second argument to the partial function returned
        /// through StringCurriedAdapter.
        /// </summary>
        [Serializable]
        internal sealed class StringClosureAdapter : FSharpFunc<string, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> InnerFunction;

            [DebuggerNonUserCode]
            internal StringClosureAdapter(FSharpFunc<string, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(string arg20)
            {
                return InnerFunction.Invoke(arg20);
            }
        }

        [Serializable]
        internal sealed class StringCurriedAdapter : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringCurriedAdapter(FSharpFunc<string, FSharpFunc<string, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<string, string> Invoke(string arg10)
            {
                // Only the first string is applied here, so Invoke("a").Invoke("b") returns
                // InnerFunction.Invoke("a").Invoke("b").
                return new StringClosureAdapter(this.InnerFunction.Invoke(arg10));
            }
        }

        /// <summary>
        /// Reads the factor's nr option and substitutes an empty string when it is None.
        /// </summary>
        [Serializable]
        internal sealed class FactorNameDefaultSelector : FSharpFunc<Factor, string>
        {
            [DebuggerNonUserCode]
            internal FactorNameDefaultSelector()
            {
            }

            public override string Invoke(Factor factor)
            {
                // DefaultValue returns the contained string when nr is Some, so Some "2" gives
                // "2", and it returns "" when nr is None, so a missing nr never surfaces as null.
                return OptionModule.DefaultValue<string>("", factor.nr);
            }

            internal static readonly FactorNameDefaultSelector Instance = new FactorNameDefaultSelector();
        }

        /// <summary>
        /// Same body as FactorNameDefaultSelector and FactorNameFallbackSelector: all three return
        /// nr or "".
        /// </summary>
        [Serializable]
        internal sealed class FactorDefaultNameSelector : FSharpFunc<Factor, string>
        {
            [DebuggerNonUserCode]
            internal FactorDefaultNameSelector()
            {
            }

            public override string Invoke(Factor factor)
            {
                return OptionModule.DefaultValue<string>("", factor.nr);
            }

            internal static readonly FactorDefaultNameSelector Instance = new FactorDefaultNameSelector();
        }

        [Serializable]
        internal sealed class FactorNumberedNameSelector : FSharpFunc<Factor, string>
        {
            [DebuggerNonUserCode]
            internal FactorNumberedNameSelector()
            {
            }

            /// <summary>
            /// Reads GetNameWithNumber instead of nr, so no empty-string default is applied here.
            /// </summary>
            public override string Invoke(Factor factor)
            {
                return factor.GetNameWithNumber;
            }

            internal static readonly FactorNumberedNameSelector Instance = new FactorNumberedNameSelector();
        }

        [Serializable]
        internal sealed class FactorNameFallbackSelector : FSharpFunc<Factor, string>
        {
            [DebuggerNonUserCode]
            internal FactorNameFallbackSelector()
            {
            }

            public override string Invoke(Factor factor)
            {
                return OptionModule.DefaultValue<string>("", factor.nr);
            }

            internal static readonly FactorNameFallbackSelector Instance = new FactorNameFallbackSelector();
        }

        [Serializable]
        internal sealed class OntologyTermNameAccessor : FSharpFunc<OntologyAnnotation, string>
        {
            [DebuggerNonUserCode]
            internal OntologyTermNameAccessor()
            {
            }

            public override string Invoke(OntologyAnnotation oa)
            {
                return oa.NameText;
            }

            internal static readonly OntologyTermNameAccessor Instance = new OntologyTermNameAccessor();
        }

        /// <summary>
        /// Appends an optional unit to a Value's compact print; it is built per unit, so it has no
        /// shared Instance.
        /// </summary>
        [Serializable]
        internal sealed class ValuePrintWithUnitAccessor : FSharpFunc<Value, string>
        {
            /// <summary>
            /// None is stored as null, and the null test in Invoke relies on that.
            /// </summary>
            public FSharpOption<string> unit;

            [DebuggerNonUserCode]
            internal ValuePrintWithUnitAccessor(FSharpOption<string> unit)
            {
                this.unit = unit;
            }

            public override string Invoke(Value v)
            {
                string text = ((IISAPrintable)v).PrintCompact();
                // Non-null means Some: "3" with Some "mL" becomes "3 mL", while None leaves "3".
                if (unit != null)
                {
                    return text + " " + unit.Value;
                }
                return text;
            }
        }
    }
}
