using System;

/// <summary>
/// MonoPInvokeCallback attribute requires for iOS platform
/// It should be used for static methods, which are called from native code
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// Constructor for MonoPInvokeCallbackAttribute
    /// </summary>
    /// <param name="type">Callback type</param>
    public MonoPInvokeCallbackAttribute(Type type) { }
}
