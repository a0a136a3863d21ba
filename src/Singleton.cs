/// <summary>
/// Init makes the one Instance; setup that must run once belongs in the constructor.
/// </summary>
public class Singleton<T> where T : new()
{
    public static T Instance;
    public static void Init()
    {
        Instance = new T();
    }
}
