/*
 * Shows a store book's detail panel. Show stores the Goods in the model and fills the title,
 * author, voice, page count, age, intro and cover. It also registers a per-frame update that
 * copies the matching store book's download state into the status controller and progress bar.
 * Read opens the already-downloaded book and switches to the reading screen, closing the preview,
 * store and shelf panels; Download starts an asynchronous download unless the book exists or is
 * already downloading. Hide removes the per-frame update before the view is disposed.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using Package1;

class BookPreviewControl : BaseControl
{
    private BookPreviewControl() { }
    public static BookPreviewControl inst
    {
        get { return _Instance; }
        private set { }
    }

    public static BookPreviewControl _Instance = new BookPreviewControl();

    private BookPreviewView mView;
    private BookPreviewModel mModel = new BookPreviewModel();

    public void Show(Goods goods)
    {
        mView = BookPreviewView.CreateInstance();
        GRoot.inst.AddChild(mView);
        mView.MakeFullScreen();

        mView.mBtnBGClose.onClick.Add(Hide);
        mView.mBtnClose.onClick.Add(Hide);
        mView.mBtnOpen.onClick.Add(OnClickRead);
        mView.mBtnDownload.onClick.Add(OnClickDownload);
        
        SetBookInfo(goods);
        RefreshInfo();
        // This is called once directly so the status is right on the first frame, before the
        // per-frame update starts.
        RefreshBookStatusOnUpdate(null);
        Timers.inst.AddUpdate(RefreshBookStatusOnUpdate);
    }

    void RefreshBookStatusOnUpdate(object param)
    {
        Goods goods = mModel.mGoods;
        StoreBook storeBook = StoreBookModel.inst.GetStoreBook(goods.ID);
        string state = storeBook.GetState();
        mView.mBookStatus.selectedPage = state;
        if (state == StoreBook.StateLoading)
        {
            // The progress value is refreshed only while loading; other states leave it as it was.
            mView.mProgressDownload.value = storeBook.GetDownloadPercent();
        }
    }

    public void SetBookInfo(Goods goods)
    {
        mModel.mGoods = goods;
    }
    
    public void RefreshInfo()
    {
        Goods goods = mModel.mGoods;
        
        mView.mTxt01Title.text = goods.Title;
        mView.mTxt02.text = goods.Author;
        mView.mTxt03.text = goods.Voice;
        mView.mTxt04.text = goods.Page.ToString();
        mView.mTxt05.text = goods.Age;
        mView.mTxt07Intr.text = goods.Intro;
        
        // The cover URL is the configured thumbnail base address followed by the goods' thumb
        // name.
        mView.mImgLoaderCover.url = Config.ThumbAddr + goods.Thumb;
    }
    
    // 关闭绘本选中窗口
    public void Hide()
    {
        Timers.inst.Remove(RefreshBookStatusOnUpdate);
        mModel.Clear();
        GRoot.inst.RemoveChild(mView);
        mView.Dispose();
    }
    
    // 绘本操作关闭
    void onClose()
    {
        Hide();
    }
    
    // 阅读绘本
    void OnClickRead(EventContext context)
    {
        Goods goods = mModel.mGoods;
        int bookIndex = BookModel.inst.IndexOfBook(goods.Path);
        // A negative index means the book is not on the local shelf yet, so the click does
        // nothing.
        if (bookIndex >= 0)
        {
            Book book = BookModel.inst.OpenBook(bookIndex);
            Hide();
            CloudBookStoreControl.inst.Hide();
            BookShelfControl.inst.Hide();
            KidsReadingControl.inst.SetBook(book);
            KidsReadingControl.inst.Show();
        }
    }

    // 下载绘本 
    void OnClickDownload(EventContext context)
    {
        Goods goods = mModel.mGoods;
        if (BookModel.inst.IsBookExist(goods.Path))
        {
            ModelConfirmControl.inst.Show("[测试]书本已下载过");
            return;               
        }
        if( StoreBookModel.inst.IsDownloading(goods.ID) )
        {
            ModelConfirmControl.inst.Show("[测试]书本正在下载");
            return;               
        }
        DownloadBookAsyn asyn = DownloadBookAsyn.Create();
        asyn.RequestDownload(goods);
    }
    
    

} // BookPreviewControl
