/*
 * Downloads the file at the URL stored by seturl and saves it under the app's persistent data
 * folder. seturl must be called first, and dl_on must run as a coroutine because it yields once
 * per frame until the download completes.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


public class WWWLoader : MonoBehaviour
{
    public static string url_set;

    void Start()
    {

    }

    public static void seturl(string geturl)
    {
        url_set = geturl;

    }


    //リソースコピー用
    public static IEnumerator dl_on()
    {
        Debug.Log("url");
        WWW www = new WWW(url_set);

        while (!www.isDone) //ダウンロード終了までループ
        {
            // Logs whole-percent progress each frame, rounding up, so progress 0.456 prints 46.
            print(Mathf.CeilToInt(www.progress * 100));
            yield return null;
        }
        if (!string.IsNullOrEmpty(www.error))
        { //ダウンロードエラー時はエラー内容を表示
            print(www.error);
            Debug.Log(www.error);
        }
        else
        { //ダウンロード成功時はファイルに保存
            // The saved name is the last path segment, so ".../files/data.bin" becomes
            // persistentDataPath/data.bin, replacing any file of that name.
            File.WriteAllBytes(Application.persistentDataPath + "/" + Path.GetFileName(www.url), www.bytes);
        }
    }
}
