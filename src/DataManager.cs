using System.Collections.Generic;

/// <summary>
/// Registry of the game's named data slots.
/// </summary>
public class DataManager : Singleton<DataManager>
{
    Dictionary<string, DataBase> datas = new Dictionary<string, DataBase>();
    /// <summary>
    /// Registers data under name, or a new empty DataBase when data is null, and returns it.
    /// </summary>
    public DataBase addData(string name, DataBase data)
    {
        datas[name] = data ?? new DataBase();
        return datas[name];
    }
    public DataBase getData(string name)
    {
        return datas.TryGetValue(name, out DataBase d) ? d : null;
    }
}
