// Stand-in for the Chartboost ad SDK: no network and no real ads. After init an interstitial
// "shows" (it is printed and counts as visible) until the back key closes it.
using System;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		static bool initialized;
		static bool visible;

		public static void init(string appId, string appSignature)
		{
			initialized = true;
		}

		public static void showInterstitial(string location)
		{
			if (!initialized)
			{
				return;
			}
			Console.WriteLine("Ad: showing an interstitial" + (location == null ? "" : " at " + location));
			visible = true;
		}

		public static bool isImpressionVisible()
		{
			return visible;
		}

		/// <summary>Closes a visible ad and says so; with none visible, the key is left to the game.</summary>
		public static bool onBackPressed()
		{
			if (!visible)
			{
				return false;
			}
			Console.WriteLine("Ad: closed");
			visible = false;
			return true;
		}

		public static void pause(bool paused)
		{
		}

		public static void destroy()
		{
			initialized = false;
			visible = false;
		}
	}

	public class CBManager : MonoBehaviour
	{
	}
}
