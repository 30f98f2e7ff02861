namespace LitJson
{
	/// <summary>
	/// The untyped form takes object, so each exporter must cast to its own type.
	/// </summary>
	internal delegate void ExporterFunc (object obj, JsonWriter writer);

	/// <summary>
	/// A strongly typed version of ExporterFunc
	/// </summary>
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
