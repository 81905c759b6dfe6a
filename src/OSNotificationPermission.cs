/// <summary>
/// Zero is NotDetermined, so an unset value reads as not yet asked.
/// </summary>
public enum OSNotificationPermission
{
	NotDetermined = 0, // User hasn't been asked yet
	Denied = 1, // User has declined permissions
	Authorized = 2, // User has accepted permissions
}
