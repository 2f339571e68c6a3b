/*
 * Runs the main bookshelf screen. Show reloads the books and builds a virtual list whose items are
 * rendered on demand from BookModel. It then picks the starting state of mCtrlShelfDown (intro,
 * parents' mode or kids' mode), while refresh methods recompute page dots, purchase prompts,
 * account text and tips. Tapping a book reads it in kids' mode or edits it in parents' mode, which
 * is entered by holding one button for Config.ForDaddySec seconds. In parents' mode a long press
 * drags a book, turning shelf pages at the edges, and dropping it on another slot reorders, saves
 * and rebuilds the view. Hide clears the timers and nulls mView, which isShowing reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FairyGUI;
using Package1;

class BookShelfControl : BaseControl
{
    private BookShelfControl() { }
    public static BookShelfControl inst
    {
        get { return _Instance; }
        private set { }
    }

    private BookShelfModel mModel = new BookShelfModel();
    public static BookShelfControl _Instance = new BookShelfControl();
    
    /// <summary>
    /// Null whenever the shelf is not on screen; isShowing and refrehshBookShelf rely on this.
    /// </summary>
    private NewBookShelfView mView = null;    
    
    public void Show(bool isFirstEnter, int pageIndex = 0)
    {
        // Drag, share and page-turn state is reset on each visit because the controller is a
        // singleton that outlives each view.
        mIsSharing = false;
        mCanTurnPage = true;
        mDragItemIndex = -1;
        AudioManager.inst.PlayLobbyBg();
        LoadBooks();
        
        mView = NewBookShelfView.CreateInstance();
        GRoot.inst.AddChild(mView);
        mView.MakeFullScreen();            
        initBookList();
        mView.mBtnAddNewBook.onClick.Add(OnAdd);
        mView.mCtrlShelfDown.onChanged.Add(OnPageChanged);
        
        // On first entry the intro state is shown; otherwise the shelf returns to the mode
        // recorded by the last OnPageChanged call.
        if (isFirstEnter)
        {
            mView.mCtrlShelfDown.selectedPage = "waitStartAniEnd";
        }
        else if( mIsShowParentPage )
        {
            mView.mCtrlShelfDown.selectedPage = "forDaddyStatic";
            OnPageChanged();
        }
        else
        {
            mView.mCtrlShelfDown.selectedPage = "forKidsStatic";
            OnPageChanged();
        }

		// The start button only serves to leave the intro, so later visits hide it.
		if( !isFirstEnter )
		{
			mView.mBtnStart.visible = false;
		}
        mView.mBtnStart.onClick.Add(OnStart);
        mView.mBtnAniFast.onClick.Add(OnFastPlayStartAni);
        mView.mBtnMoreInfo.onClick.Add(OnMoreInfo);
        mView.mBtnShare.onClick.Add(OnShare);
        mView.mSysUnlock.onClick.Add(OnBuyUnlock);
        mView.mBtnRestore.onClick.Add(OnRestoreBuy);
        mView.mBtnRate.onClick.Add(OnRate);
        mView.mBtnCloud.onClick.Add(OnCloudStore);
        mView.mBtnScott.onTouchBegin.Add( OnScottTouchBegin);
        mView.mBtnScott.onTouchEnd.Add( OnScottTouchEnd);
        mView.mBtnMax.onClick.Add(OnEnterForKids);
 
        // pageIndex here is a book index; refreshListPage converts it to the shelf page that holds
        // that book.
        refreshListPage(pageIndex); // 刷新可视的绘本(不包含新建)

        mSettingControl = new SettingControl(mView);

        RefreshSysAccount();
        RefreshSysCtrlPay();
        RefreshTipsVisible();
    }
    
    void RefreshTipsVisible()
    {
        // Tips show while the shelf holds six books or fewer.
        int bookCount = BookModel.inst.GetBookCount();
        mView.mGroupShelfTips.visible = bookCount <= 6;
    }    
    
    // 刷新绘本架(在topwindow上显示的时候，会调用，比如内容编辑界面)
    public void refrehshBookShelf(int pageIndex = 0)
    {
        // Does nothing while the shelf is hidden, since there is no view to update.
        if (mView == null)
        {
            return;
        }
        
        LoadBooks();
        GList list = mView.mListBookShelf;
        
        // Resetting numItems makes the virtual list re-render its items from the freshly loaded
        // BookModel.
        list.numItems = BookModel.inst.GetBookCount();        
        if( mIsShowParentPage )
        {
            mView.mCtrlShelfDown.selectedPage = "forDaddyStatic";
            OnPageChanged();
        }
        else
        {
            mView.mCtrlShelfDown.selectedPage = "forKidsStatic";
            OnPageChanged();
        }

        refreshListPage(pageIndex);
        RefreshTipsVisible();
    }

    void OnCloudStore()
    {
        CloudBookStoreControl.inst.Show();
    }
    
    public void RefreshSysCtrlPay()
    {
        // Books on the shelf plus downloads in progress count against the unlocked quota. For
        // example, a quota of 10 with 8 books and 2 downloads gives 10, which is not below the
        // quota, so the buy prompt shows.
        int canAddMax = User.getUnlockBookNum();
        int downloadingCount = StoreBookModel.inst.GetDownloadingBookNum();
        int cantAddNum = BookModel.inst.GetBookCount() + downloadingCount;
        if (canAddMax > cantAddNum)
        {
            mView.mCtrlPay.selectedPage = "NoNeedToBuy";
        }
        else
        {
            mView.mCtrlPay.selectedPage = "NeedToBuy";
        }
    }
    
    public void RefreshSysAccount()
    {
        bool isLogin = Account.inst.IsLogin();
        if (!isLogin)
        {
            mView.mSysAccount.mCtrlAccount.selectedPage = "NotLogin";
        }
        else
        {
            mView.mSysAccount.mCtrlAccount.selectedPage = "Logged";
            mView.mSysAccount.mTxtAccount.text = Account.inst.GetEmail();
        }
    }

    void refreshListPage( int pageIndex = 0 )
    {
        // Example: a list of 2 lines by 3 columns holds 6 books per page, so 7 books give
        // ceil(7/6) = 2 page dots.
        int bookNumPerPage = mView.mListBookShelf.lineCount * mView.mListBookShelf.columnCount;
        int pageCount = (int)Math.Ceiling(mView.mListBookShelf.numItems / (double)bookNumPerPage);
        refreshPointList(true);

        mView.mCtrlShelfPoint.ClearPages();
        for(int i = 0; i < pageCount; ++i)
        {
            mView.mCtrlShelfPoint.AddPage( string.Empty + i );
        }
        // Maps a book index to its page: index 6 gives ceil(7/6) - 1 = 1 and index 5 gives
        // ceil(6/6) - 1 = 0; negative results are clamped to 0.
        int selectPage = (int)Math.Ceiling((pageIndex + 1) / (double)bookNumPerPage) - 1;
        if( selectPage < 0 )
        {
            selectPage = 0;
        }
        // With no books, pageCount is ceil(0/n) = 0, so no index is selected.
        if( pageCount > 0 )
        {
            mView.mCtrlShelfPoint.selectedIndex = selectPage;
        }
    }

    /// <summary>
    /// Rebuilds the page-dot list. On init it selects the first dot; otherwise it keeps the current
    /// dot unless that dot is now past the last page, in which case it clamps to the last page.
    /// </summary>
    void refreshPointList(bool isInit)
    {
        int newPageCount = (int)Math.Ceiling( mView.mListBookShelf.numItems / (double)(mView.mListBookShelf.lineCount * mView.mListBookShelf.columnCount) );
        mView.mListShelfPoint.numItems = newPageCount;
        if( isInit )
        {
            mView.mListShelfPoint.selectedIndex = 0;
        }
        else if( mView.mListShelfPoint.selectedIndex > newPageCount - 1 )
        {
            mView.mListShelfPoint.selectedIndex = newPageCount - 1;
        }

        // The MoreShelf state is used only when the books fill more than one page.
        if( newPageCount > 1 )
        {
            mView.mCtrlShelfNum.selectedPage = "MoreShelf";
        }
        else
        {
            mView.mCtrlShelfNum.selectedPage = "OneShelf";
        }
    }

    void OnEnterForKids()
    {
        mView.mCtrlShelfDown.selectedPage = "forKids";
    }
    /// <summary>
    /// Timer callback for holding the character button; it removes its own timer so it acts once
    /// per hold.
    /// </summary>
    void OnEnterForDaddy(object param)
    {
        mView.mCtrlShelfDown.selectedPage = "forDaddy";
        mView.mCtrlDadCheck.selectedPage = "Normal";
        Timers.inst.Remove(OnEnterForDaddy);
    }

    void OnScottTouchBegin(EventContext context)
    {
        mView.mCtrlDadCheck.selectedPage = "Press";
        // The press start time is kept so that a release can set the progress bar to how far the
        // hold got.
        mScottTouchBeginTime = DateTime.Now.Ticks;
        mView.mProgressDadCheck.max = 100d;
        mView.mProgressDadCheck.value = 100d;
        // The bar drains from 100 to 0 over Config.ForDaddySec seconds, the same delay as the
        // timer that switches to parents' mode.
        mView.mProgressDadCheck.TweenValue(0d, Config.ForDaddySec);
        Timers.inst.Add(Config.ForDaddySec, 0, OnEnterForDaddy);
    }

    private long mScottTouchBeginTime;
    void OnScottTouchEnd(EventContext context)
    {
        mView.mCtrlDadCheck.selectedPage = "Normal";
        // DateTime ticks are 100 ns, so dividing by 10,000,000 gives seconds; a 1.5 s hold with
        // ForDaddySec 3 leaves the bar at 100 - 1.5/3*100 = 50.
        float elapseTimeSec = (DateTime.Now.Ticks - mScottTouchBeginTime) / 10000000f;
        mView.mProgressDadCheck.value = 100f - elapseTimeSec / Config.ForDaddySec * 100f;        
        // Releasing early cancels the switch to parents' mode.
        Timers.inst.Remove(OnEnterForDaddy);
    }
    
    void OnMoreInfo()
    {
        Application.OpenURL(Config.MoreGameURL);
    }

    void OnShare()
    {
        string text = Texts.inst.GetText("shareurl");
        ShareUtil.ShareURL(text, null, OnShareCompleted, string.Empty);
    }
    
    void OnShareCompleted()
    {
        PlatformMessage.inst.shareCompleted(string.Empty);
    }
    
    void OnBuyUnlock()
    {
        MiIAPManager.inst.StartPurchase(MiIAPManager.IAP_ITEM.unlock);
    }
    
    void OnRestoreBuy()
    {
        IAPManager.inst.RestorePurchases();
    }

    void OnRate()
    {
        UtilityBridge.showRate(Config.AppStroe_AppId);
    }

    void OnFastPlayStartAni()
    {
        // Each intro transition that is running plays ten times faster; stopped ones are left
        // alone.
        Transition ani = mView.GetTransition("AniOpening");
        if (ani.playing)
        {
            ani.timeScale = 10f;
        }
        Transition ani2 = mView.GetTransition("AniStart");
        if (ani2.playing)
        {
            ani2.timeScale = 10f;
        }
    }

    public void GotoConfigStatic()
    {
        mView.mCtrlConfig.selectedPage = "on";
        Transition ani = mView.GetTransition("FunIn");
        // Stop(true, false) jumps the FunIn transition to its end state without running its
        // completion callback.
        ani.Stop(true, false);
    }

    void OnStart()
    {
        Transition ani = mView.GetTransition("AniStart");
        ani.Play(OnStartEnd);
    }

    void OnStartEnd()
    {
        // Once the start animation ends, the fast-forward button stops taking touches and the
        // kids' shelf is shown.
        mView.mBtnAniFast.touchable = false;
        mView.mCtrlShelfDown.selectedPage = "forKidsStatic";
        OnPageChanged();
    }

    bool IsForDaddy()
    {
        // Both the animated and the static parents' states count as parents' mode.
        if (mView.mCtrlShelfDown.selectedPage == "forDaddy" || mView.mCtrlShelfDown.selectedPage == "forDaddyStatic")
        {
            return true;
        }
        return false;
    }

    public void OnPageChanged()
    {
        foreach (ListBookItem item in mView.mListBookShelf.GetChildren() )
        {
            UpdateBookItemState(item);
        }

        // Recording the mode lets the next Show or refrehshBookShelf return to the same side.
        mIsShowParentPage = IsForDaddy();
    }

    public void UpdateBookItemState(ListBookItem item)
    {
        if( IsForDaddy() )
        {
            // Both item controllers follow the mode: parents see each book's real editability,
            // while kids always see the editable state.
            item.mCtrlDelBtn.selectedPage = "ForDaddy";
            BookItemInfo info = item.data as BookItemInfo;
            item.mCtrledit.selectedPage = info.Editable ? "editable" : "editunable";
        }
        else
        {
            item.mCtrlDelBtn.selectedPage = "ForKids";
            item.mCtrledit.selectedPage = "editable";
        }
    }
    
    // 绘本架是否显示以决定是否刷新绘本架
    public bool isShowing()
    {
        return (mView != null);
    }
    
    public void Hide()
    {
        // Both timers are removed first so their callbacks cannot run against the disposed view;
        // mView is nulled last so isShowing reports false.
        Timers.inst.Remove(OnEnterForDaddy);
        Timers.inst.Remove(OnTurnPageCdEnd);
        AudioManager.inst.StopMusic();
        GRoot.inst.RemoveChild(mView);
        mView.Dispose();
        mView = null;
    }

    #region BookShelf
        
    void initBookList()
    {
        GList list = mView.mListBookShelf;
        // The list is virtual, so only visible items exist as children and renderBookListItem
        // fills them as they scroll in; loops over the children reach only those items.
        list.SetVirtual();
        list.itemRenderer = renderBookListItem;
        list.numItems = BookModel.inst.GetBookCount();
        list.onClickItem.Add(OnClickBook);

        LongPressGesture longPressGesture = new LongPressGesture(list);
        // With once set, the gesture fires a single action per press after
        // Config.LONG_PRESS_TRIGGER_TIME.
        longPressGesture.once = true;
        longPressGesture.trigger = Config.LONG_PRESS_TRIGGER_TIME;
        longPressGesture.onAction.Add(OnLongPress);
    }

    void OnLongPress(EventContext context)
    {
        // Drag-to-reorder is allowed only in parents' mode.
        if( !IsForDaddy() )
        {
            return;
        }

        GList list = mView.mListBookShelf;

        GObject item = GRoot.inst.touchTarget;

        // Walks up from the touched object to the list, keeping the outermost book item found
        // below it; reaching null means the touch was outside the list.
        GObject obj = item.parent;
        ListBookItem bookItem = null;
        while (obj != null)
        {
            if (obj is ListBookItem)
                bookItem = (ListBookItem)obj;

            if (obj == list)
                break;

            obj = obj.parent;
        }

        if (obj == null)
            return;

        if (bookItem != null)
        {
            BookItemInfo itemInfo = bookItem.data as BookItemInfo;
            int dragItemIndex = itemInfo.Index;
            OnDragStart(dragItemIndex);

            GObject newObj;
            // A fresh item is rendered in the Drag state to travel with the finger, while
            // OnDragStart switches the list's own slot to HiddenObj.
            newObj = ListBookItem.CreateInstance();
            refreshBookListItemRender(dragItemIndex, newObj, true);

            DragDropComManager.inst.StartDrag(newObj, bookItem.mImgSample.url, itemInfo.Index, -1);

            GObject dragAgent = DragDropComManager.inst.dragAgent;
            // If the drag agent is a loader, it copies the cover's fill mode and size so the
            // dragged image matches the shelf item.
            GLoader gLoaderAgent = dragAgent as GLoader;
            if (gLoaderAgent != null)
            {
                Vector2 size = bookItem.mImgSample.size;
                gLoaderAgent.fill = bookItem.mImgSample.fill;
                gLoaderAgent.SetSize(size.x, size.y);
            }
            // The agent carries the source item, and its drag end clears the drag index and
            // restores every visible item's state.
            DragDropComManager.inst.dragAgent.data = bookItem;
            DragDropComManager.inst.dragAgent.onDragEnd.Add(ctx =>
            {
                OnDragEnd();
                ctx.StopPropagation();
            });

            {
                Vector2 listSize = list.size;
                Vector2 hitTestSize = bookItem.size;
                // Drag bounds start half an item in from the list's corner and span the list's
                // size.
                float minX = list.position.x + hitTestSize.x / 2;
                float minY = list.position.y + hitTestSize.y / 2;
                DragDropComManager.inst.dragAgent.dragBounds = new Rect(minX, minY, listSize.x, listSize.y);
            }

            {
                Vector2 imgDragAreaSize = mView.mImgDragArea.size;
                // A page turn triggers when the finger leaves the drag area past its left edge (x
                // < 0) or its right edge (x > width).
                float leftPageLimitX = 0f;
                float rightPageLimitX = imgDragAreaSize.x;
                DragDropComManager.inst.dragAgent.onDragMove.Add(ctx =>
                {
                    // Turning is throttled: after a turn, mCanTurnPage stays false until
                    // OnTurnPageCdEnd runs Config.TURN_PAGE_INTERVAL later.
                    if (mCanTurnPage == false)
                    {
                        return;
                    }
                    InputEvent evt = ctx.inputEvent;
                    var touchPos = new Vector2(evt.x, evt.y);
                    touchPos = mView.mImgDragArea.GlobalToLocal(touchPos);
                    float localX = touchPos.x;
                    int shelfPageIndex = mView.mListShelfPoint.selectedIndex;
                    bool isTurnPage = false;
                    if (localX < leftPageLimitX)
                    {
                        // 处理向左边翻页
                        if (shelfPageIndex > 0)
                        {
                            mView.mListShelfPoint.selectedIndex = shelfPageIndex - 1;
                            isTurnPage = true;
                        }
                    }
                    else if (localX > rightPageLimitX)
                    {
                        // 处理向右边翻页
                        if (shelfPageIndex < mView.mListShelfPoint.numItems - 1)
                        {                            
                            mView.mListShelfPoint.selectedIndex = shelfPageIndex + 1;
                            isTurnPage = true;
                        }
                    }
                    if (isTurnPage)
                    {
                        mCanTurnPage = false;
                        Timers.inst.Add(Config.TURN_PAGE_INTERVAL, 0, OnTurnPageCdEnd);
                    }
                });
            }
        }
    }

    /// <summary>
    /// Set when a book is dropped back on its own slot, so that OnClickBook ignores the click that
    /// follows the drop.
    /// </summary>
    private int mDragingIndex = -1;
    /// <summary>
    /// Index of the book being dragged, or -1 when no drag is active.
    /// </summary>
    private int mDragItemIndex = -1;
    void OnDragStart(int dragItemIndex)
    {
        mDragItemIndex = dragItemIndex;
        refreshPageItemsCtrl();
    }
    void OnDragEnd()
    {
        mDragItemIndex = -1;
        refreshPageItemsCtrl();
    }

    void refreshPageItemsCtrl()
    {
        for(int i = 0; i < mView.mListBookShelf.numChildren; ++i)
        {
            ListBookItem item = mView.mListBookShelf.GetChildAt(i) as ListBookItem;
            if (item != null)
            {
                refreshPageItemCtrl(item);
            }
        }
    }

    void refreshPageItemCtrl(ListBookItem pageItem, bool isDrag = false)
    {
        if( isDrag )
        {
            pageItem.mCtrlDrag.selectedPage = "Drag";
        }
        else
        {
            // 如果拖动开启，使用一个页面显示一个位置和多个页面显示其它位置
            bool dragOn = mDragItemIndex >= 0;
            if (dragOn)
            {
                // The dragged book's own slot is hidden and every other slot shows the Others
                // state.
                BookItemInfo info = pageItem.data as BookItemInfo;
                if (info.Index == mDragItemIndex)
                {
                    pageItem.mCtrlDrag.selectedPage = "HiddenObj";
                }
                else
                {
                    pageItem.mCtrlDrag.selectedPage = "Others";
                }
            }
            else
            {
                pageItem.mCtrlDrag.selectedPage = "Normal";
            }
        }
    }
    
    private bool mCanTurnPage = true;
    void OnTurnPageCdEnd(object param)
    {
        mCanTurnPage = true;
        Timers.inst.Remove(OnTurnPageCdEnd);
    }
    
    void renderBookListItem(int index, GObject obj)
    {
        ListBookItem pageItem = obj as ListBookItem;
        System.Console.WriteLine("===renderBookListItem index:" + index);
        refreshBookListItemRender(index, obj);
        // Dropping on a different slot removes the dragged book and inserts it at the target
        // index. For example, moving book 1 onto slot 4 makes it the fifth book while books 2 to 4
        // shift down one. The model is then saved and the shelf is rebuilt on the target's page.
        pageItem.onDrop.Add(ctx =>
        {
            // ctx.data is read as the source book index handed to StartDrag.
            int transferIndex = (int)ctx.data;
            if (ctx.sender is ListBookItem)
            {
                ListBookItem desItem = ctx.sender as ListBookItem;
                BookItemInfo desInfo = desItem.data as BookItemInfo;
                int desIndex = desInfo.Index;
                if (transferIndex == desIndex)
                {
                    mDragingIndex = transferIndex;
                    // 拖回到没有改变的
                }
                else
                {
                    BookInfo transferItemInfo = BookModel.inst.GetBookInfo(transferIndex);

                    BookModel.inst.RemoveBookInfo(transferIndex);
                    BookModel.inst.InsertBookInfo(desIndex, transferItemInfo);
                    BookModel.inst.Save();
                    this.Hide();
                    inst.Show(false, desIndex);
                }
            }

            ctx.StopPropagation();
        });
    }
    
    void refreshBookListItemRender( int index, GObject obj, bool isDrag = false )
    {
        ListBookItem pageItem = obj as ListBookItem;
        // Each render opens the book to read its editability, cover and page count, and closes its
        // file at the end.
        Book book = BookModel.inst.OpenBook(index);        
        BookInfo bookInfo = BookModel.inst.GetBookInfo(index);
        string thumbPath = Config.BookThumbPath + bookInfo.bookThumb;

        bool editable = book.GetFile().Editable();
        pageItem.data = new BookItemInfo(editable, index);

        pageItem.mCtrlDrag.selectedPage = "Normal";
        refreshPageItemCtrl(pageItem, isDrag);

        pageItem.mImgSample.texture = book.MakeNTexture(0);
        // Random.Range with int bounds excludes the upper bound, so the colour index is 0 to 6 and
        // may change on every render.
        pageItem.mBtnBook.mCtrlColor.selectedIndex = UnityEngine.Random.Range( 0, 7 );
        // A page maximum of 0 means the book holds only a cover.
        if (book.GetFile().GetPageMaxNum() == 0)
        {
            pageItem.mCtrlPageTotal.selectedPage = "JustCover";
        }
        else
        {
            pageItem.mCtrlPageTotal.selectedPage = "AtLeastOnePage";
            pageItem.mTxtTotalPage.text = string.Format("{0}", book.GetFile().GetPageMaxNum());
        }
        
        // The buttons carry the book index in data so the shared handlers know which book was
        // tapped.
        pageItem.mBtnBookDel.data = index;
        pageItem.mBtnBookDel.onClick.Add(OnDeleteBook);
        pageItem.mBtnBookShare.data = index;
        pageItem.mBtnBookShare.onClick.Add(OnShareBook);

        UpdateBookItemState(pageItem);

        book.GetFile().Close();
    }


    void OnClickBook()
    {
        int index = mView.mListBookShelf.selectedIndex;
        // Swallows the click produced by dropping a book back on its own slot.
        if (mDragingIndex == index)
        {
            mDragingIndex = -1;
            return;
        }
        BookInfo bookInfo = BookModel.inst.GetBookInfo(index);
        Book book = BookModel.inst.OpenBook(index);

        if ( IsForDaddy())
        {
            // In parents' mode a non-editable book is closed and rejected; in kids' mode any book
            // opens for reading.
            if( book.GetFile().Editable() == false )
            {
                book.GetFile().Close();
                ModelConfirmControl.inst.Show(Texts.inst.GetText("book not editable"));
                return;
            }

            this.Hide();
            EditingBook.inst.EditBook(book);
            CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.lastPage, 0);
        }
        else
        {
            this.Hide();
            KidsReadingControl.inst.SetBook(book);
            KidsReadingControl.inst.Show();

        }
    }
    
    // 新建绘本
    void OnAdd()
    {
        // Uses the same quota rule as RefreshSysCtrlPay: a new book is allowed only while shelf
        // books plus downloads stay below the unlocked count.
        int canAddMax = User.getUnlockBookNum();
        int downloadingCount = StoreBookModel.inst.GetDownloadingBookNum();
        int cantAddNum = BookModel.inst.GetBookCount() + downloadingCount;
        if (canAddMax > cantAddNum)
        {
            this.Hide();
            EditingBook.inst.NewBook();
            CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.lastPage, 0);
        }
        else
        {
            SysAddShelfControl.inst.Show();
        }
    }
    
    // 绘本删除
    void OnDeleteBook(EventContext context)
    {
        GButton button = context.sender as GButton;
        int bookIndex = (int)button.data;
        ModelDialogControl.inst.Show(Texts.inst.GetText("delbook"), delegate
        {
            // After deletion, the list count, page dots, buy prompt and tips are all refreshed,
            // and the current dot is clamped if it is now past the last page.
            BookModel.inst.DeleteBookByIndex(bookIndex, true);
            mView.mListBookShelf.numItems = BookModel.inst.GetBookCount();
            refreshPointList(false);
            RefreshSysCtrlPay();
            RefreshTipsVisible();
        });
        // Stops the click from reaching the list, where onClickItem would open the book.
        context.StopPropagation();
    }
    
    // 绘本分享
    void OnShareBook(EventContext context)
    {
        // mIsSharing is set and cleared through the EnterShare and ExitShare callbacks, and it
        // blocks a second share while one is running.
        if(!mIsSharing)
        {
            GButton button = context.sender as GButton;
            int bookIndex = (int)button.data;
            BookInfo bookInfo = BookModel.inst.GetBookInfo(bookIndex);
            string filePath = Config.BookWritablePath + bookInfo.bookFile;
            ShareBookControl.inst.StartShareBook(EnterShare, ExitShare, filePath);
        }
        context.StopPropagation();
    }
    
    void EnterShare()
    {
        mIsSharing = true;
    }
    
    void ExitShare()
    {
        mIsSharing = false;
    }

    #endregion

    private bool mIsSharing;
    private bool mIsShowParentPage;
    SettingControl mSettingControl;

    // 重新载入绘本
    void LoadBooks()
    {
        BookModel.inst.Load();
    }
} //BookShelfControl
