/*
 * Tints the exit's sprite at start from GameObjData.Color: 1 red, 2 green, 3 yellow; any other
 * value keeps the sprite's colour, which is saved in _color first.
 */
using UnityEngine;

//------出口类！！！
public class PerOutDoor : MonoBehaviour
{
    public GameObjData GameObjData;//组件总---这次的资源来源
    private Color _color;
    void Start()
    {
        LoadArt();
    }
    void Update()
    {

    }
    private void LoadArt()
    {
        _color = GetComponent<SpriteRenderer>().color;
        switch (GameObjData.Color)
        {
            case 1:
                GetComponent<SpriteRenderer>().color = Color.red;
                break;
            case 2:
                GetComponent<SpriteRenderer>().color = Color.green;
                break;
            case 3:
                GetComponent<SpriteRenderer>().color = Color.yellow;
                break;
        }
    }
}
