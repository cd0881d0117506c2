/*
 * Short builders with fixed defaults, so each test sets only the fields it checks. Oa fixes source
 * "src" and accession "acc". Protocol gives each protocol a "type" annotation, one parameter and
 * one component.
 */
using ISADotNet;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Annotations.Tests
{
    /// <summary>
    /// Builds model objects for the tests; every call makes new instances.
    /// </summary>
    internal static class Make
    {
        internal static FSharpList<T> List<T>(params T[] items) => ListModule.OfArray(items);

        internal static OntologyAnnotation Oa(string name, string number = null) =>
            new OntologyAnnotation(new AnnotationValue.Text(name), "src", "acc", number == null ? null : FSharpOption<string>.Some(number));

        /// <summary>
        /// Leaving out comments gives an empty list.
        /// </summary>
        internal static Protocol Protocol(string id, string name = "n", string typeNumber = null, string uri = "u", string version = "v",
            string parameter = "p", string component = "c", params Comment[] comments) =>
            new Protocol(id, name, Oa("type", typeNumber), "d", uri, version,
                List(new ProtocolParameter(Oa(parameter))), List(new Component(component)), List(comments));
    }
}
