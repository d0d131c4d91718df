using System;

/// <summary>
/// Place this attribute on any delegates used to call into native code.
/// This is required when using the IL2CPP scripting backend.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// The type argument is not stored; only the attribute's presence matters.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
