/// <summary>
/// The platform a path leads to; Miniature is a path that ends at no platform.
/// </summary>
public enum PlatformPosition {
	Top,
	Bottom,
	Miniature
}
