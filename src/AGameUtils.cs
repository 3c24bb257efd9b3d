/// <summary>
/// What the main menu's Feedback and More apps pass on. The real values are not known: these are
/// placeholders.
/// </summary>
public class AGameUtils {
	public const string EMAIL_SUBJECT = "Feedback";
	public const string PACKAGE_NAME = "com.example.policetruck";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
	public const string MORE_APPS_URL = "https://example.com/apps";
}
