/*
 * On start, builds the main-menu object pools, then after a one-second wait unloads unused assets
 * and forces a garbage collection.
 */
using UnityEngine;
using System;
using System.Collections;

public class Performance : MonoBehaviour
{
    float _WaitingTime = 1f;
    // Use this for initialization
    void Start()
    {
       
        ObjectPool.InitializeMainMenuPools();
        StartCoroutine(CleanupScene());
    }



    IEnumerator CleanupScene()
    {
        yield return new WaitForSeconds(_WaitingTime);

        Resources.UnloadUnusedAssets();

        GC.Collect();
    }
}
