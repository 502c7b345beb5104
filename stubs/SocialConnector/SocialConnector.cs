// Stand-in for the phone's share sheet: it prints what it is handed.
namespace SocialConnector
{
	public class SocialConnector
	{
		public static void Share(string text, string url, string textureUrl)
		{
			System.Console.WriteLine("share: " + text + " " + url + " " + textureUrl);
		}
	}
}
