// Stands in for OzNet's OzSingleton: one MonoBehaviour of each type, each on its own DontDestroyOnLoad object,
// made on the first call.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class OzSingleton
{
    private static readonly Dictionary<Type, MonoBehaviour> Instances = new Dictionary<Type, MonoBehaviour>();

    public static T GetSingleTon<T>() where T : MonoBehaviour
    {
        MonoBehaviour found;
        if (Instances.TryGetValue(typeof(T), out found) && found != null)
        {
            return (T)found;
        }
        GameObject go = new GameObject(typeof(T).Name);
        UnityEngine.Object.DontDestroyOnLoad(go);
        T instance = go.AddComponent<T>();
        Instances[typeof(T)] = instance;
        return instance;
    }
}
