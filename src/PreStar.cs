using UnityEngine;

public class PreStar : MonoBehaviour
{
    /// <summary>
    /// Holds this star's level object data; the component has no behaviour of its own.
    /// </summary>
    public GameObjData GameObjData;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
