// Stand-in for the analytics SDK: nothing is sent here.
public static class FireBaseManager
{
    public static void Init() { }
}
