// Stand-in for the Chartboost ad service: it shows no ad and prints that an interstitial was asked for.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string location;

		CBLocation(string location)
		{
			this.location = location;
		}

		public override string ToString()
		{
			return location;
		}
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: interstitial asked for at " + location + " (no ad shown)");
		}
	}
}
