using UnityEngine;

public enum TriggerEnemyType
{
    EnemyOn,
    EnemyOff
}

/// <summary>
/// An enemy the companion may chase while its type is EnemyOn.
/// </summary>
public class TriggerEnemyBase : MonoBehaviour
{
    public TriggerEnemyType type;
}
