/*
 * Builds sample model objects with two local helpers, then sorts four lists, each through its
 * type's own comparison, and prints the resulting order. Next, a hash set shows that equal
 * protocols collapse into one entry. Last, the adapter functions are applied to an annotation, a
 * material attribute, factors and values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FunctionAdapters;
using ISADotNet;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

// Builds a few model objects and shows each job of the library at work, one result a line.
OntologyAnnotation Term(string name, string number) =>
    new OntologyAnnotation(new AnnotationValue.Text(name), "OBI", "OBI:0000001", number == null ? null : FSharpOption<string>.Some(number));
// Every protocol built here gets the same "growth" type, one temperature parameter, one chamber
// component and no comments, so two protocols differ only in ID and name.
Protocol MakeProtocol(string id, string name) =>
    new Protocol(id, name, Term("growth", null), "grow plants", "", "1.0",
        ListModule.OfArray(new[] { new ProtocolParameter(Term("temperature", null)) }),
        ListModule.OfArray(new[] { new Component("chamber") }), FSharpList<Comment>.Empty);
void Show<T>(string label, IEnumerable<T> items) => Console.WriteLine(label + ": " + string.Join(", ", items));

var protocols = new List<Protocol> { MakeProtocol("p2", "watering"), MakeProtocol("p1", "sowing") };
// List.Sort uses Protocol's IComparable<Protocol>, which compares the IDs ordinally first, so "p1
// sowing" is expected before "p2 watering".
protocols.Sort();
Show("protocols sorted", protocols.ConvertAll(p => p.ID + " " + p.Name));

var values = new List<Value> { new Value.Name("high"), new Value.Float(2.5), new Value.Int(3), new Value.Int(1) };
// Values rank by case tag before content, so the order is Int 1, Int 3, Float 2.5, Name high, and
// it prints as "1, 3, 2.5, high".
values.Sort();
Show("values sorted", values.ConvertAll(v => v.PrintCompact()));

var annotationValues = new List<AnnotationValue> { new AnnotationValue.Int(1), new AnnotationValue.Text("leaf"), new AnnotationValue.Float(0.5) };
// The tests expect Text before Float before Int, so this sorts to "leaf", 0.5, 1.
annotationValues.Sort();
Show("annotation values sorted", annotationValues.ConvertAll(AnnotationValue.toString));

var sources = new List<OntologySourceReference>
{
    new OntologySourceReference("units", "uo.owl", "UO", "2", FSharpList<Comment>.Empty),
    new OntologySourceReference("investigations", "obi.owl", "OBI", "1", FSharpList<Comment>.Empty),
};
// Description is compared first, and "investigations" is ordinally less than "units", so OBI
// prints before UO.
sources.Sort();
Show("source references sorted", sources.ConvertAll(s => s.Name));

// The two calls make separate instances with equal fields; value equality and hashing collapse
// them, so the count is 1.
var set = new HashSet<Protocol> { MakeProtocol("p1", "sowing"), MakeProtocol("p1", "sowing") };
Console.WriteLine("equal protocols in a set: " + set.Count);

// FuncConvert.FromFunc gives a curried F# function; the two Invoke calls supply "leaf" then "area"
// to give "leaf area".
var join = new CurriedFunctions.StringCurriedWrapper(FuncConvert.FromFunc<string, string, string>((a, b) => a + " " + b));
Console.WriteLine("curried, one argument at a time: " + join.Invoke("leaf").Invoke("area"));

var term = Term("leaf", "#1");
Console.WriteLine("annotation text: " + OntologyFunctions.OntologyNameTextSelector.Instance.Invoke(term));
// The number "#1" is appended directly, so this prints "leaf#1", while the line above gives just
// "leaf".
Console.WriteLine("annotation numbered name: " + OntologyFunctions.OntologyNameWithNumberSelector.Instance.Invoke(term));
Console.WriteLine("material attribute: " + OntologyFunctions.MaterialAttributeNameSelector.Instance.Invoke(new MaterialAttribute(term)));
var factors = ListModule.OfArray(new[] { new Factor(FSharpOption<string>.Some("light"), term), new Factor(null, term) });
// The light factor's name option gives "light", and the factor with None gives an empty name; the
// quotes make that empty name visible.
Show("factor names", ListModule.Map(OntologyPrintFunctions.FactorNameDefaultSelector.Instance, factors).Select(n => "\"" + n + "\""));
// The unit follows after a space, giving "2.5 mg".
Console.WriteLine("value with unit: " + new OntologyFunctions.ValuePrintWithUnitSelector(FSharpOption<string>.Some("mg")).Invoke(new Value.Float(2.5)));
Console.WriteLine("value without unit: " + OntologyFunctions.ValueIdentitySelector.Instance.Invoke(new Value.Name("high")));
