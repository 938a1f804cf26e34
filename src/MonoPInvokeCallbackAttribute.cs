/*
 * Marker attribute for native-callback methods that stores nothing and ignores its type argument.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
