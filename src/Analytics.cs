/// <summary>
/// The game's analytics tracker.
/// </summary>
public static class Analytics
{
    public static GoogleUniversalAnalytics gua = GoogleUniversalAnalytics.Instance;
}
