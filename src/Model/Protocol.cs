using System;
using System.Collections;
using Comparers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace ISADotNet
{
    /// <summary>
    /// A parameter of a protocol, named by an ontology annotation. Equal and hashed by value;
    /// ordered by that annotation.
    /// </summary>
    public sealed record ProtocolParameter(OntologyAnnotation ParameterName) : IComparable
    {
        public int CompareTo(object obj)
        {
            return this.ParameterName.CompareTo(((ProtocolParameter)obj).ParameterName, LanguagePrimitives.GenericComparer);
        }
    }

    /// <summary>
    /// A component of a protocol, by name. Equal and hashed by value; ordered by name, ordinally.
    /// </summary>
    public sealed record Component(string Name) : IComparable
    {
        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(this.Name, ((Component)obj).Name);
        }
    }

    /// <summary>
    /// A protocol. Ordering, equality and hashing go through ProtocolComparison.
    /// </summary>
    public sealed class Protocol : IComparable<Protocol>, IComparable, IStructuralComparable, IEquatable<Protocol>, IStructuralEquatable
    {
        public string ID { get; }

        public string Name { get; }

        public OntologyAnnotation ProtocolType { get; }

        public string Description { get; }

        public string URI { get; }

        public string Version { get; }

        public FSharpList<ProtocolParameter> Parameters { get; }

        public FSharpList<Component> Components { get; }

        public FSharpList<Comment> Comments { get; }

        public Protocol(string id, string name, OntologyAnnotation protocolType, string description, string uri, string version,
            FSharpList<ProtocolParameter> parameters, FSharpList<Component> components, FSharpList<Comment> comments)
        {
            this.ID = id;
            this.Name = name;
            this.ProtocolType = protocolType;
            this.Description = description;
            this.URI = uri;
            this.Version = version;
            this.Parameters = parameters;
            this.Components = components;
            this.Comments = comments;
        }

        /// <summary>
        /// A null obj gives 1. A negative ID result returns at once; any other goes on as n to
        /// CompareProtocolByAnnotation, which returns a positive one unchanged.
        /// </summary>
        public int CompareTo(Protocol obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int idResult = string.CompareOrdinal(this.ID, obj.ID);
            if (idResult < 0)
            {
                return idResult;
            }
            return ProtocolComparison.CompareProtocolByAnnotation(this, obj, idResult, null);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((Protocol)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return ProtocolComparison.CompareProtocolNullable(comp, this, obj, (Protocol)obj, null);
        }

        public bool Equals(Protocol obj)
        {
            return ProtocolComparison.ProtocolEquals(this, obj, null);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as Protocol);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is Protocol that
                && string.Equals(this.ID, that.ID)
                && string.Equals(this.Name, that.Name)
                && ProtocolComparison.ProtocolEqualsWithComparer(this, that, comp, null);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return ProtocolComparison.HashProtocol(comp, this, null);
        }

        public override int GetHashCode()
        {
            return ProtocolComparison.HashProtocol(LanguagePrimitives.GenericEqualityComparer, this, null);
        }
    }
}
