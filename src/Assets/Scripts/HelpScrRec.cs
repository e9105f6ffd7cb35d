/*
 * Drives a horizontally paged help viewer on a ScrollRect. LoadHelp sizes the content and fills up
 * to four fixed page objects, and builds one normalized position per page for both drags and the
 * page buttons to snap to. While no drag is in progress, Update eases the scroll toward
 * _targetPosition. OnEndDrag picks the nearest page and OnHelp steps by a given amount; both share
 * index and refresh the "n/total" label, and stepping past the last page closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

public class HelpScrRec : MonoBehaviour,IBeginDragHandler,IEndDragHandler
{
	
	private ScrollRect _helpScrollRect;
	/// <summary>
	/// Holds the normalized horizontal position of each page, i / (ImageCount - 1); for 4 pages
	/// that is 0, 1/3, 2/3 and 1.
	/// </summary>
	private float[] _arrIndexFloats;
	private float _imageWidth = 850f;
	private float _imageHeight = 1000f;
	public int ImageCount;

	private float _targetPosition;
	private float _moveSpeed;
	private bool isDragging;
	GameObject ScrollObj;

	public GameObject ScrollObj2;

	public string ImageName1;

	public string ImageName2;

	public string ImageName3;

	public string ImageName4;

	public string ImageText1;

	public string ImageText2;

	public string ImageText3;

	public string ImageText4;

	//left and right
	public GameObject Texto;
	Text TextoText;



	// Use this for initialization
	void Start()
	{
		TextoText = Texto.GetComponent<Text> ();
		TextoText.text = "1/" + ImageCount;
		_moveSpeed = 8f;
		_helpScrollRect = GetComponent<ScrollRect>();
		LoadHelp();
	}

	// Update is called once per frame
	void Update()
	{
		if (!isDragging)
		{
			// Each frame moves a fraction Time.deltaTime * 8 of the remaining distance, about 0.13
			// at 60 fps, so the view settles on the page without a hard jump.
			_helpScrollRect.horizontalNormalizedPosition = Mathf.Lerp(_helpScrollRect.horizontalNormalizedPosition, _targetPosition, Time.deltaTime * _moveSpeed);
		}
	}
	private void LoadHelp()
	{

		ScrollObj = transform.FindChild("ScrollObj").gameObject;

		// The content is one page wide per image, so 4 images give 3400 x 1000.
		ScrollObj.GetComponent<RectTransform>().sizeDelta = new Vector2(_imageWidth * ImageCount, _imageHeight);
		//初始化数组
		_arrIndexFloats = new float[ImageCount];
		float arrCount;
		if (ImageCount < 1) arrCount = 1;
		else arrCount = ImageCount - 1;
		for (int i = 0; i < ImageCount; i++)
		{
			_arrIndexFloats[i] = (i) / (arrCount);
		}

		// Each named page fills a child whose name is fixed, and a page with an empty name keeps
		// whatever the scene already has.
		if (ImageName1 != string.Empty) {
			GameObject HelpImage1 = transform.FindChild ("ScrollObj").transform.FindChild ("HelpImage").gameObject;
			HelpImage1.GetComponent<Image> ().sprite = Resources.Load (SystemTextData.HelpImageAddress + ImageName1, typeof(Sprite)) as Sprite;
			HelpImage1.transform.FindChild ("Text").GetComponent<Text> ().text = ImageText1;
			HelpImage1.GetComponent<Image> ().color = new Color (255f, 255f, 255f, 255f);
		}
			
		if (ImageName2 != string.Empty) {
			GameObject HelpImage2 = transform.FindChild("ScrollObj").transform.FindChild("HelpImage (1)").gameObject;
			HelpImage2.GetComponent<Image> ().sprite = Resources.Load (SystemTextData.HelpImageAddress + ImageName2, typeof(Sprite)) as Sprite;
			HelpImage2.transform.FindChild("Text").GetComponent<Text> ().text = ImageText2;
			HelpImage2.GetComponent<Image> ().color = new Color (255f, 255f, 255f, 255f);
		}
			
		if (ImageName3 != string.Empty) {
			GameObject HelpImage3 = transform.FindChild("ScrollObj").transform.FindChild("HelpImage (2)").gameObject;
			HelpImage3.GetComponent<Image> ().sprite = Resources.Load (SystemTextData.HelpImageAddress + ImageName3, typeof(Sprite)) as Sprite;
			HelpImage3.transform.FindChild("Text").GetComponent<Text> ().text = ImageText3;
			HelpImage3.GetComponent<Image> ().color = new Color (255f, 255f, 255f, 255f);
		}

		if (ImageName4 != string.Empty) {
			GameObject HelpImage4 = transform.FindChild("ScrollObj").transform.FindChild("HelpImage (3)").gameObject;
			HelpImage4.GetComponent<Image> ().sprite = Resources.Load (SystemTextData.HelpImageAddress + ImageName4, typeof(Sprite)) as Sprite;
			HelpImage4.transform.FindChild("Text").GetComponent<Text> ().text = ImageText4;
			HelpImage4.GetComponent<Image> ().color = new Color (255f, 255f, 255f, 255f);
		}
	}

	GameObject ImageMaker(string name)
	{
		GameObject aImage = Resources.Load (SystemTextData.UIPreAddress + "HelpImage") as GameObject;
		aImage.GetComponent<Image>().sprite = Resources.Load(SystemTextData.HelpImageAddress + name) as Sprite;
		aImage.transform.SetParent(ScrollObj2.transform);
		aImage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//为了取消放置产生的缩放
		return aImage;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		isDragging = true;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		float posX = _helpScrollRect.horizontalNormalizedPosition;
		index = 0;
		// Finds the nearest page: with 4 pages and posX 0.4 the offsets are 0.4, 0.07, 0.27 and
		// 0.6, so index becomes 1, the target becomes 1/3 and the label reads 2/4.
		float offset = Math.Abs(_arrIndexFloats[index] - posX);
		for (int i = 1; i < _arrIndexFloats.Length; i++)
		{
			//计算绝对值，并求小
			float tmpOffset = Math.Abs(_arrIndexFloats[i] - posX);
			if (tmpOffset < offset)
			{
				index = i;
				offset = tmpOffset;
			}
			// This is set inside the loop, so only the last pass counts; with a single page the
			// loop never runs and the target stays as it was.
			_targetPosition = _arrIndexFloats[index];
		}
		TextoText.text = (index + 1) + "/" + ImageCount;
		isDragging = false;
	}

	/// <summary>
	/// Drags and button steps share this value, so a button press moves on from the page a drag
	/// last snapped to.
	/// </summary>
	private int index;

	public void OnHelp(int indexAdd)
	{
		index = index + indexAdd;

		if (index >= ImageCount)
		{
			AudioMaid.PlayAudioEX ("cannttouch", 0);
			// Stepping past the last page re-enables firing in the level and destroys the parent
			// panel; Destroy takes effect at frame end, so the label update below still runs.
			GameLevelScr.isCanFire = true;
			Destroy(transform.parent.gameObject);

		}
		else if (index < 0)
		{
			AudioMaid.PlayAudioEX ("cannttouch", 0);
			index = 0;
		}
		else
		{
			AudioMaid.PlayAudioEX ("fanye", 0);
			//MAX
			if (index > _arrIndexFloats.Length) {
				index = _arrIndexFloats.Length;
			}
			_targetPosition = _arrIndexFloats[index];
			isDragging = false;
		}
		//Right and left
		TextoText.text = (index + 1) + "/" + ImageCount;
	}




}
