using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

/// <summary>
/// Both Unity hooks are empty, so attaching this has no runtime effect.
/// </summary>
public class LoadXML : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
