/*
 * Checks ordering, equality and hashing of the model types. Each ordering test lists items out of
 * order and, through AssertBothOrders, expects one fixed order from both the plain IComparable and
 * F#'s generic comparer, so each type's plain and structural CompareTo must agree. Single
 * CompareTo calls then check ties and the null case.
 */
using System.Collections;
using System.Collections.Generic;
using ISADotNet;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;
using static Annotations.Tests.Make;

namespace Annotations.Tests
{
    public class ComparerTests
    {
        /// <summary>
        /// Sorts with the items' own IComparable, then with F#'s structural comparer, and checks the
        /// order by reference: xunit would take items that compare as 0 for equal.
        /// </summary>
        private static void AssertBothOrders<T>(T[] expected, params T[] items) where T : class
        {
            // The T : class constraint lets ReferenceEqualityComparer, written over object, serve
            // as IEqualityComparer<T> through contravariance.
            IEqualityComparer<T> byReference = ReferenceEqualityComparer.Instance;
            var sorted = new List<T>(items);
            // List.Sort takes the default comparer: IComparable<Protocol> for Protocol, and
            // IComparable for types that lack the generic interface.
            sorted.Sort();
            Assert.Equal(expected, sorted, byReference);
            Assert.Equal(expected, ListModule.SortWith(FuncConvert.FromFunc<T, T, int>((x, y) => LanguagePrimitives.GenericComparer.Compare(x, y)), List(items)), byReference);
        }

        [Fact]
        public void AnnotationValues_RankCaseBeforeValue()
        {
            // Ordinal order puts capital "B" before "a", because uppercase letters have lower code
            // points.
            AnnotationValue a = new AnnotationValue.Text("a"), b = new AnnotationValue.Text("b"), B = new AnnotationValue.Text("B");
            AnnotationValue low = new AnnotationValue.Float(-1), high = new AnnotationValue.Float(2.5), one = new AnnotationValue.Int(1);
            var sorted = new List<AnnotationValue> { one, high, b, a, low, B };
            sorted.Sort();
            // Expected: every Text case, then Float, then Int, whatever the values, so Int 1 sorts
            // after Float 2.5.
            Assert.Equal(new[] { B, a, b, low, high, one }, sorted);
            Assert.Equal(1, a.CompareTo(null));
        }

        [Fact]
        public void AnnotationValues_NaNSortsBelowNumbersAndEqualsItself()
        {
            var nan = new AnnotationValue.Float(double.NaN);
            // NaN is expected below 0 from either side and equal to another NaN, which keeps
            // sorting consistent when NaN is present.
            Assert.True(nan.CompareTo(new AnnotationValue.Float(0)) < 0);
            Assert.True(new AnnotationValue.Float(0).CompareTo(nan) > 0);
            Assert.Equal(0, nan.CompareTo(new AnnotationValue.Float(double.NaN)));
        }

        [Fact]
        public void OntologySourceReferences_OrderFieldByFieldThenCommentsByContent()
        {
            OntologySourceReference Ref(string description, string file, string name, string version, string comment) =>
                new OntologySourceReference(description, file, name, version, List(new Comment("c", comment)));
            // Each reference differs from the all-"a" base in one field or only in its comment, so
            // the expected order reads off the field priority. byVersion's comment "0" is lower
            // than "1", yet it sorts after both comment cases because the version decides first.
            var byComment1 = Ref("a", "a", "a", "a", "1");
            var byComment2 = Ref("a", "a", "a", "a", "2");
            var byVersion = Ref("a", "a", "a", "b", "0");
            var byName = Ref("a", "a", "b", "a", "0");
            var byFile = Ref("a", "b", "a", "a", "0");
            var byDescription = Ref("b", "a", "a", "a", "0");
            AssertBothOrders(new[] { byComment1, byComment2, byVersion, byName, byFile, byDescription },
                byDescription, byFile, byName, byVersion, byComment2, byComment1);
            // A separate instance with equal fields compares as 0, which shows comments compare by
            // content rather than by reference.
            Assert.Equal(0, byComment1.CompareTo(Ref("a", "a", "a", "a", "1")));
            Assert.Equal(1, byComment1.CompareTo(null));
        }

