/*
 * Attribute that takes a type, which its constructor discards; it holds no data.
 */
using System;

using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type) {}
}
