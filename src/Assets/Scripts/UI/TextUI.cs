using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// 3 秒钟后自动销毁
/// </summary>
public class TextUI : MonoBehaviour
{
    public Text text;
    public float sec;

    // Use this for initialization
    void Start () {
        // The timer starts in Start, so the three seconds count from the first frame the object is
        // active.
        StartCoroutine(DestroyLater());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator DestroyLater()
    {

        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);

    }
}
