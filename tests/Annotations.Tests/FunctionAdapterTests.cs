/*
 * Tests the adapter classes by running each one through F#'s List.map, the way F# code calls them.
 * Curried wrappers receive one argument at a time, and the partial function is reused over several
 * inputs. Selectors over annotations, material attributes, factors and values are grouped by the
 * output they must share, so every adapter in a group must give the same strings. Value printing
 * runs under the German culture to check that numbers still print invariantly.
 */
using System;
using System.Globalization;
using System.Linq;
using FunctionAdapters;
using ISADotNet;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Annotations.Tests.Make;

namespace Annotations.Tests
{
    public class FunctionAdapterTests
    {
        /// <summary>
        /// FuncConvert.FromFunc turns a two-argument delegate into the curried F# function shape
        /// that the wrappers take.
        /// </summary>
        private static readonly FSharpFunc<string, FSharpFunc<string, string>> JoinTwo =
            FuncConvert.FromFunc<string, string, string>((a, b) => a + b);

        /// <summary>
        /// Concatenation turns the int into text: "a" and 1 give "a1".
        /// </summary>
        private static readonly FSharpFunc<string, FSharpFunc<int, string>> JoinTextNumber =
            FuncConvert.FromFunc<string, int, string>((a, n) => a + n);

        /// <summary>
        /// Builds an F# list from the items, maps the selector over it with List.map, and returns
        /// an array to compare.
        /// </summary>
        private static T[] Map<TIn, T>(FSharpFunc<TIn, T> selector, params TIn[] items) =>
            ListModule.Map(selector, List(items)).ToArray();

        [Fact]
        public void CurriedWrappers_ApplyOneArgumentAtATime()
        {
            // All three wrapper types hold the same join and must behave alike.
            foreach (var wrapper in new FSharpFunc<string, FSharpFunc<string, string>>[]
            {
                new CurriedFunctions.StringCurriedWrapper(JoinTwo),
                new OntologyFunctions.StringCurriedStringWrapper(JoinTwo),
                new OntologyPrintFunctions.StringCurriedAdapter(JoinTwo),
            })
            {
                // "a" is fixed once, then mapped over "b" and "c" to give "ab" and "ac", so the
                // partial function is reusable.
                var withA = wrapper.Invoke("a");
                Assert.Equal(new[] { "ab", "ac" }, Map(withA, "b", "c"));
            }
            foreach (var wrapper in new FSharpFunc<string, FSharpFunc<int, string>>[]
            {
                new CurriedFunctions.StringToIntCurriedWrapper(JoinTextNumber),
                new OntologyFunctions.StringIntCurriedAdapter(JoinTextNumber),
            })
            {
                Assert.Equal(new[] { "a1", "a2" }, Map(wrapper.Invoke("a"), 1, 2));
            }
            // Three arguments: "a" and 1 are fixed, then mapping over 2 and 3 gives "a12" and
            // "a13".
            var textIntInt = new CurriedFunctions.StringIntCurriedWrapper(FuncConvert.FromFunc<string, int, int, string>((a, m, n) => a + m + n));
            Assert.Equal(new[] { "a12", "a13" }, Map(textIntInt.Invoke("a").Invoke(1), 2, 3));
            var textTextInt = new OntologyFunctions.StringStringIntCurriedWrapper(FuncConvert.FromFunc<string, string, int, string>((a, b, n) => a + b + n));
            Assert.Equal(new[] { "ab1", "ab2" }, Map(textTextInt.Invoke("a").Invoke("b"), 1, 2));
        }

        [Fact]
        public void OntologySelectors_GiveNameTextAndNumberOnlyWhenThereIsOne()
        {
            var numbered = Oa("organism", "#2");
            // This annotation pairs an Int name with no number, against the numbered text one, so
            // both name kinds and both number cases are covered.
            var plain = new OntologyAnnotation(new AnnotationValue.Int(7), "src", "acc", null);
            // The triple holds name text, source and accession; the number "#2" never appears in
            // it.
            Assert.Equal(new[] { Tuple.Create("organism", "src", "acc"), Tuple.Create("7", "src", "acc") },
                Map(OntologyFunctions.OntologyAnnotationTupleSelector.Instance, numbered, plain));
            Assert.Equal(Map(OntologyFunctions.OntologyAnnotationTupleSelector.Instance, numbered, plain),
                Map(OntologyPrintFunctions.OntologyAnnotationTripleSelector.Instance, numbered, plain));
            // All eight selectors give only the name text: the number is dropped and Int 7 becomes
            // "7".
            foreach (var nameText in new FSharpFunc<OntologyAnnotation, string>[]
            {
                OntologyFunctions.OntologyNameSelector.Instance, OntologyFunctions.OntologyNameTextSelector.Instance,
                OntologyFunctions.OntologyTermNameSelector.Instance, OntologyFunctions.OntologyTermTextSelector.Instance,
                OntologyFunctions.OntologyTextSelector.Instance, OntologyPrintFunctions.OntologyTermTextSelector.Instance,
                OntologyPrintFunctions.OntologyNameTextAccessor.Instance, OntologyPrintFunctions.OntologyTermNameAccessor.Instance,
            })
            {
                Assert.Equal(new[] { "organism", "7" }, Map(nameText, numbered, plain));
            }
            // These append the number directly when there is one: "organism" and "#2" give
            // "organism#2", and the unnumbered one gives just "7".
            foreach (var numberedName in new FSharpFunc<OntologyAnnotation, string>[]
            {
                OntologyFunctions.OntologyNumberedNameSelector.Instance, OntologyFunctions.OntologyNameWithNumberSelector.Instance,
                OntologyPrintFunctions.OntologyNumberedTermSelector.Instance,
            })
            {
                Assert.Equal(new[] { "organism#2", "7" }, Map(numberedName, numbered, plain));
            }
            // The number option comes back as is: Some "#2", and None, which F# represents as
            // null.
            Assert.Equal(new[] { FSharpOption<string>.Some("#2"), null }, Map(OntologyFunctions.OntologyNumberSelector.Instance, numbered, plain));
        }

