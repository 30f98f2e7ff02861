namespace LitJson
{
	/// <summary>
	/// Returns object; callers cast the result to the target type.
	/// </summary>
	internal delegate object ImporterFunc (object input);

    /// <summary>
    /// A strongly typed version of ImporterFunc
    /// </summary>
    public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
}
