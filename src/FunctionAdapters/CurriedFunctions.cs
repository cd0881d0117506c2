/*
 * Adapts curried F# functions over strings and ints into concrete FSharpFunc subclasses, with one
 * class for each argument layer. Each outer wrapper holds a curried function. Its Invoke applies
 * the first argument to that function and wraps the returned partial function in the next smaller
 * wrapper. A chain of Invoke calls therefore ends in a one-argument wrapper that forwards the last
 * argument. Results pass through unchanged, and the wrappers share no state beyond the function
 * each one holds.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace FunctionAdapters
{
    internal static class CurriedFunctions
    {
        /// <summary>
        /// Innermost string-to-string layer: it holds one single-argument function and returns
        /// whatever that function returns for each call.
        /// </summary>
        [Serializable]
        internal sealed class StringClosureWrapper : FSharpFunc<string, string>
        {
            /// <summary>
            /// Hidden from debugger variable views; it is the only state and is set once by the
            /// constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> InnerFunction;

            [DebuggerNonUserCode]
            internal StringClosureWrapper(FSharpFunc<string, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(string arg20)
            {
                // The constructor does not check its argument, so a null InnerFunction throws
                // NullReferenceException here rather than at construction.
                return InnerFunction.Invoke(arg20);
            }
        }

        /// <summary>
        /// Two-argument string layer: wrapper.Invoke("a").Invoke("b") returns the same string as
        /// InnerFunction.Invoke("a").Invoke("b").
        /// </summary>
        [Serializable]
        internal sealed class StringCurriedWrapper : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringCurriedWrapper(FSharpFunc<string, FSharpFunc<string, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<string, string> Invoke(string arg10)
            {
                // The partial function for arg10 is wrapped, not called, so the second argument is
                // applied only when the caller invokes the returned wrapper.
                return new StringClosureWrapper(this.InnerFunction.Invoke(arg10));
            }
        }

        /// <summary>
        /// Innermost int-to-string layer, returned by StringToIntCurriedWrapper.
        /// </summary>
        [Serializable]
        internal sealed class IntClosureWrapper : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> InnerFunction;

            [DebuggerNonUserCode]
            internal IntClosureWrapper(FSharpFunc<int, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(int arg20)
            {
                return InnerFunction.Invoke(arg20);
            }
        }

        /// <summary>
        /// String-then-int layer: Invoke("x") returns an IntClosureWrapper whose Invoke(3) returns
        /// InnerFunction.Invoke("x").Invoke(3).
        /// </summary>
        [Serializable]
        internal sealed class StringToIntCurriedWrapper : FSharpFunc<string, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringToIntCurriedWrapper(FSharpFunc<string, FSharpFunc<int, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<int, string> Invoke(string arg10)
            {
                return new IntClosureWrapper(this.InnerFunction.Invoke(arg10));
            }
        }

        /// <summary>
        /// Forwarding layer for the last int argument, produced by IntCurriedWrapper.
        /// </summary>
        [Serializable]
        internal sealed class IntToStringWrapper : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> InnerFunction;

            [DebuggerNonUserCode]
            internal IntToStringWrapper(FSharpFunc<int, string> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override string Invoke(int arg30)
            {
                return InnerFunction.Invoke(arg30);
            }
        }

        [Serializable]
        internal sealed class IntCurriedWrapper : FSharpFunc<int, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, string>> InnerFunction;

            [DebuggerNonUserCode]
            internal IntCurriedWrapper(FSharpFunc<int, FSharpFunc<int, string>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<int, string> Invoke(int arg20)
            {
                return new IntToStringWrapper(this.InnerFunction.Invoke(arg20));
            }
        }

        /// <summary>
        /// Three-argument layer: Invoke("s") gives an IntCurriedWrapper, its Invoke(1) gives an
        /// IntToStringWrapper, and that wrapper's Invoke(2) returns
        /// InnerFunction.Invoke("s").Invoke(1).Invoke(2).
        /// </summary>
        [Serializable]
        internal sealed class StringIntCurriedWrapper : FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>> InnerFunction;

            [DebuggerNonUserCode]
            internal StringIntCurriedWrapper(FSharpFunc<string, FSharpFunc<int, FSharpFunc<int, string>>> innerFunction)
            {
                this.InnerFunction = innerFunction;
            }

            public override FSharpFunc<int, FSharpFunc<int, string>> Invoke(string arg10)
            {
                // Each applied layer allocates a new wrapper, so every partial application creates
                // fresh objects.
                return new IntCurriedWrapper(this.InnerFunction.Invoke(arg10));
            }
        }
    }
}
