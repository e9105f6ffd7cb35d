/*
 * Drives the panel shown before a level: it lists up to the top three ranking entries and starts
 * the level when confirmed. Update polls the shared socketTestKK.isCallBack flag each frame. When
 * the flag is set, GetRankingData redraws the rows from Data.RaingListData and clears the flag.
 * Avatars go through SetAsyncImage, which loads a PNG cached under the persistent data path or
 * downloads it and writes that cache. LevelChange loads GameLevels, stamps the static StarTime and
 * spends level power.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReadyToLevelUI : MonoBehaviour {


    /// <summary>
    /// Set, together with the LevelNumObj label, by UIMaid.ReadyToLevelUI right after the panel is
    /// cloned.
    /// </summary>
    public int LevelNum;
    public Text LevelNumObj;
    public Text LevelScore;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;

    //第一名
    public GameObject First;
    //第二名
    public GameObject Sceond;
    //第三名
    public GameObject Third;
    //第一名头像
    public Image Firsttouxiang;
    //第二名头像
    public Image Sceondtouxiang;
    //第三名头像
    public Image Thirdtouxiang;
    //第一名名字
    public Text Firstname;
    //第二名名字
    public Text Sceondname;
    //第三名名字
    public Text Thirdname;
    //第一名得分
    public Text Firstscore;
    //第二名得分
    public Text Sceondscore;
    //第三名得分
    public Text Thirdscore;

    /// <summary>
    /// Message label shown in place of the three rows when there is no ranking data.
    /// </summary>
    public Text text;
    //开始开始时间
    public static System.DateTime StarTime;
    





    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // The flag is shared with the socket code. GetRankingData clears it on every path except
        // the null-data one, so each callback normally redraws the rows once.
        if (socketTestKK.isCallBack)
        {
            GetRankingData();
        }

       
    }
    //更新排行数据
    void GetRankingData()
    {
        // This branch returns before the flag is cleared. While the flag stays true and the data
        // stays null, it runs again every frame.
        if (Data.RaingListData == null)
        {
            Debug.Log("更新数据生效了");
            text.gameObject.SetActive(true);
            text.text = "没有数据";
            First.gameObject.SetActive(false);
            Sceond.gameObject.SetActive(false);
            Third.gameObject.SetActive(false);
            return;
        }
        // Entries are read at indices 1 to Count, so rank 1 sits at index 1. For example, Count 2
        // fills rows one and two from [1] and [2] and hides row three. Counts above 3 only log;
        // the rows keep their previous state, and the flag is still cleared below.
        switch (Data.RaingListData.Count)
        {
            case 0:
                text.gameObject.SetActive(true); text.text = "没有数据";  First.gameObject.SetActive(false);
                Sceond.gameObject.SetActive(false);
                Third.gameObject.SetActive(false);

                break;
            case 1:
                text.gameObject.SetActive(false);
                First.gameObject.SetActive(true);
                Sceond.gameObject.SetActive(false);
                Third.gameObject.SetActive(false);


                Firstname.text = Data.RaingListData[1].Name;
                Firstscore.text = Data.RaingListData[1].Score.ToString();
                SetAsyncImage(Data.RaingListData[1].IconAdress, Firsttouxiang);

                break;
            case 2:
                this.text.gameObject.SetActive(false);
                First.gameObject.SetActive(true);
                Sceond.gameObject.SetActive(true);
                Third.gameObject.SetActive(false);

                Firstname.text = Data.RaingListData[1].Name;
                Sceondname.text = Data.RaingListData[2].Name;
                Firstscore.text = Data.RaingListData[1].Score.ToString();
                Sceondscore.text = Data.RaingListData[2].Score.ToString();

                SetAsyncImage(Data.RaingListData[1].IconAdress, Firsttouxiang);
                SetAsyncImage(Data.RaingListData[2].IconAdress, Sceondtouxiang);

                break;
            case 3:
                this.text.gameObject.SetActive(false);
                First.gameObject.SetActive(true);
                Sceond.gameObject.SetActive(true);
                Third.gameObject.SetActive(true);

                Firstname.text = Data.RaingListData[1].Name;
                Sceondname.text = Data.RaingListData[2].Name;
                Thirdname.text = Data.RaingListData[3].Name;
                Firstscore.text = Data.RaingListData[1].Score.ToString();
                Sceondscore.text = Data.RaingListData[2].Score.ToString();
                Thirdscore.text = Data.RaingListData[3].Score.ToString();

                SetAsyncImage(Data.RaingListData[1].IconAdress, Firsttouxiang);
                SetAsyncImage(Data.RaingListData[2].IconAdress, Sceondtouxiang);
                SetAsyncImage(Data.RaingListData[3].IconAdress, Thirdtouxiang);



                break;
            default:
                Debug.Log("ChooseLevelScene_LevelChange switch Error!"); break;
        }
        // Clearing the flag here stops Update from redrawing until the next callback sets it
        // again.
        socketTestKK.isCallBack = false;
    }

    public void CloseSelf()
    {
        AudioMaid.PlayAudioEX("click");
        Destroy(this.gameObject);
    }
    public void LevelChange()
    {
        AudioMaid.PlayAudioEX("click");
        // LoadScene takes effect after the current frame, so the two following lines still run.
        // StarTime is static, so code in the new scene can read it.
        SceneManager.LoadScene("GameLevels");
        StarTime = System.DateTime.Now;
        // Spends SystemTextData.LevelPower from the shared power pool.
        PhysicalPower.PowerReduce(SystemTextData.LevelPower);    //体力值减少一点
   }
    //从互联网下载图片
    IEnumerator loadWWW()
    {
        switch (Data.RaingListData.Count)
        {
            case 0  :                               
                break;
            case 1:
                Debug.Log("downloading new image:" + Data.RaingListData[1].IconAdress);
                WWW www = new WWW(Data.RaingListData[1].IconAdress);
                yield return www;
                Debug.Log("WWW =  " + www);

                Texture2D tex2d = www.texture;
                byte[] pngData = tex2d.EncodeToPNG();
                File.WriteAllBytes(Data.RaingListData[1].IconAdress.GetHashCode().ToString(), pngData);
                //将Texture对象转为Sprite对象
                Sprite m_sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0, 0));
                Firsttouxiang.sprite = m_sprite;
                break;
            case 2:
                break ;
            case 3:
                break;

        }


    }


    /// <summary>  
    /// 加载图片（本地地址+url地址）  
    /// </summary>  
    /// <param name="url">Url.</param>  
    /// <param name="image">Image.</param>  
    public void SetAsyncImage(string url, Image image)
    {
        // Replaces any earlier avatar with an empty sprite until one of the coroutines assigns the
        // loaded one.
        image.sprite = new Sprite();
        // The cache file name is path plus the URL's hash. If the hash were 12345, the file would
        // be persistentDataPath/12345. The same URL maps to the same file, so an avatar downloaded
        // once is read from disk afterwards.
        if (!File.Exists(path + url.GetHashCode()))
        {
            StartCoroutine(DownloadImage(url, image));
        }
        else
        {
            StartCoroutine(LoadLocalImage(url, image));
        }
    }

    private IEnumerator DownloadImage(string url, Image image)
    {
        Debug.Log("downloading new image:" + path + url.GetHashCode());
        using WWW www = new WWW(url);
        yield return www;
        Texture2D tex2d = www.texture;
        byte[] pngData = tex2d.EncodeToPNG();
        // The PNG is written only when the request reports no error, so a failed download is not
        // cached. The sprite below is still built from whatever texture WWW returned.
        if (www.error == null)
            File.WriteAllBytes(path + url.GetHashCode(), pngData);
        // The rect covers the whole texture and the pivot (0,0) is its bottom-left corner.
        Sprite m_sprite = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), new Vector2(0, 0));
        image.sprite = m_sprite;
    }

    private IEnumerator LoadLocalImage(string url, Image image)
    {
        string filePath = "file:///" + path + url.GetHashCode();
        Debug.Log("getting local image:" + filePath);
        using WWW www = new WWW(filePath);
        yield return www;
        Texture2D texture = www.texture;
        Sprite m_sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        image.sprite = m_sprite;
    }

    public string path
    {
        // The trailing slash lets callers append the hash file name directly.
        get { return Application.persistentDataPath + "/"; }
    }






}
