// Stand-in for the Prime31 Etcetera plugin's Android toast.
public class EtceteraAndroid
{
	public static void showToast(string text, bool useShortDuration)
	{
		System.Console.WriteLine("[toast] " + text);
	}
}
