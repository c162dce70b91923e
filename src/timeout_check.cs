/*
 * Keeps a list of network requests that failed, each stored as a URL and its post data, and shows
 * a screen-sized panel offering a retry. time_outdata appends to the list. Update shows the panel
 * once while the list is non-empty, and setup_url hides it and sets time_checkon, which stops
 * Update from showing it again. return_data only exposes a static checkText string, and Serialize
 * and Deserialize turn data-contract objects into Base64 text and back.
 */
using System.Runtime.Serialization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


public class return_data : MonoBehaviour {
    public static string checkText;

	// Use this for initialization
	void Start () {




	}
	
	// Update is called once per frame
	void Update () {
	

	}
}

public class timeout_check : MonoBehaviour {

    /// <summary>
    /// Parallel arrays: entry i of _url_name and _url_postDictJson form one request, _url_count is
    /// the number filled, and there is room for 20 entries.
    /// </summary>
    public static string[] _url_postDictJson = new string[20];
    public static string[] _url_name = new string[20];
    public static int _url_count = 0;
    public static int time_out_move = 0;
    public static bool time_checkon = false;
    public static bool co_flag = false;
    //止まったら再起動用objを表示する

    GameObject setObj;
    public GameObject correspondence; 
     
	// Use this for initialization
	void Start() {
        // Sizes the panel to 80% by 40% of the screen and stacks its children downward from the
        // top; on a 1000-pixel-high screen, Text sits at y 150, Text2 at 50 and the button at
        // -100, with font sizes 35 and 25.
        float scale_x = Screen.width;
        float scale_y = Screen.height;
        correspondence.GetComponent<RectTransform>().sizeDelta = new Vector2(scale_x * 0.8f, scale_y * 0.4f);
        GameObject setobj = correspondence.transform.Find("Text").gameObject;
        setobj.GetComponent<RectTransform>().sizeDelta = new Vector2(scale_x * 0.7f, scale_y * 0.1f);
        setobj.transform.localPosition = new Vector3(0, (scale_y * 0.4f) / 2.0f - (scale_y * 0.1f) / 2.0f, 0);
        setobj.GetComponent<Text>().fontSize = (int)(scale_y * 0.035f);

        setobj = correspondence.transform.Find("Text2").gameObject;
        setobj.GetComponent<RectTransform>().sizeDelta = new Vector2(scale_x * 0.7f, scale_y * 0.1f);
        setobj.transform.localPosition = new Vector3(0, (scale_y * 0.4f) / 2.0f - (scale_y * 0.1f) - (scale_y * 0.1f)/2.0f, 0);
        setobj.GetComponent<Text>().fontSize = (int)(scale_y * 0.025f);

        GameObject bunnobj = correspondence.transform.Find("url_retry").gameObject;
        bunnobj.GetComponent<RectTransform>().sizeDelta = new Vector2(scale_x * 0.3f, scale_y * 0.1f);
        bunnobj.transform.localPosition = new Vector3(0, (scale_y * 0.4f) / 2.0f - (scale_y * 0.1f) - (scale_y * 0.1f) - (scale_y * 0.1f), 0);

        setobj = bunnobj.transform.Find("Text").gameObject;
        setobj.GetComponent<RectTransform>().sizeDelta = new Vector2(scale_x * 0.3f, scale_y * 0.1f);
        setobj.GetComponent<Text>().fontSize = (int)(scale_y * 0.025f);
    }


    //通信切れた時にコールする
    public static void time_outdata(string url,string post) {
        // Callers must keep the total at 20 or fewer, since a 21st call would index past the
        // arrays.
        _url_postDictJson[_url_count] = post;
        _url_name[_url_count] = url;
        _url_count+=1;
    }

    public static string Serialize<T>(T obj)
    {
        // T must be serializable by DataContractSerializer, and Deserialize with the same T
        // reverses the result.
        DataContractSerializer dcs = new DataContractSerializer(typeof(T));
        MemoryStream ms = new MemoryStream();
        dcs.WriteObject(ms, obj);
        return System.Convert.ToBase64String(ms.ToArray());
    }

    public static T Deserialize<T>(string str)
    {
        DataContractSerializer dcs = new DataContractSerializer(typeof(T));
        MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(str));
        return (T)dcs.ReadObject(ms);
    }



    public void setup_url()
    {
        // Only the first call while requests are pending has any effect; co_flag is cleared as the
        // panel is hidden.
        if (_url_count > 0 && !time_checkon)
        {
            time_checkon = true;
            correspondence.SetActive(false);
            co_flag = false;
        }
    }


    // Update is called once per frame
    void Update() {
        // co_flag stops this from reactivating the panel every frame.
        if (_url_count > 0 && !co_flag && !time_checkon)
        {
            correspondence.SetActive(true);
            co_flag = true;
        }
    }
} 
