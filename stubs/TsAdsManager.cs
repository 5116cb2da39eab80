// Stand-in for the game's ads manager: there is no ad network or store here, so each call only
// prints that it was asked.
using System;

public static class TsAdsManager
{
	public static void ShowChartboost ()
	{
		Console.WriteLine ("TsAdsManager.ShowChartboost asked (no ad network here)");
	}

	public static void RateUs ()
	{
		Console.WriteLine ("TsAdsManager.RateUs asked (no store here)");
	}
}
