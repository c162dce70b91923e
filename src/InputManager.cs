/*
 * Echoes each entry typed into the InputField on this GameObject to the debug log, then clears the
 * field and focuses it again for the next entry.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 入力を監視してデバッグログを出力するクラス
/// </summary>
public class InputManager : MonoBehaviour
{
    private InputField inputField;

    private void Start()
    {
        // InputFieldを取得して初期化
        this.inputField = this.GetComponent<InputField>();
        this.InitInputField();
    }

    public void InputLogger()
    {
        // 入力された文字列の取得
        string log = this.inputField.text;
        Debug.Log(log);
        this.InitInputField();
    }

    /// <summary>
    /// InputFieldの初期化
    /// </summary>
    private void InitInputField()
    {
        this.inputField.text = string.Empty;
        this.inputField.ActivateInputField();
    }
}