        [Fact]
        public void MaterialAttributeAndFactorSelectors_GiveNamesAndEmptyForNone()
        {
            var attributes = new[] { new MaterialAttribute(Oa("color", "1")), new MaterialAttribute(Oa("size")) };
            Assert.Equal(new[] { "color", "size" }, Map(OntologyFunctions.MaterialAttributeNameSelector.Instance, attributes));
            Assert.Equal(new[] { "color", "size" }, Map(OntologyFunctions.MaterialAttributeNameAccessor.Instance, attributes));
            Assert.Equal(new[] { "color", "size" }, Map(OntologyFunctions.MaterialAttributeTextSelector.Instance, attributes));
            // Only the numbered selector appends "1"; the other three give bare names.
            Assert.Equal(new[] { "color1", "size" }, Map(OntologyFunctions.MaterialAttributeNumberedNameSelector.Instance, attributes));

            var factors = new[] { new Factor(FSharpOption<string>.Some("dose"), Oa("dose", "3")), new Factor(null, Oa("time")) };
            // These read the factor's name option: None gives an empty string, not the
            // annotation's name "time".
            foreach (var name in new FSharpFunc<Factor, string>[]
            {
                OntologyPrintFunctions.FactorNameDefaultSelector.Instance, OntologyPrintFunctions.FactorDefaultNameSelector.Instance,
                OntologyPrintFunctions.FactorNameFallbackSelector.Instance,
            })
            {
                Assert.Equal(new[] { "dose", "" }, Map(name, factors));
            }
            // This selector uses the annotation rather than the name option: "dose" with number
            // "3" gives "dose3".
            Assert.Equal(new[] { "dose3", "time" }, Map(OntologyPrintFunctions.FactorNumberedNameSelector.Instance, factors));
        }

        [Fact]
        public void ValueSelectors_PrintInvariantTextAndUnitOnlyWhenGiven()
        {
            var culture = CultureInfo.CurrentCulture;
            // The German culture writes a comma as the decimal separator, so "1.5" and "0.5" match
            // only if printing uses the invariant culture.
            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { "t", "1.5", "2" }, Map(OntologyPrintFunctions.AnnotationValueToStringSelector.Instance,
                    new AnnotationValue.Text("t"), new AnnotationValue.Float(1.5), new AnnotationValue.Int(2)));
                Value[] values = { new Value.Int(5), new Value.Float(0.5), new Value.Name("high"), new Value.Ontology(Oa("leaf", "1")) };
                var texts = new[] { "5", "0.5", "high", "leaf" };
                Assert.Equal(texts, Map(OntologyFunctions.ValueIdentitySelector.Instance, values));
                Assert.Equal(texts, Map(OntologyPrintFunctions.ValueIdentityAccessor.Instance, values));
                // The unit follows one space for every case, names and annotations included; the
                // annotation's number "1" stays out.
                var withUnit = new[] { "5 mg", "0.5 mg", "high mg", "leaf mg" };
                Assert.Equal(withUnit, Map(new OntologyFunctions.ValuePrintWithUnitSelector(FSharpOption<string>.Some("mg")), values));
                Assert.Equal(withUnit, Map(new OntologyPrintFunctions.ValuePrintWithUnitAccessor(FSharpOption<string>.Some("mg")), values));
                // With no unit the text is unchanged, with no trailing space.
                Assert.Equal(texts, Map(new OntologyFunctions.ValuePrintWithUnitSelector(null), values));
                Assert.Equal(texts, Map(new OntologyPrintFunctions.ValuePrintWithUnitAccessor(null), values));
            }
            finally
            {
                // Restoring the culture in finally keeps the change from reaching later tests on
                // this thread.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
