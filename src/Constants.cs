/// <summary>
/// Flags that outlive a scene.
/// </summary>
public class Constants {
	/// <summary>
	/// Set when the pause dialogue opens, so the main menu shows no start interstitial on a return
	/// through it; the end dialogue's Main menu and the level selection's Back clear it.
	/// </summary>
	public static bool gamepause;
}