        [Fact]
        public void Protocols_OrderByIdThenFieldsThenListsByContent()
        {
            // Each protocol overrides the Make.Protocol defaults named here. The expected order
            // gives the priority ID, name, version, parameters, components, comments. byComponent
            // (parameter p, component d) sorts before byParameter (parameter q, component c), so
            // parameters decide before components.
            var byId = Make.Protocol("2", name: "a");
            var byName = Make.Protocol("1", name: "b");
            var byVersion = Make.Protocol("1", name: "a", version: "b");
            var byParameter = Make.Protocol("1", name: "a", version: "a", parameter: "q");
            var byComponent = Make.Protocol("1", name: "a", version: "a", component: "d");
            var byComment2 = Make.Protocol("1", name: "a", version: "a", comments: new Comment("c", "2"));
            var byComment1 = Make.Protocol("1", name: "a", version: "a", comments: new Comment("c", "1"));
            AssertBothOrders(new[] { byComment1, byComment2, byComponent, byParameter, byVersion, byName, byId },
                byId, byComment2, byParameter, byName, byComment1, byComponent, byVersion);
            Assert.Equal(0, byComment1.CompareTo(Make.Protocol("1", name: "a", version: "a", comments: new Comment("c", "1"))));
            Assert.Equal(1, byId.CompareTo(null));
            // The object overload casts null to Protocol and so gets the same 1.
            Assert.Equal(1, byId.CompareTo((object)null));
        }

        [Fact]
        public void Protocols_PositiveIdOrUriResultWinsOverLaterFields()
        {
            // ID "2" against "1" is positive and wins, even though name "a" sorts before "b".
            Assert.True(Make.Protocol("2", name: "a").CompareTo(Make.Protocol("1", name: "b")) > 0);
            // The URI decides before the version in both directions: laterUri has the larger URI
            // but the smaller version.
            var laterUri = Make.Protocol("1", uri: "b", version: "a");
            var earlierUri = Make.Protocol("1", uri: "a", version: "b");
            Assert.True(laterUri.CompareTo(earlierUri) > 0);
            Assert.True(earlierUri.CompareTo(laterUri) < 0);
            Assert.True(Make.Protocol("1", version: "b").CompareTo(Make.Protocol("1", version: "a")) > 0);
        }

        [Fact]
        public void Protocols_EqualByValueInEveryForm()
        {
            var protocol = Make.Protocol("1", comments: new Comment("c", "1"));
            var same = Make.Protocol("1", comments: new Comment("c", "1"));
            var otherName = Make.Protocol("1", name: "other", comments: new Comment("c", "1"));
            var otherComment = Make.Protocol("1", comments: new Comment("c", "2"));
            var otherTypeNumber = Make.Protocol("1", typeNumber: "2", comments: new Comment("c", "1"));
            IEqualityComparer comparer = LanguagePrimitives.GenericEqualityComparer;
            // The typed, object and structural Equals are all expected to agree.
            Assert.True(protocol.Equals(same));
            Assert.True(protocol.Equals((object)same));
            Assert.True(protocol.Equals(same, comparer));
            // A different name, comment content or protocol-type number each breaks equality on
            // every form.
            foreach (var other in new[] { otherName, otherComment, otherTypeNumber })
            {
                Assert.False(protocol.Equals(other));
                Assert.False(protocol.Equals((object)other));
                Assert.False(protocol.Equals(other, comparer));
            }
            Assert.False(protocol.Equals(null));
        }

        [Fact]
        public void Protocols_EqualOnesHashAlike()
        {
            var protocol = Make.Protocol("1", comments: new Comment("c", "1"));
            var same = Make.Protocol("1", comments: new Comment("c", "1"));
            // The two equal instances share one entry, so the set holds 2.
            var set = new HashSet<Protocol> { protocol, same, Make.Protocol("2") };
            Assert.Equal(2, set.Count);
            // The plain hash must match the structural hash taken under F#'s generic equality
            // comparer.
            Assert.Equal(protocol.GetHashCode(), same.GetHashCode(LanguagePrimitives.GenericEqualityComparer));
        }

        [Fact]
        public void Values_OrderByTagThenWithinCase()
        {
            Value one = new Value.Int(1), three = new Value.Int(3), half = new Value.Float(0.5), name = new Value.Name("b");
            Value a = new Value.Ontology(Oa("a")), b = new Value.Ontology(Oa("b"));
            // Tag decides first, so Int 3 precedes Float 0.5, and Ontology values follow in the
            // order of their annotation names.
            AssertBothOrders(new[] { one, three, half, name, a, b }, b, name, three, half, a, one);
            Assert.Equal(1, one.CompareTo(null));
        }
    }
}
