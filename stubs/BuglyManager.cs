// Stand-in for the crash reporting SDK: nothing is reported here.
public static class BuglyManager
{
    public static void Init() { }
}
