/// <summary>The aircraft chosen in the menu.</summary>
public static class swipejhaz
{
    public static int aircraftIndex;
}
