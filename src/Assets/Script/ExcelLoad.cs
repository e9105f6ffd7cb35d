/*
 * Opens UserData.xlsx in Application.dataPath read-only and disposes it at once; Start and Update
 * are empty.
 */
using UnityEngine;
using System.IO;

public class ExcelLoad : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {

    }

    //使用读取权限打开
    private void XLSX()
    {
        File.Open(Application.dataPath + "/UserData.xlsx", FileMode.Open, FileAccess.Read).Dispose();
    }


}
