/*
 * Destroys every object in objectsToDestroy each time this component becomes enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class RNGWon : MonoBehaviour
{

    public List<GameObject> objectsToDestroy;

    private void OnEnable()
    {
        for(int i = 0; i < objectsToDestroy.Count; i++)
        {
            Destroy(objectsToDestroy[i]);
        }
    }
}
