/*
 * Two Unity components handle sharing a book. Share asks the share server about a book by uid,
 * token and hash and hands the JSON reply, or an error JSON, to a callback. ShareBookUpload takes
 * a ShareBookData with temporary OSS credentials, endpoint and bucket, and sends a local file to
 * that bucket under the key sharebook/ plus the hash, running the put on a worker thread and
 * raising UploadFinish or UploadFail on the main thread. Both set their shared instance in Awake,
 * so each must be on a live GameObject before use.
 */
using System;
using System.IO;
using UnityEngine;

using Aliyun.OSS;
using UnityEngine.Networking;
using System.Collections;

[Serializable]
public class ShareBookData
{
    public string AccessKeyId;
    public string AccessKeySecret;
    public string Expiration;
    public string SecurityToken;
    public string Endpoint;
    public string BucketName;
    public string URL;
}

[Serializable]
public class ShareBook : Error
{
    public ShareBookData data;
}

public class Share : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; null until a Share component has woken.
    /// </summary>
    public static Share _Instance = null;

    public static Share inst
    {
        get { return _Instance; }
        private set { }
    }

    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
    }

    public void ShareBook(uint uid, string token, string hash, Action<string> act)
    {
        // The values follow Config.ShareAddr as a query: uid 7, token t and hash h give
        // share/?uid=7&token=t&hash=h.
        string shareURL = string.Format(Config.ShareAddr + "share/?uid={0}&token={1}&hash={2}", uid, token, hash);
        StartCoroutine(SendGet(shareURL, act));
    }

    IEnumerator SendGet(string url, Action<string> act)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();

            // A network failure or any HTTP status other than 200 is turned into an Error json with
            // code 1, so act always gets json.
            if (request.isNetworkError || request.responseCode != 200)
            {
                Debug.Log(request.error);
                string err = JsonUtility.ToJson(new Error() { code = 1, message = "network error" });
                act(err);
            }
            else
            {
                string jsonText = request.downloadHandler.text;
                byte[] data = request.downloadHandler.data;

                act(jsonText);
            }
        }
    }

}


public class ShareBookUpload : MonoBehaviour
{
    public static ShareBookUpload _Instance = null;

    public System.EventHandler<EventArgs> UploadFinish { get; set; }
    public System.EventHandler<EventArgs> UploadFail { get; set; }

    string mObjectKey;
    string mFileName;

    ShareBookData mData;

    double mPercent;

    public static ShareBookUpload inst
    {
        get { return _Instance; }
        private set { }
    }

    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
    }

    void Dispose()
    {
    }

    private void OnUploadFail()
    {
        Dispose();
    }


    public void Upload(string filename, string hash, ShareBookData data)
    {
        mFileName = filename;
        // The key depends only on the hash, so uploading the same hash again writes over the
        // earlier object.
        mObjectKey = "sharebook/" + hash;
        mData = data;


        StartCoroutine(StartUpload());
    }


    private IEnumerator StartUpload()
    {
        // Added on every upload; the caller sets UploadFinish anew before each one, so it runs once.
        UploadFinish += new System.EventHandler<EventArgs>(onFinishCallback);

        var client = new OssClient(mData.Endpoint, mData.AccessKeyId, mData.AccessKeySecret, mData.SecurityToken);

        // Waits one frame; then PutObject runs on a worker thread, and the frames go on until it is done.
        yield return null;

        // Both the file read and PutObject run on the worker, so a read failure also ends in
        // UploadFail.
        var upload = System.Threading.Tasks.Task.Run(() =>
        {
            byte[] data = FileUtils.ReadByteFromFile(mFileName);

            using (var sourceInputStream = new MemoryStream(data))
            {
                var pReq = new PutObjectRequest(mData.BucketName, mObjectKey, sourceInputStream);
                pReq.StreamTransferProgress += streamProgressCallback;

                client.PutObject(pReq);
            }
        });
        // Polling once per frame keeps the UploadFinish and UploadFail calls on the main thread.
        while (!upload.IsCompleted)
        {
            yield return null;
        }

        try
        {
            // Throws what the upload threw, for the handlers below.
            upload.GetAwaiter().GetResult();

            if (UploadFinish != null)
            {
                UploadFinish(this, null);
            }
        }
        catch (Aliyun.OSS.Common.OssException)
        {
            if (UploadFail != null)
            {
                UploadFail(this, null);
            }
        }
        catch (Exception)
        {
            if (UploadFail != null)
            {
                UploadFail(this, null);
            }
        }

    }

    private void streamProgressCallback(object sender, Aliyun.OSS.StreamTransferProgressArgs args)
    {
        // 512 of 2048 bytes gives 25; the check below pins a finished transfer at exactly 100,
        // also when the total is zero and the division gives NaN.
        mPercent = (double)args.TransferredBytes / args.TotalBytes * 100.0;
        if (args.TotalBytes == args.TransferredBytes)
        {
            mPercent = 100;
        }
    }

    void onFinishCallback(object sender, EventArgs args)
    {
        Dispose();
    }

}
