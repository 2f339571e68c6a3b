using UnityEngine;
using System.Collections.Generic;


public class StoreBookModel
{
	public static StoreBookModel _Instance = new StoreBookModel();
	public static StoreBookModel inst
	{
		get{ return _Instance; }
		private set {}
	}

	/// <summary>
	/// Keyed by the goodsID argument, which is never compared with Goods.ID.
	/// </summary>
	private Dictionary<uint, StoreBook> mBooks = new Dictionary<uint, StoreBook>();

	private void Clear()
	{
		mBooks.Clear();
	}

	/// <summary>
	/// 新增或者修改（更新）商品信息
	/// </summary>
	/// <param name="goodsID"></param>
	/// <param name="goods"></param>
	public void UpsertStoreBookGoods(uint goodsID, Goods goods)
	{
		// An existing entry keeps its state and download percent; only its Goods is replaced.
		if (!Exist(goodsID))
			AddStoreBook(goodsID, new StoreBook(goods));
		else
			SetStoreBookGoods(goodsID, goods);
	}

	/// <summary>
	/// 设置商品的狀態
	/// </summary>
	/// <param name="goodsID"></param>
	/// <param name="state"></param>
	public void SetSoreBookState(uint goodsID, string state)
	{
		// Unknown ids are ignored, so a state sticks only after the book has been added.
		if (!Exist(goodsID))
			return;

		mBooks[goodsID].SetState(state);
	}

	/// <summary>
	/// 获取商品信息
	/// </summary>
	/// <param name="goodsID"></param>
	public StoreBook GetStoreBook(uint goodsID)
	{
		StoreBook book = null;
		// Returns null for an unknown id.
		mBooks.TryGetValue(goodsID, out book);
		return book;
	}

	/// <summary>
	/// 檢查是否存在該商品
	/// </summary>
	/// <param name="goodsID"></param>
	public bool Exist(uint goodsID)
	{
		return mBooks.ContainsKey(goodsID);
	}

	/// <summary>
	/// 查詢商品是否正在下載中
	/// </summary>
	/// <param name="goodsID"></param>
	public bool IsDownloading(uint goodsID)
	{
		StoreBook book = GetStoreBook(goodsID);
		return book != null && book.IsDownloading();
	}

	/// <summary>
	/// 查詢正在下載中的商品個數
	/// </summary>
	public int GetDownloadingBookNum()
	{
		int cnt = 0;
		// Walks every book on each call.
		foreach (var item in mBooks)
		{
			if (item.Value.IsDownloading())
				++cnt;
		}
		return cnt;
	}

	/// <summary>
	/// 设置商品信息
	/// </summary>
	/// <param name="goodsID"></param>
	/// <param name="goods"></param>
	public void SetStoreBookGoods(uint goodsID, Goods goods)
	{
		if (!Exist(goodsID))
			return;
		
		mBooks[goodsID].SetGoods(goods);
	}

	/// <summary>
	/// 新增商品
	/// </summary>
	/// <param name="goodsID"></param>
	/// <param name="book"></param>
	public void AddStoreBook(uint goodsID, StoreBook book)
	{
		// Never overwrites: the first book added under an id stays.
		if (Exist(goodsID))
			return;

		mBooks[goodsID] = book;
	}

	private void RemoveStoreBook(uint goodsID)
	{
		if (!Exist(goodsID))
			return;

		mBooks.Remove(goodsID);
	}
}
