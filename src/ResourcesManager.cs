using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Object = UnityEngine.Object;

/// <summary>
/// Keeps one loaded asset per resource path with a reference count, and maps instance ids back to
/// paths so unbinds by id still find the entry.
/// </summary>
public class ResourcesManager
{
    private static AsyncOperation asyncOperation;
    private static Hashtable idTable;
    private static Hashtable resourceTable;

    /* Loads the given file path into memory on the device if it has not already
     * been loaded. We will also keep track of the ID's for the resources
     * simply so that we can help unbinding clean up any screw ups that caused an
     * unbind call to occur with an ID instead of an asset path.
    */
	public static string urlPath = "http://203.0.113.10/"; 
	public static string imagePath = "RTP/charImg/";
	
	/// <summary>
	/// Same as BindResource but without logging a failed load; fileName is not used.
	/// </summary>
	public static Object BindResourceWeb(string resource, string fileName, Type type)
	{
		if (resourceTable == null)
        {
			resourceTable = new Hashtable ();
        }

        if (idTable == null)
        {
            idTable = new Hashtable();
        }

        Hashtable hashTable = resourceTable;
        ArrayList resourceList;

        // A path already loaded returns the cached asset and adds a reference; the type argument
        // is ignored in that case.
        if (hashTable.ContainsKey(resource))
        {
            resourceList = (ArrayList)hashTable[resource];
            var refCount = (int) resourceList[1];
            refCount++;
            resourceList[1] = refCount;

            return resourceList[0] as Object;
        }
	
		Object bindedResource = Resources.Load(resource, type);
		if(bindedResource)
		{
			resourceList = new ArrayList();
			
			resourceList.Add(bindedResource);
			// Each entry is a two-item list: index 0 is the asset, index 1 its reference count.
			resourceList.Add(1);
			
			hashTable.Add(resource, resourceList);
			idTable.Add(bindedResource.GetInstanceID().ToString(), resource);
		}
		return bindedResource;
	} 
    public static Object BindResource(string resource, Type type)
    {
        if (resourceTable == null)
        {
            resourceTable = new Hashtable();
        }

        if (idTable == null)
        {
            idTable = new Hashtable();
        }

        Hashtable hashTable = resourceTable;
        ArrayList resourceList;

        if (hashTable.ContainsKey(resource))
        {
            resourceList = (ArrayList) hashTable[resource];
            var refCount = (int) resourceList[1];
            refCount++;
            resourceList[1] = refCount;

            return resourceList[0] as Object;
        }

        var bindedResource = Resources.Load(resource, type);
        if (bindedResource) 
        {
            resourceList = new ArrayList();

            resourceList.Add(bindedResource);
            resourceList.Add(1);

            hashTable.Add(resource, resourceList);
            idTable.Add(bindedResource.GetInstanceID().ToString(), resource);
        }
        else 
        {
            Logger.LogMessage("Failed to load resource " + resource);
        }
        return bindedResource;
    }

    public static string ResolveBindName(string resource)
    {
        // Spawned objects are named "prefabId:instanceId", so the first part is the prefab's
        // instance id.
        string[] split = resource.Split(':');

        // Split always returns at least one element and never null, so this branch never returns.
        if (split[0] == null)
        {
            return resource;
        }

        if (resourceTable == null || idTable == null)
        {
            Debug.LogError("Attempting to resolve resource " + resource + ", but resource tables don't exist.");
            return split[0];
        }

        if (idTable.ContainsKey(split[0]))
        {
            return (string) idTable[split[0]];
        }

        return split[0];
    }

    /* Unbinds a resource that was previously bound. This will release the
     * resource and get it ready for release next time memory gets purged.
     * 
     * Note that the unbinding is based on the asset file name and not the
     * instance id.
    */

    public static void UnbindResource(string resource)
    {
        if (resourceTable == null || idTable == null)
        {
            Debug.LogError("Attempting to unload resource " + resource + ", but resource tables don't exist.");
            return;
        }

        Hashtable hashTable = resourceTable;
        ArrayList resourceList;

        var resourceName = resource;

        // The key may be an instance id string, as used by DespawnGameObject; it is translated to
        // the asset path first.
        if (idTable.ContainsKey(resource))
        {
            resourceName = (string) idTable[resource];
        }

        if (hashTable.ContainsKey(resourceName))
        {
            resourceList = (ArrayList) hashTable[resourceName];
            var refCount = (int) resourceList[1];
            refCount--;
            resourceList[1] = refCount;

            // At zero references both table entries are dropped; the asset itself is only freed by
            // a later UnloadUnusedResources.
            if (refCount <= 0)
            {
                idTable.Remove((resourceList[0] as Object).GetInstanceID().ToString());
                resourceList[0] = null;
                resourceList.Clear();
                hashTable.Remove(resourceName);
            }
        }
        else
        {
            Debug.LogError("Attempting to unload resource " + resource + ", but resource wasn't found.");
        }
    }

    /// <summary>
    /// Run as a coroutine; the stored operation lets UnloadUnusedResourcesIsCompleted report
    /// progress, and it reads true when nothing is running.
    /// </summary>
    public static IEnumerator UnloadUnusedResources()
    {
        asyncOperation = Resources.UnloadUnusedAssets();

        while (asyncOperation.isDone == false)
        {
            yield return null;
        }

        asyncOperation = null;
    }

    public static bool UnloadUnusedResourcesIsCompleted()
    {
        if (asyncOperation == null)
        {
            return true;
        }

        return asyncOperation.isDone;
    }

    /* Destroys an instance of a game object created with instantiation that
     * was bound to an actual resource. The expectation is that the destruction
     * of the game object will also unbind the resource that was used from memory.
     * 
     * This is basically the counterpart to SpawnGameObject.
     */
    public static void DespawnGameObject(GameObject go)
    {
        // The name prefix identifies the bound prefab, so renaming a spawned object stops its
        // reference from being released.
        string[] split = go.name.Split(':');

        if (split[0] != null)
        {
            UnbindResource(split[0]);
        }

        GameObject.Destroy(go);
    }

    /* Instantiates a game object bound to the resource so that it can be safely
     * unbound when it is destroyed. You should always use SpawnGameObject/DespawnGameObject
     * whenever you need instances of game objects during runtime rather than using
     * the standard Unity instantiation/destroy calls.
     */
    public static GameObject SpawnGameObject(string resourcePath)
    {
        GameObject go = (GameObject) BindResource(resourcePath, typeof(GameObject));
        // A failed load returns null and this cast then throws when reading go.transform.
        GameObject instance = (GameObject) GameObject.Instantiate(go, go.transform.position, go.transform.rotation);
        // The name carries the prefab id that DespawnGameObject needs to release this instance's
        // reference.
        instance.name = go.GetInstanceID() + ":" + instance.GetInstanceID();

        return instance;
    }

	public static GameObject SpawnGameObject(string resourcePath, Vector3 location, GameObject parentObject=null)
	{
		GameObject go = (GameObject) BindResource(resourcePath, typeof(GameObject));
		GameObject instance = (GameObject) GameObject.Instantiate(go, go.transform.position, go.transform.rotation);
		if (parentObject != null)
		{
			instance.transform.parent = parentObject.transform;
		}
		// location is applied as a local position, so it is relative to parentObject when one is
		// given and to the world otherwise.
		instance.transform.localPosition = location; 
		instance.name = go.GetInstanceID() + ":" + instance.GetInstanceID();
		
		return instance;
	}
}
