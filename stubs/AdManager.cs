// Stand-in for the ad service: shows no ad, only counts the requests so a run can see them.
public static class AdManager
{
	public static int adsAsked;

	public static void showAdMob() => adsAsked++;
}
