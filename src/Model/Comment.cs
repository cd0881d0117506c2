using System;

namespace ISADotNet
{
    /// <summary>
    /// A named remark. Equal and hashed by value; ordered by Name, then Value, ordinally.
    /// </summary>
    public sealed record Comment(string Name, string Value) : IComparable
    {
        public int CompareTo(object obj)
        {
            Comment other = (Comment)obj;
            int nameResult = string.CompareOrdinal(this.Name, other.Name);
            return nameResult != 0 ? nameResult : string.CompareOrdinal(this.Value, other.Value);
        }
    }
}
