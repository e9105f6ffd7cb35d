/*
 * Coroutine steps obj toward target at speed units per second, re-reading target each frame, until
 * both positions are exactly equal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveType : MonoBehaviour
{

    void Start()
    {

    }
    void Update()
    {

    }
    public static IEnumerator MoveByLineOnParent(GameObject obj, GameObject target, float speed)
    {
        while (obj.transform.position != target.transform.position)
        {
            obj.transform.position = Vector3.MoveTowards(obj.transform.position, target.transform.position, speed * Time.deltaTime);
            yield return 0;
        }
    }
}
