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
    public static IEnumerator MoveByLineOnParent(GameObject obj, GameObject traget, float speed)
    {
        while (obj.transform.position != traget.transform.position)
        {
            obj.transform.position = Vector3.MoveTowards(obj.transform.position, traget.transform.position, speed * Time.deltaTime);
            yield return 0;
        }
    }
}
