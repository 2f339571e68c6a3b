/*
 * JsonUtility shapes for store replies. The Error base supplies the code that callers check, and
 * DownloadGoodsData carries temporary OSS credentials plus the BookName that serves as both the
 * object key and the local file name.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ListGoodsData
{
    public List<Tag> Tags;
    public List<Goods> Goods;
    public List<Record> Records;
}

[System.Serializable]
public class ListGoods : Error
{
    public ListGoodsData data;
}





[System.Serializable]
public class DownloadGoodsData
{
    public string AccessKeyId;
    public string AccessKeySecret;
    public string Expiration;
    public string SecurityToken;
    public string Endpoint;
    public string BucketName;
    public uint GoodID;
    public string BookName;

}

[System.Serializable]
public class DownloadGoods : Error
{
    public DownloadGoodsData data;
}
