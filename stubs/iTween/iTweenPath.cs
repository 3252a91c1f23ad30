// Stand-in for the iTween plug-in's path component: a named list of nodes in the scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath p in FindObjectsOfType(typeof(iTweenPath)))
            if (p.pathName == requestedName) return p.nodes.ToArray();
        Debug.Log("iTweenPath: no path named " + requestedName);
        return null;
    }
}
