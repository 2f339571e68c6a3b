/*
 * Downloads one store book from Aliyun OSS to local storage and adds it to the shelf, living on
 * its own GameObject that is destroyed when the download ends either way. RequestDownload marks
 * the store book as loading and asks the store for temporary OSS credentials; OnDownloadGoods
 * checks that reply and starts StartDownload. The object is streamed into a .download file beside
 * the final path, then onFinishCallback renames it, records it in BookModel, marks the store book
 * open and refreshes the shelf. Any failure destroys the object and sets the store book back to
 * normal.
 */
using Aliyun.OSS;
using System.Collections;
using System.IO;
using UnityEngine;

public class DownloadBookAsyn : MonoBehaviour
{
    public System.EventHandler<Aliyun.OSS.StreamTransferProgressArgs> DownloadFinish { set; get; }


    private Goods mGoods;
    private DownloadGoodsData mData;

    /// <summary>
    /// Progress from 0 to 100 for the store book's display.
    /// </summary>
    private double mPercent;

    private void Awake(){ }
    void Start(){ }

    public static DownloadBookAsyn Create()
    {
        GameObject go = new GameObject("DownloadBookAsyn");
        return go.AddComponent<DownloadBookAsyn>();
    }

    public Goods GetGoods()
    {
        return mGoods;
    }

    public uint GetGoodsID()
    {
        return mGoods.ID;
    }


    void Dispose()
    {
        Destroy(gameObject);
    }

    private void OnDownloadFail()
    {
        // Unity's Destroy takes effect at the end of the frame, so the state reset below still
        // runs.
        Dispose();
        StoreBookModel.inst.SetSoreBookState(mGoods.ID, StoreBook.StateNormal);
    }

    private string makeBookFullPath()
    {
        return Config.BookWritablePath + mData.BookName;
    }

    /// <summary>
    /// Rejects an empty name, a rooted path, or any part equal to .. when split on either slash,
    /// because the name is appended directly to Config.BookWritablePath; for example a/../b.pup
    /// fails and shelf/b.pup passes.
    /// </summary>
    private static bool isValidBookName(string name)
    {
        if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
            return false;
        foreach (string part in name.Split('/', '\\'))
        {
            if (part == "..")
                return false;
        }
        return true;
    }

    private string makeTempBookFullPath()
    {
        // Writing under a temporary name means the final name appears only once the whole file is
        // on disk.
        return makeBookFullPath() + ".download";
    }


    private void renameTempBook()
    {
        string tmpFullPath = makeTempBookFullPath();
        string bookFullPath = makeBookFullPath();

        // File.Move throws if the destination file already exists.
        File.Move(tmpFullPath, bookFullPath);
    }

    public bool RequestDownload(Goods goods)
    {
        mGoods = goods;
        StoreBookModel.inst.SetSoreBookState(mGoods.ID, StoreBook.StateLoading);

        Store.inst.DownloadGoods(Account.inst.GetUID(), Account.inst.GetToken(), mGoods.ID, OnDownloadGoods); ;
        return true;
    }

    public void OnDownloadGoods(string text)
    {
        DownloadGoods data = JsonUtility.FromJson<DownloadGoods>(text);
        // A nonzero code, a missing data block or an unusable book name all take the fail path and
        // show the failure message.
        if (data.code != 0 || data.data == null || !isValidBookName(data.data.BookName))
        {
            OnDownloadFail();
            ModelConfirmControl.inst.Show(Texts.inst.GetText("download store book fail"));
            return;
        }

        mData = data.data;
        StartCoroutine(StartDownload());
    }

    IEnumerator StartDownload()
    {
        DownloadFinish += new System.EventHandler<Aliyun.OSS.StreamTransferProgressArgs>(onFinishCallback);

        // New a OssClient.            
        var client = new OssClient(mData.Endpoint, mData.AccessKeyId, mData.AccessKeySecret, mData.SecurityToken);

        GetObjectRequest goReq = new GetObjectRequest(mData.BucketName, mData.BookName);
        goReq.StreamTransferProgress += streamProgressCallback;

        // GetOnjet, return Stream
        OssObject ossObject = null;
        try
        {
            // GetObject blocks until the response arrives, so this frame waits for it.
            ossObject = client.GetObject(goReq);
        }
        catch (System.Exception e)
        {
            onStreamFail(e);
            yield break;
        }
        using (Stream requestStream = ossObject.Content)
        {
            string tmpBookFullPath = makeTempBookFullPath();
            using (FileStream fs = File.Open(tmpBookFullPath, FileMode.Create))
            {
                // Reads up to 1 MiB per frame: a 3.5 MiB book takes at least four reads, and four
                // frames, before Read returns 0.
                var buffer = new byte[1024 * 1024];
                var bytesRead = 0;
                while (true)
                {
                    // C# forbids yield return inside a try that has a catch, so only Read sits in
                    // the try and the yield comes after it.
                    try
                    {
                        if ((bytesRead = requestStream.Read(buffer, 0, buffer.Length)) <= 0)
                            break;
                    }
                    catch (System.Exception e)
                    {
                        onStreamFail(e);
                        // yield break still disposes both using blocks, closing the network stream
                        // and the temporary file.
                        yield break;
                    }
                    fs.Write(buffer, 0, bytesRead);
                    yield return null;
                }
            }
        }
        // Only reached when the whole file is read and written, so the rename and list add run
        // after a complete download.
        if (DownloadFinish != null)
        {
            DownloadFinish(this, null);
        }
    }

    // A refused or broken transfer takes the same fail path as a refused download request.
    private void onStreamFail(System.Exception e)
    {
        Debug.Log(e.Message);
        OnDownloadFail();
        ModelConfirmControl.inst.Show(Texts.inst.GetText("download store book fail"));
    }

    private void streamProgressCallback(object sender, StreamTransferProgressArgs args)
    {
        // With 512 of 2048 bytes transferred this gives 25; the equality check pins exactly 100 at
        // the end, including a zero total, where the division gives NaN.
        mPercent = (double)args.TransferredBytes / args.TotalBytes * 100.0;
        if (args.TotalBytes == args.TransferredBytes)
        {
            mPercent = 100;
        }

        StoreBook sbook = StoreBookModel.inst.GetStoreBook(mGoods.ID);
        sbook.SetDownloadPercent(mPercent);
    }

    void onFinishCallback(object sender, Aliyun.OSS.StreamTransferProgressArgs args)
    {
        renameTempBook();
        // AddNewBook puts the book at the front of the shelf list and saves the list file.
        BookModel.inst.AddNewBook(mData.BookName);

        StoreBookModel.inst.SetSoreBookState(mGoods.ID, StoreBook.StateOpen);

        if (BookShelfControl.inst.isShowing())
            BookShelfControl.inst.RefreshSysCtrlPay();
        BookShelfControl.inst.refrehshBookShelf(0);
        Dispose();
    }


}
