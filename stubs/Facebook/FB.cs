// Stand-in for the Facebook SDK: no network. Login signs the local user in at once (covering and
// uncovering the game as the real dialog does) and a feed post is printed.
using System;

public class FBResult
{
	public readonly string Text;

	public FBResult(string text)
	{
		Text = text;
	}
}

public static class FB
{
	static Action<bool> hideUnity;

	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; }

	public static void Init(Action onInit, Action<bool> onHideUnity)
	{
		hideUnity = onHideUnity;
		onInit();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		hideUnity(false);
		IsLoggedIn = true;
		UserId = Environment.UserName;
		hideUnity(true);
		callback(new FBResult("Logged in as " + UserId + " for " + scope));
	}

	public static void Feed(string to, string caption, string name, string link, string status, string picture,
		string source, string actionName, string actionLink, string reference, object properties, Action<FBResult> callback)
	{
		string post = "\"" + status + "\" - " + name + " (" + caption + ") picture " + picture;
		Console.WriteLine("Facebook post: " + post);
		callback(new FBResult("Posted " + post));
	}
}
