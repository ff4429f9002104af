using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Generic base for scene-wide components; the instance is found lazily on first access rather than
/// registered in Awake, so it works even before the object's own Awake has run.
/// </summary>
public abstract class Singleton <Type> : MonoBehaviour where Type : MonoBehaviour 
{
    private static Type self;

    protected Singleton(){}

    public static Type Self()
    {
        //We found that the singleton was null.
        if(self == null)
        {
            // Resources.FindObjectsOfTypeAll also returns inactive objects and prefab assets, so
            // the result has to be filtered before use.
            var instances = Resources.FindObjectsOfTypeAll<Type>();

            //No instances of this type of singleton were found.
            if(instances.Length < 1)
            {
                Debug.LogError("No Singleton of the correct type were found.");
                // Returns null, so callers that dereference Self() directly will throw if no
                // instance exists.
                return null;
            }


            //We get the real gameobject ignoring the prefabs
            var actualGameobjects = GetRealGameObjects(instances);

            //At least one gameobject was found.
            if(actualGameobjects.Count > 0)
            {
                //We pick the first one.
                self = actualGameobjects[0];

                //We remove any other copy.
                for(int i = 1; i < actualGameobjects.Count; i ++)
                {
                    // Destroy removes only the extra component, not its GameObject; the surviving
                    // instance is whichever the search returned first.
                    Destroy(actualGameobjects[i]);
                }

                return self;
            }
            else
            {
                Debug.LogError("No Instantiated Singleton of the correct type were found.");
                return null;
            }
        }
        //Otherwise return the stored instance.
        else
        {
            return self;
        }
    }

    /// <summary>
    /// Keeps objects whose hideFlags are neither HideAndDontSave nor NotEditable; any other flag
    /// combination still passes.
    /// </summary>
    public static List<ObjectType> GetRealGameObjects<ObjectType>(ObjectType [] originalArray) where ObjectType : MonoBehaviour 
    {
        List<ObjectType> realGameObjects = new List<ObjectType>();

        for(int i = 0; i < originalArray.Length; i++)
        {
            if((originalArray[i].hideFlags != HideFlags.HideAndDontSave) && (originalArray[i].hideFlags != HideFlags.NotEditable))
            {
                realGameObjects.Add(originalArray[i]);
            }
        }

        return realGameObjects;
    }
}
