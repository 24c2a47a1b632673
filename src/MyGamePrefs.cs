/// <summary>
/// PlayerPrefs keys for the rate and share pop-ups. AdsManager1 skips a pop-up once its key exists.
/// </summary>
public class MyGamePrefs
{
	public static string Is_Rated = "Is_Rated";
	public static string Is_Shared = "Is_Shared";
}
