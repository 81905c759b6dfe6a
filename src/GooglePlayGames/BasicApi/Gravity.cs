/*
 * Named gravity values, used as the type that SetGravityForPopups in IClientImpl takes.
 */
namespace GooglePlayGames.BasicApi {
	// gravity constants
	public enum Gravity {
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}
}
