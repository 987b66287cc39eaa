/// <summary>
/// Exposes a fixed set of named Unity layers as static properties, each returning one entry of a
/// read-only list built once during static initialization. Properties look up entries by list
/// position, not by layer number, so reordering or inserting entries shifts every later property.
/// </summary>
public sealed class SRLayers
{
	private const string _tsInternal = "1.1.1-Unity5";

	private SRLayers(
	)
	{
	}

	private static System.Collections.Generic.IList<TypeSafe.Layer> __all = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.Layer>(new[]
	{
		new TypeSafe.Layer("Default", 0),
		new TypeSafe.Layer("TransparentFX", 1),
		new TypeSafe.Layer("Ignore Raycast", 2),
		new TypeSafe.Layer("Water", 4),
		new TypeSafe.Layer("UI", 5),
		new TypeSafe.Layer("Room", 8),
		new TypeSafe.Layer("Space", 9),
		new TypeSafe.Layer("Slide", 10),
		new TypeSafe.Layer("World", 31)
	});

	public static global::TypeSafe.Layer Default { get { return __all[0]; } }

	public static global::TypeSafe.Layer TransparentFX { get { return __all[1]; } }

	public static global::TypeSafe.Layer Ignore_Raycast { get { return __all[2]; } }

	/// <summary>
	/// List position 3 holds layer number 4, because number 3 is absent from the list.
	/// </summary>
	public static global::TypeSafe.Layer Water { get { return __all[3]; } }

	public static global::TypeSafe.Layer UI { get { return __all[4]; } }

	public static global::TypeSafe.Layer Room { get { return __all[5]; } }

	public static global::TypeSafe.Layer Space { get { return __all[6]; } }

	public static global::TypeSafe.Layer Slide { get { return __all[7]; } }

	public static global::TypeSafe.Layer World { get { return __all[8]; } }

	/// <summary>
	/// Returns the shared read-only list, so callers cannot add or remove layers.
	/// </summary>
	public static System.Collections.Generic.IList<global::TypeSafe.Layer> All { get { return __all; } }
}
