/*
 * Declares a MonoBehaviour component with no fields, methods or Unity callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;//シーン関係の関数をまとめていることが分かる
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.U2D;
using UnityEngine.Advertisements;



public class UnityAds : MonoBehaviour {
	
}
