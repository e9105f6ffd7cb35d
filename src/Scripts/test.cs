/*
 * Pressing the A key prints the position of the object named "Plane" along with several
 * conversions of it through the assigned camera. The output is for comparing world, screen and
 * viewport coordinates.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public Camera camera;
	GameObject obj;
	// Use this for initialization
	void Start () {
		obj = GameObject.Find ("Plane");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("a"))
		{
			print("世界坐标"+ obj.transform.position);
			print("世界坐标→屏幕坐标"+camera.WorldToScreenPoint(obj.transform.position));
			print("屏幕坐标→视口坐标"+camera.ScreenToViewportPoint(obj.transform.position));
			print("世界坐标→视口坐标"+camera.WorldToViewportPoint(obj.transform.position));
			print("测试"+ camera.ViewportToWorldPoint(camera.ScreenToViewportPoint(obj.transform.position)));
		   }
	       }
}
