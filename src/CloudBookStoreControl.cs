/*
 * Runs the cloud store screen. Show builds the view and requests the goods list from Store.
 * OnListGoods parses the reply, syncs each goods entry into StoreBookModel and fills one row per
 * tag, with each row holding its own list of book items. Every update tick,
 * RefreshBookStatusOnUpdate copies each rendered item's StoreBook state and download progress onto
 * that item until Hide removes the tick. Item buttons either open a downloaded book in the reader
 * or start a download, while a tap on the item body opens a preview.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using Package1;

class CloudBookStoreControl : BaseControl
{
	/**
	 * 云童话主界面
	 */ 
	CloudBookStoreModel mModel = new CloudBookStoreModel();
	CloudBookStoreView mView;
	/// <summary>
	/// Single shared instance; the private constructor keeps other code from making more, so fields
	/// persist across Show and Hide.
	/// </summary>
	public static CloudBookStoreControl _Instance = new CloudBookStoreControl();
	List<ListCloudBookItem> mListCloudBookItems = new List<ListCloudBookItem>();
	private CloudBookStoreControl(){}
	
	public static CloudBookStoreControl inst
	{
		get
		{
			return _Instance;
		}
		private set
		{
			
		}
	}

	public void Show()
	{
		mView = CloudBookStoreView.CreateInstance();
		GRoot.inst.AddChild(mView);
		mView.MakeFullScreen();
		mView.mCtrlPage.selectedPage = "ValteVio";

		mView.mBtnClose.onClick.Add(OnClose);

		LoadingControl.inst.Show(30f);
		// The reply arrives later in OnListGoods, which also hides the loading indicator.
		Store.inst.ListGoods(Account.inst.GetUID(),Account.inst.GetToken(),OnListGoods);

		// Starts the per-tick status refresh; the item list stays empty until the goods reply
		// renders items.
		Timers.inst.AddUpdate (this.RefreshBookStatusOnUpdate);
	}//show

	//定期刷新书本下载状态
	void RefreshBookStatusOnUpdate(object param)
	{
		// Covers every item rendered since the last goods list or Hide, since items are appended in
		// renderGoodsItem and cleared in OnListGoods and Hide.
		foreach(ListCloudBookItem item in mListCloudBookItems)
		{
			Goods goods = item.data as Goods;

			StoreBook book = StoreBookModel.inst.GetStoreBook(goods.ID);

			string state = book.GetState();
			item.mBookStatus.selectedPage = state;
			// Reset first so only a book in StateNormal can show the new tip; e.g. a new book in
			// StateLoading shows its progress bar without the tip.
			item.mNewTips.selectedIndex = 0;

			if(state == StoreBook.StateLoading)
			{
				item.mProgressClouddownload.value = book.GetDownloadPercent();

			}//if
			else if(state == StoreBook.StateNormal)
			{
				item.mNewTips.selectedIndex = goods.IsNew ? 1 : 0;
			}
		}//for        
	}

	public void Hide()
	{
		Timers.inst.Remove (this.RefreshBookStatusOnUpdate);

		// The timer is removed and the items forgotten before the view is disposed so the update
		// callback cannot touch disposed list items, now or after the next Show.
		mModel.Clear();
		mListCloudBookItems.Clear();
		GRoot.inst.RemoveChild(mView);
		mView.Dispose();
	}//hide

	private void OnClose()
	{
		Hide();
	}//OnClose

	public CloudBookStoreModel GetModel()
	{
		return mModel;
	}//

	#region 和服务器的交互

	List<Goods> mGoodsTmp = null;
	void OnListGoods(string text)
	{
		LoadingControl.inst.Hide();

		ListGoods list = JsonUtility.FromJson<ListGoods>(text);

		// A nonzero code stops here after the failure dialog, so no rows are built.
		if(list.code != 0)
		{
			ModelConfirmControl.inst.Show(Texts.inst.GetText("connect store fail"));
			return;
		}

		mModel.mData = list.data;


		mListCloudBookItems.Clear();
		// A book already on the device is set to StateOpen; otherwise it becomes StateNormal
		// unless a download is running, so a running download keeps its state when the store is
		// reopened.
		foreach(Goods goods in list.data.Goods)
		{
			//更新商店书本的数据模型
			StoreBookModel.inst.UpsertStoreBookGoods(goods.ID,goods);

			//如果是已经购买了的书，检测看是否已经有下载了的书
			if(BookModel.inst.IsBookExist(goods.Path))
			{
				//打开全部按钮
				StoreBookModel.inst.SetSoreBookState(goods.ID,StoreBook.StateOpen);
			}//if
			else if(!StoreBookModel.inst.IsDownloading(goods.ID))
			{
				//已购买，正常打开
				StoreBookModel.inst.SetSoreBookState(goods.ID,StoreBook.StateNormal);
			}//else
		}//for

		List<Tag> tags = mModel.mData.Tags;
		mView.mListViewStore.itemRenderer = this.renderGoodsListItem;
		// One row per tag; setting the count renders the rows through renderGoodsListItem.
		mView.mListViewStore.numItems = tags.Count;

		// Called once directly so the new items show their state before the next update tick.
		RefreshBookStatusOnUpdate(null);
	}//OnListGoods

	void renderGoodsListItem(int index, GObject obj)
	{
		ListStoreSort itemComp = obj as ListStoreSort;
		string tagName = mModel.GetTagName(index);

		itemComp.mTxtSort.text = Texts.inst.GetText("tag" + tagName);
		// renderGoodsItem reads this shared list by index, so it must be set before numItems below
		// renders the inner items.
		mGoodsTmp = mModel.GetBooksByTag(tagName);
		itemComp.mListBooks.itemRenderer = this.renderGoodsItem;
		itemComp.mListBooks.numItems = mGoodsTmp.Count;
		itemComp.mListBooks.onClickItem.Add(this.OnClickGoods);
	}//renderGoodsListItem

	void renderGoodsItem(int index, GObject obj)
	{
		ListCloudBookItem itemComp =(obj as ListCloudBookItem);

		Goods value = mGoodsTmp[index];
		itemComp.mComponentBook.mImgSample.url = Config.ThumbAddr + value.Thumb;
		itemComp.data = value;

		itemComp.mBtnOpen.data = itemComp;
		itemComp.mBtnOpen.onClick.Add(this.OnClickRead);

		itemComp.mBtnDownload.data = itemComp;
		itemComp.mBtnDownload.onClick.Add(this.OnClickDownload);

		//缓存组件
		mListCloudBookItems.Add(itemComp);
	}//

	void OnClickGoods(EventContext context)
	{
		ListCloudBookItem item = (ListCloudBookItem)context.data;

		Goods goods = item.data as Goods;
		BookPreviewControl.inst.Show(goods);
	}//OnClickGoods

	void OnClickRead(EventContext context)
	{
		// Keeps the tap from reaching the list's onClickItem, which would also open the preview.
		context.StopPropagation();

		BtnCloudDown03 thumb = context.sender as BtnCloudDown03;
		ListCloudBookItem item = thumb.data as ListCloudBookItem;
		Goods goods = item.data as Goods;

		int bookIndex = BookModel.inst.IndexOfBook(goods.Path);
		// A goods entry with no local book does nothing here.
		if(bookIndex >= 0)
		{
			Book book = BookModel.inst.OpenBook(bookIndex);

			Hide();
			BookShelfControl.inst.Hide();
			KidsReadingControl.inst.SetBook(book);
			KidsReadingControl.inst.Show();
		}
	}//

	void OnClickDownload(EventContext context)
	{
		context.StopPropagation();

		//检测容量是否足够
		int num = User.getUnlockBookNum();	
		int downloadingNum =  StoreBookModel.inst.GetDownloadingBookNum();
		
		// Blocks when installed plus downloading books reach the unlock limit; e.g. 5 unlocked, 3
		// installed and 2 downloading gives 5 <= 5, so the add-shelf dialog shows.
		if(num <= BookModel.inst.GetBookCount() + downloadingNum )
		{
			SysAddShelfControl.inst.Show();
			return;
		}//if

		BtnCloudDown thumb = context.sender as BtnCloudDown;
		ListCloudBookItem item = thumb.data as ListCloudBookItem;
		Goods goods = item.data as Goods;

		if(BookModel.inst.IsBookExist(goods.Path))
		{
			//书已经存在 弹框提示不需要再次下载
			ModelConfirmControl.inst.Show(Texts.inst.GetText("book exist"));
			return;
		}

		if(StoreBookModel.inst.IsDownloading(goods.ID))
		{
			//书已经开始下载了。
			return;
		}

		DownloadBookAsyn da = DownloadBookAsyn.Create();
		da.RequestDownload(goods);
	}//OnDownloadBook

	void OnBuyGoods(string text)
	{
	}//OnBuyGoods

	#endregion
}//CloudBookStoreControl
