// Stand-in for the ads and rating service: no store is reached, it only says what is asked for.
public static class TsAdsManager {
	public static void RateUs() => UnityEngine.Debug.Log("TsAdsManager.RateUs: the store's rating page is asked for");
}
