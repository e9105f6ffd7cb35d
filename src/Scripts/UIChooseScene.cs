/*
 * Snaps a horizontal ScrollRect to one of three pages and shows the current page as "n/3" text.
 * Start caches the ScrollRect and the page stops. OnEndDrag picks the nearest stop after a drag,
 * and ChangDrag steps one page at a time. Both update index, so the two paths agree on the current
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIChooseScene : MonoBehaviour,IBeginDragHandler,IEndDragHandler {

	public GameObject pageNum;
	public GameObject BG;
	ScrollRect scrollRect;
	float[] arrPage;
	int index;
	// Use this for initialization
	void Start () {
		scrollRect = GetComponent<ScrollRect> ();
		// These are the normalized horizontal positions of the three pages: 0 is the left end and
		// 1 is the right end.
		arrPage = new float[]{ 0, 0.5f, 1 };
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//开始拖拽
	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	//结束拖拽
	public void OnEndDrag(PointerEventData eventData)
	{

		float f = scrollRect.horizontalNormalizedPosition;
		Debug.Log (f);
		int pageIndex =0;
		// The search keeps the nearest stop. At f = 0.7 the distances are 0.7, 0.2 and 0.3, so
		// page 1 wins and the label reads "2/3".
		float minf = Mathf.Abs (arrPage [pageIndex] - f);
		for(int i=1;i<arrPage.Length;i++)
		{
			float tmpf = Mathf.Abs (arrPage [i] - f);
			if(tmpf<minf)
			{
				pageIndex = i;
				minf=tmpf;
				}
			scrollRect.horizontalNormalizedPosition = arrPage[pageIndex];
			index = pageIndex;
			pageNum.GetComponent<Text> ().text = (pageIndex + 1) + "/3";
		}

	}

	void ChangBG(int index)
	{
		switch (index) 
		{
		case 1:
			BG.GetComponent<Image> ().sprite = Resources.Load ("img/star/bg_star01",typeof(Sprite)) as Sprite;
		        break;
		case 2:
			BG.GetComponent<Image> ().sprite = Resources.Load ("img/star/res_fr_000",typeof(Sprite)) as Sprite;
			break;
		case 3:
			BG.GetComponent<Image> ().sprite = Resources.Load ("img/star/res_fr_001",typeof(Sprite)) as Sprite;
			break;

		}


	}

	public void ChangDrag(bool isright)
	{
		// isright moves back toward page 0. The bounds checks keep index within 0 to 2 and do
		// nothing at either end.
		if (isright) 
		{
			if (index > 0) 
			{
				index--;
				scrollRect.horizontalNormalizedPosition = arrPage [index];
				pageNum.GetComponent<Text> ().text = (index + 1) + "/3";
			}
		}
		else
		{
			if (index < arrPage.Length - 1) 
			{
				index++;
				scrollRect.horizontalNormalizedPosition = arrPage [index];
				pageNum.GetComponent<Text> ().text = (index + 1) + "/3";
			}
		}
	}

}
