/*
 * Declares the exporter delegates, which write a value through a JsonWriter, and the internal
 * Condition enum.
 */
using System.Reflection.Emit;
namespace LitJson
{
	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
