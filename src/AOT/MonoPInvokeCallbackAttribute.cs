/*
 * Attribute whose constructor takes a Type and keeps nothing.
 */
using System;
namespace AOT
{
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
