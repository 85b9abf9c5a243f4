using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// All lists the live instances of T: each joins on Awake and leaves when destroyed.
/// </summary>
public class ListedMonoBehaviour<T> : MonoBehaviour where T : ListedMonoBehaviour<T>
{
    private static readonly List<T> _all = new List<T>();

    public static List<T> All
    {
        get { return _all; }
    }

    protected virtual void Awake()
    {
        _all.Add((T)this);
    }

    protected virtual void OnDestroy()
    {
        _all.Remove((T)this);
    }
}
