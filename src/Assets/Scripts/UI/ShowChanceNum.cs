using UnityEngine;

public class ShowChanceNum : MonoBehaviour {


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Destroys the whole popup object, not only this component.
    /// </summary>
    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
