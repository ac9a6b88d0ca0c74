/*
 * Attribute that takes a type argument; its constructor stores nothing.
 */
using UnityEngine;


public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}
