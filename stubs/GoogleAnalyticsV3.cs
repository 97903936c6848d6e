// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3): no analytics service is reached;
// what it is asked to log is printed.
public class GoogleAnalyticsV3
{
    public static GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

    public void StartSession()
    {
        UnityEngine.Engine.Print("Analytics: session started");
    }

    public void LogScreen(string title)
    {
        UnityEngine.Engine.Print("Analytics: screen " + title);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        UnityEngine.Engine.Print("Analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}
