/*
 * At start, widens the orthographic camera so at least 5 world units show horizontally; the
 * visible width is orthographicSize times the aspect ratio times 2.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{

    void Start()
    {
        float ww = 5f;//遊戲畫面上廣度
        float hh = 2.81f;//遊戲畫面上高度
        float getWhh = this.GetComponent<Camera>().orthographicSize;//正交視角的時候，他所攝影機視野範圍(+-10)
        float defaultWhh = (float)Screen.width / Screen.height;//畫面比
        float MapW = getWhh * defaultWhh * 2f;
        // For example, a 1080 by 1920 screen with size 4 gives a width of 4.5, so the size becomes
        // 5 / 1.125, about 4.44; wider screens keep their size.
        if (MapW < ww)
        {
            getWhh = ww / (2 * defaultWhh);
            this.GetComponent<Camera>().orthographicSize = getWhh;
        }
    }

    void Update()
    {

    }
}
