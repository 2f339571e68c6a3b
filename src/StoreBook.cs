/*
 * Holds one store item's goods record together with its download state and progress. The state is
 * a plain string set through SetState, and IsDownloading reports true only while it equals
 * StateLoading.
 */
using UnityEngine;


public class StoreBook
{
	public const string StateNormal = "Normal";		// 初始狀態
	public const string StateLoading = "Loading";	// 下載中
	public const string StateOpen = "Open";			// 已下載，已開放

	private Goods mGoods;				// 商品信息
	private double mDownloadPercent;	// 下载进度
	/// <summary>
	/// SetState stores any string unchecked, so values other than the three constants never count
	/// as downloading.
	/// </summary>
	private string mState = StateNormal;// 当前下載狀態（默認初始狀態）

	public StoreBook(Goods goods)
	{
		SetGoods(goods);
	}

	public uint GetGoodsID()
	{
		return mGoods.ID;
	}

	public void SetGoods(Goods goods)
	{
		mGoods = goods;
	}

	public Goods GetGoods()
	{
		return mGoods;
	}

	public string GetState()
	{
		return mState;
	}

	public void SetState(string state)
	{
		mState = state;
	}

	public void SetDownloadPercent(double value)
	{
		// The value is stored as given, with no range check.
		mDownloadPercent = value;
	}

	public double GetDownloadPercent()
	{
		return mDownloadPercent;
	}

	public bool IsDownloading()
	{
		return mState == StateLoading;
	}
}
