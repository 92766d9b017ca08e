using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, as a freshly loaded scene would.</summary>
public abstract class Hosted : IDisposable
{
    protected Hosted() { Engine.Reset(); }

    public virtual void Dispose() { Engine.Reset(); }

    /// <summary>An inactive object, so fields can be set before its scripts wake.</summary>
    protected static GameObject Inactive(string name, params Type[] components)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }
}
