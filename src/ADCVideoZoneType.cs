/// <summary>
/// An enum whose only value is Interstitial.
/// </summary>
public enum ADCVideoZoneType {
	Interstitial
}
