/*
 * Reflection helpers. MsgConvertable copies values, in either direction, between a subclass's
 * public fields and the same-named public properties of a message of type T. PrefabManager
 * instantiates the Resources prefab named by a type's PrefabAttribute and returns its component of
 * that type.
 */
using System;
using System.Reflection;
using UnityEngine;

public class MsgConvertable<T> where T : class, new()
{
	public void fromMsg(T msg)
	{
		// GetType gives the runtime subclass, so fields declared there are included; fields with
		// no matching property are skipped.
		FieldInfo[] myFields = GetType().GetFields();
		Type type = msg.GetType();
		foreach(FieldInfo field in myFields)
		{
			PropertyInfo property = type.GetProperty(field.Name);
			if (property == null)
				continue;

			var value = property.GetValue(msg, null);
			field.SetValue(this, value);
		}
	}

	public T toMsg()
	{
		T msg = new T();
		FieldInfo[] myFields = GetType().GetFields();
		Type type = msg.GetType();
		foreach(FieldInfo field in myFields)
		{
			PropertyInfo property = type.GetProperty(field.Name);
			if (property == null)
				continue;
			
			property.SetValue(msg, field.GetValue(this), null);
		}
		
		return msg;
	}
}

public class PrefabManager : Singleton<PrefabManager>
{
    public T CreatePrefab<T>()
    {
        MemberInfo info = typeof(T);
        // Inherited attributes count too; without one, the method throws.
        object[] attributes = info.GetCustomAttributes(typeof(PrefabAttribute), true);
        if (attributes.Length > 0)
        {
            PrefabAttribute myAttribute = attributes[0] as PrefabAttribute;
            if (myAttribute != null)
            {
                UnityEngine.Object prefab = Resources.Load(myAttribute.path);
                GameObject gameObject = (GameObject) UnityEngine.Object.Instantiate(prefab);
                return gameObject.GetComponent<T>();
            }
            throw new Exception("Something went terribly wrong with attribute of class " + info.Name);
        }
        throw new Exception("Class " + info.Name + " doesn't have PrefabAttribute");
    }
}
