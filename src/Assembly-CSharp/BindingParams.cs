/*
 * Base for inspector-bound widget holders. GetFieldByName reads a non-public instance or static
 * field by its exact name and returns null when no such field exists.
 */
using System;
using System.Reflection;


using UnityEngine;

[Serializable]
public class BindingParams : MonoBehaviour 
{
	public object GetPropertyByName(string mName)
	{
		Type mType = GetType();
		
		PropertyInfo mInfo = null;
		
		mInfo = mType.GetProperty(mName);
		
        return null;
    }
    
    public object GetFieldByName(string mName)
    {
        Type mType = GetType();
        
        FieldInfo mInfo = null;
        
        // Public fields are not matched because BindingFlags.Public is absent.
        mInfo = mType.GetField(mName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static);

        object val = null;

        if (mInfo != null)
        {
            val = mInfo.GetValue(this);
        }

        return val;
	}
}
