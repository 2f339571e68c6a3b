using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

[System.Serializable]
public class Error
{
	/// <summary>
	/// SendGet sets this to 1 for a network failure or an HTTP error, so callers parse failures and server replies
	/// as JSON alike.
	/// </summary>
	public int code;
	public string message;
}

[System.Serializable]
public class Goods
{
	public uint ID;			// 商品id
	public int Order;		// 序號
	public string Tag;		// 标签
	public string Name;		// 名字
	public string Path;		// 下載地址
	public string Thumb;	// 縮略圖
	public bool IsNew;		// 是否最新發布
	public string Title;	// 描述
	public string Author;	// 作者
	public string Voice;	// 配音
	public int Page;		// 頁數
	public string Age;		// 年齡
	public string Intro;	// 簡介
}

[System.Serializable]
public class Tag
{
	public uint ID;			// 標籤id
	public int Order;		// 序號
	public string Name;		// 名字
	public string Desc;		// 描述
}

[System.Serializable]
public class Record
{
	public uint ID;
	public uint UserID;
	public uint GoodsID;
}


public class Store : MonoBehaviour
{
	public static Store _Instance = null;
	public static Store inst
	{
		get{ return _Instance; }
		private set { }
	}

	void Awake()
	{
		// The last Store to wake becomes the instance; inst is null until one has run Awake.
		_Instance = this;
	}

	void Start ()
	{
	}

	// ==============================================

	public void ListGoods(uint uid, string token, System.Action<string> act)
	{
		// Each of these requests completes asynchronously; act receives either the server's reply
		// text or a JSON Error.
		string url = string.Format(Config.StoreAddr + "listgoods/?uid={0}&token={1}", uid, token);
		StartCoroutine(SendGet(url, act));
	}

	public void BuyGoods(uint uid, string token, uint gid, System.Action<string> act)
	{
		string url = string.Format(Config.StoreAddr + "buygoods/?uid={0}&token={1}&gid={2}", uid, token, gid);
		StartCoroutine(SendGet(url, act));
	}

	public void DownloadGoods(uint uid, string token, uint gid, System.Action<string> act)
	{
		string url = string.Format(Config.StoreAddr + "downloadgoods/?uid={0}&token={1}&gid={2}", uid, token, gid);
		StartCoroutine(SendGet(url, act));
	}

	// GET
	private IEnumerator SendGet(string url, System.Action<string> act)
	{
		using (UnityWebRequest request = UnityWebRequest.Get(url))
		{
			yield return request.SendWebRequest();
			// A network failure or a reply with any status other than 200 becomes an Error.
			if (request.isNetworkError || request.responseCode != 200)
			{
				Debug.Log(request.error);
				string json = JsonUtility.ToJson(new Error{code=1, message="network error"});
				act(json);
			}
			else
			{
				string text = request.downloadHandler.text;
				byte[] buff = request.downloadHandler.data;
				act(text);
			}
		}
	}
}
