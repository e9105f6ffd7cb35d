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
        speed = speed * Time.deltaTime;
        while (obj.transform.position != traget.transform.position)
        {
            obj.transform.localPosition = Vector3.MoveTowards(obj.transform.localPosition, traget.transform.position, speed);
            yield return 0;
        }
    }
}
