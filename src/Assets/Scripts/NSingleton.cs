/*
 * Keeps one host component that survives scene loads and stores plain objects keyed by their type,
 * so any code can share one instance of a class through GetScriptSingleton. The instance property
 * builds the host lazily on the runtimePool object. Entries flagged as permanent are also recorded
 * in a second dictionary, and CleanUp drops every other entry. After OnApplicationQuit, both
 * getters return null, so nothing new is created during shutdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class NSingleton : MonoBehaviour {

  /// <summary>
  /// Static, so it outlives the component; nothing in this class resets it.
  /// </summary>
  private static bool isQuitting = false;
  public static NSingleton _instance = null;
  
  public static NSingleton instance
  {
    get
    {
      if( isQuitting ){
        return null;
      }

      if (_instance == null)
      {
        // If the host is destroyed, Unity's null check makes the next access build a fresh one
        // with empty dictionaries.
        _instance = NSingleton.runtimePool.AddComponent<NSingleton>();
        DontDestroyOnLoad(_instance);
      }
      return _instance;
    }
  }

  private static GameObject _runtimePool = null;

  public Dictionary<System.Type, System.Object> scriptSingletonHash = new Dictionary<Type, object>();
  /// <summary>
  /// Marks which keys CleanUp must keep; its values mirror those in scriptSingletonHash.
  /// </summary>
  public Dictionary<System.Type, System.Object> permanentScriptSingletonHash = new Dictionary<Type, object>();

  public static GameObject runtimePool
  {
    get{
      if( isQuitting ){
        return null;
      }
      if (_runtimePool == null)
      {
        GameObject instance_wrapper = new GameObject("Singletons");
        _runtimePool = new GameObject("Singletons");
        DontDestroyOnLoad(_runtimePool);
      }
      return _runtimePool;
    }
  }

  public static bool isPoolNull(){
    return (_runtimePool == null);
  }
  
  public static bool HasSingleton(System.Type tType)
  {
    // Reads _instance rather than instance, so a query never creates the host.
    if (_instance == null || isQuitting)
      return false;
    
    if (_instance.scriptSingletonHash.ContainsKey(tType))
      return true;
    else
      return false;
  }

  /// <summary>
  /// 默认创建的脚本单件，都是永久性的。场景会检查永久性单件，在切换场景的时候不清理。需要主动清理请使用：GetScriptSingleton(bool permanent)
  /// </summary>
  public static T GetScriptSingleton<T>() where T : new()
  {
    return GetScriptSingleton<T>(true);
  }

  public static T GetScriptSingleton<T>(bool permanent) where T : new()
  {
    System.Type t = typeof(T);
    // A cached entry is returned as it is; the permanent flag of a later call does not change how
    // it was first stored.
    if (instance == null || instance.scriptSingletonHash == null)
    {
      Debug.Log("NSingleton instance is null");
    }else if (instance.scriptSingletonHash.ContainsKey(t))
    {
      return (T)instance.scriptSingletonHash[t];
    }
    
    // For value types default(T) is not null, so the zero value is stored; reference types get new
    // T().
    T singleton = default(T) != null ? default(T) : new T();
    // Without a host the object is returned uncached, so each such call makes a new one.
    if (NSingleton.instance != null)
    {
      if (permanent)
      {
        instance.permanentScriptSingletonHash[t] = singleton;
      }
      
      instance.scriptSingletonHash[t] = singleton;
    }
    
    return singleton;
  }

  public void CleanUp()
  {
    // Keys are collected first because removing from a Dictionary during its foreach throws.
    List<System.Type> temp = new List<Type>();
    foreach (KeyValuePair<System.Type, System.Object> pair in scriptSingletonHash)
    {
      if (permanentScriptSingletonHash.ContainsKey(pair.Key))
      {
      }
      else
      {
        temp.Add(pair.Key);
      }
    }
    
    foreach (System.Type type in temp)
    {
      scriptSingletonHash.Remove(type);
    }
  }

  void OnApplicationQuit()
  {
    isQuitting = true;
  }

}
