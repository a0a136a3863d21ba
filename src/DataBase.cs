using System;
using System.Collections.Generic;

/// <summary>
/// Named numbers, strings and child data that notify their bound listeners on every change.
/// </summary>
public class DataBase
{
    Dictionary<string, double> numbers = new Dictionary<string, double>();
    Dictionary<string, string> strings = new Dictionary<string, string>();
    Dictionary<string, DataBase> children = new Dictionary<string, DataBase>();
    List<Action<DataBase>> binds = new List<Action<DataBase>>();
    /// <summary>
    /// True only during the call that Bind makes at once.
    /// </summary>
    public bool initBind;
    /// <summary>
    /// The keys changed by the change being reported, with their new values.
    /// </summary>
    public Dictionary<string, object> ChangeDic = new Dictionary<string, object>();

    public double GetNumberValue(string key)
    {
        return numbers.TryGetValue(key, out double v) ? v : 0;
    }
    public void SetNumberValue(string key, double value)
    {
        numbers[key] = value;
        Change(key, value);
    }
    public string GetStringValue(string key)
    {
        return strings.TryGetValue(key, out string v) ? v : "";
    }
    public void SetStringValue(string key, string value)
    {
        strings[key] = value;
        Change(key, value);
    }
    public DataBase GetDataValue(string name)
    {
        if (!children.ContainsKey(name))
        {
            children[name] = new DataBase();
        }
        return children[name];
    }
    public void Bind(Action<DataBase> action)
    {
        binds.Add(action);
        initBind = true;
        action(this);
        initBind = false;
    }
    public void Unbind(Action<DataBase> action)
    {
        binds.Remove(action);
    }
    void Change(string key, object value)
    {
        ChangeDic = new Dictionary<string, object> { { key, value } };
        foreach (var b in binds.ToArray())
        {
            b(this);
        }
        ChangeDic = new Dictionary<string, object>();
    }
}
