/*
 * Shows the pages of EditingBook as a paged, virtual list of thumbnails, with one item per page
 * plus a trailing add-page item. From this list the user can open, add, delete, reorder and play
 * the voice of pages, and pick the book's music. A long press on a page starts a drag; its drop
 * handler moves the page data, saves, and rebuilds the whole screen through Hide and Show. Drag
 * state (mDragItemIndex, mCanTurnPage, mDragingIndex) and voice state (mPlayingIndex plus a stop
 * timer) live in fields of the singleton, so Show resets the drag fields and Hide stops voice and
 * music.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;

class CreateBookControl : BaseControl
{
	/**
	 * 新建书本界面
	 */ 
	public enum SHOW_BOOK_TYPE
	{
		/// <summary>
		/// Opens on the last screen of the list.
		/// </summary>
		lastPage,
		/// <summary>
		/// Opens on the screen holding the page passed to Show as pageIndex.
		/// </summary>
		editorPage
	}

	public const float TURN_MARGIN = 20f;

	CreateBookView mView;
	public static CreateBookControl _Instance = new CreateBookControl();
	private CreateBookControl(){}
	
	public static CreateBookControl inst
	{
		get
		{
			return _Instance;
		}
		private set
		{
			
		}
	}

	public void Show(CreateBookControl.SHOW_BOOK_TYPE showType , int pageIndex = 0)
	{
		// The singleton keeps these fields across Hide and Show, so a drag or cooldown left from
		// the last view is cleared here.
		mCanTurnPage = true;
		mDragItemIndex = -1;
		mView = CreateBookView.CreateInstance();
		GRoot.inst.AddChild(mView);
		mView.MakeFullScreen();

		this.initPageList(showType , pageIndex);
		this.refreshMusicName();

		mView.mBtnBack.onClick.Add(this.OnBack);
		mView.mBtnOK.onClick.Add(this.OnFinished);
		mView.mBtnAddMusic.onClick.Add(this.OnAddMusic);
		mView.mBtnMusicBack.onClick.Add(this.OnMusicBack);
		//更新完封面之后 要开始播放
		PlayBookMusic();
	}//Show

	void PlayBookMusic()
	{

		string musicID = EditingBook.inst.GetFile().GetMusicID();
		MusicModel.MusicInfo musicInfo = MusicModel.inst.FindMusic(musicID);
		
		//如果找到了
		if(musicInfo != null)
		{
			AudioManager.inst.PlayMusicClip(musicInfo.ID);
		}//
	}//

	void StopBookMusic()
	{

		AudioManager.inst.StopMusic();
	}//


	/// <summary>
	/// Stops voice playback, its timer and the music before the view is removed and disposed.
	/// </summary>
	public void Hide()
	{
		StopVoicePlay();
		StopBookMusic();

		GRoot.inst.RemoveChild(mView);
		mView.Dispose();
	}//hide

	public void OnBack()
	{

		// Looked up before Close and Hide; a book not on the shelf (-1) falls back to index 0.
		// OnFinished does the same.
		int editingIndex = BookModel.inst.IndexOfBook(EditingBook.inst);

		EditingBook.inst.GetFile().Close();
		this.Hide();

		if(editingIndex < 0)
		{
			editingIndex = 0;
		}//if

		BookShelfControl.inst.Show(false,editingIndex);
	}//OnBack

	public void OnFinished()
	{
		int editingIndex = BookModel.inst.IndexOfBook(EditingBook.inst);
		EditingBook.inst.GetFile().Close();
		this.Hide();

		if(editingIndex < 0)
		{
			editingIndex = 0;
		}//if

		BookShelfControl.inst.Show(false,editingIndex);
	}//OnFinished
	
	#region 拖拽列表项实现

	void OnLongPress(EventContext context)
	{
		GList listPage = mView.mListBookPages;

		GObject touchGObject = GRoot.inst.touchTarget;
		GObject parent = touchGObject.parent;

		ListMiniSheetItem item = null;


		// Walks up from the touched object to the page list, keeping the page item found on the
		// way; reaching null means the touch was outside the list.
		while(parent != null)
		{
			if(parent is ListMiniSheetItem)
			{
				item = parent as ListMiniSheetItem;
			}//if

			if(parent == listPage)
			{
				break;
			}//

			parent = parent.parent;
		}//while

		if(parent == null)
		{
			return;
		}//if

		// The trailing add-page item is no page, so it does not drag.
		if(item != null && (int)item.data < listPage.numItems - 1)
		{
			int index = (int)item.data;

			OnDragStart(index);

			//创建要拖拽的组件
			GObject comp = ListMiniSheetItem.CreateInstance();
			// Renders the drag copy with isDrag true, which puts it in the Drag state.
			this.refreshPageItemRender(index , comp,true);

			//开始拖拽
			DragDropComManager.inst.StartDrag(comp,item.mImgSample.url,(int)item.data ,-1);

			// When the agent is a loader, it takes the thumbnail's size and fill so the dragged
			// image matches the source.
			GObject dragObj = DragDropComManager.inst.dragAgent;
			GLoader dragLoader = dragObj as GLoader;
			if(dragLoader != null)
			{
				Vector2 sourceSize = item.mImgSample.size;
				dragLoader.fill = item.mImgSample.fill;
				dragLoader.SetSize(sourceSize.x , sourceSize.y);
			}//if

			DragDropComManager.inst.dragAgent.data = item;
			DragDropComManager.inst.dragAgent.onDragEnd.Add(
				(EventContext ctx) =>
				{
					this.OnDragEnd();

					ctx.StopPropagation();
				}
				);

			//书本图片的大小
			Vector2 listSize =listPage.size;
			Vector2 dragImgSize = item.size;
			
			// Bounds start half an item past the list origin and span the list's size; e.g. a list
			// at (100, 200) and an item of 160x120 give a rect from (180, 260) with the list's
			// width and height.
			float cx = listPage.position.x + dragImgSize.x/2;
			float cy = listPage.position.y + dragImgSize.y/2;

			DragDropComManager.inst.dragAgent.dragBounds =new Rect( cx,	cy , listSize.x , listSize.y );

			//出书本的范围内


			Vector2 areaSize = mView.mImgDragArea.size;

			float leftPageLimitX = 0;
			float rightPageLimitX =areaSize.x;

			// Moving the pointer left of the drag area selects the previous page point, and right
			// of it the next, staying between 0 and the last point; after a change, mCanTurnPage
			// blocks further turns until OnTurnPageCdEnd.
			DragDropComManager.inst.dragAgent.onDragMove.Add(
				(EventContext ctx) =>
				{
					if(!mCanTurnPage)
					{
						return;
					}

					InputEvent input1 = ctx.inputEvent;
					Vector2 pos1 = new Vector2(input1.x, input1.y);
					pos1 = mView.mImgDragArea.GlobalToLocal(pos1);
					float tmpX = pos1.x;

					int index1 = mView.mListPagePoint.selectedIndex;

					bool needChange = false;
					if( tmpX < leftPageLimitX)
					{
						if(index1 > 0)
						{
							mView.mListPagePoint.selectedIndex = index1-1;
							needChange = true;
						}//if

					}else if( tmpX > rightPageLimitX )
					{
						if(index1 < mView.mListPagePoint.numItems - 1)
						{
							mView.mListPagePoint.selectedIndex = index1+1;
							needChange = true;
						}
					}//else

					if(needChange)
					{
						mCanTurnPage = false;
						// With repeat 0 the FairyGUI timer keeps repeating, so OnTurnPageCdEnd
						// removes itself after its first call.
						Timers.inst.Add(Config.TURN_PAGE_INTERVAL, 0, OnTurnPageCdEnd);
					}//if
				}
			);
		}//if
	}//

	bool mCanTurnPage = true;
	void OnDragStart(int dragItemIndex)
	{
		mDragItemIndex = dragItemIndex;
		this.refreshPageItemsCtrl();
	}//

	void OnDragEnd()
	{
		mDragItemIndex = -1;
		this.refreshPageItemsCtrl();
	}

	/// <summary>
	/// Only touches children that exist now; items rendered later get their state from
	/// refreshPageItemRender.
	/// </summary>
	private void refreshPageItemsCtrl()
	{
		for(int i = 0 ; i <mView.mListBookPages.numChildren ; ++i)
		{
			ListMiniSheetItem pageItem = mView.mListBookPages.GetChildAt(i) as ListMiniSheetItem;

			if(pageItem != null)
			{
				this.refreshPageItemCtrl(pageItem);
			}//
		}//
	}//

	/// <summary>
	/// isDrag marks the floating copy; otherwise, during a drag the dragged page shows HiddenObj
	/// and the rest show Others, and with no drag every page shows Normal.
	/// </summary>
	void refreshPageItemCtrl(ListMiniSheetItem pageItem , bool isDrag = false)
	{
		if(isDrag)
		{
			pageItem.mCtrlDrag.selectedPage = "Drag";
			return;
		}//if

		bool isDraging = mDragItemIndex >= 0;
		if(isDraging)
		{
			if((int)pageItem.data == mDragItemIndex)
			{
				pageItem.mCtrlDrag.selectedPage = "HiddenObj";
			}//
			else
			{
				pageItem.mCtrlDrag.selectedPage = "Others";
			}//
		}//if
		else
		{
			pageItem.mCtrlDrag.selectedPage = "Normal";
		}//
	}//

	private void OnTurnPageCdEnd(object param)
	{
		mCanTurnPage = true;
		Timers.inst.Remove(OnTurnPageCdEnd);
	}//

	/// <summary>
	/// Index of the page being dragged, -1 when none.
	/// </summary>
	private int mDragItemIndex = -1;

	#endregion

	#region 书本的页面

	private void initPageList(CreateBookControl.SHOW_BOOK_TYPE showType , int pageIndex = 0)
	{
		GList list = mView.mListBookPages;
		// Virtual, so only visible items exist as children; see getPageItem and
		// refreshPageItemsCtrl.
		list.SetVirtual();
		list.itemRenderer = this.renderPageItem;  

		//拖拽
		LongPressGesture g = new LongPressGesture(list);
		// once makes the gesture fire one action per press.
		g.once = true;
		g.trigger = Config.LONG_PRESS_TRIGGER_TIME;
		g.onAction.Add(this.OnLongPress);

		int pageCount = EditingBook.inst.GetFile().GetPageCount();
		// The extra item is the add-page button.
		list.numItems = pageCount + 1;

		//列表的点击按键
		list.onClickItem.Add(this.OnClickPage);

		if(pageCount > 0)
		{
			mView.mCtrlNew.selectedPage = "ManyPages";
		}else
		{
			mView.mCtrlNew.selectedPage = "NewFirstPage";
		}

		//--------计算当前列表共有几个page
		//每页数
		int perPageNum = list.lineCount * list.columnCount;
		//总item数量 + 新增按键 ÷ 每页数量
		int pageNum = (int)System.Math.Ceiling(list.numItems / (double)perPageNum);

		//刷新快速翻页的布局(1-9个页脚图标)
		this.refreshPointList(true);

		//生效快速翻页的ctrl
		mView.mCtrlPage.ClearPages();
		// One controller page per screen, named by its index starting from "0".
		for(int i = 0 ; i < pageNum ;++i)
		{
			mView.mCtrlPage.AddPage("" +i);
		}

		int index = 0;

		//保存到最后一页
		if(showType == SHOW_BOOK_TYPE.lastPage)
		{
			// e.g. 7 pages give 8 items; with 4 per screen that is 2 screens, so index 1.
			index = pageNum -1;
			if(index < 0)
			{
				index = 0;
			}
		}else if(showType == SHOW_BOOK_TYPE.editorPage)
		{
			// Screen holding item pageIndex: with 4 per screen, pageIndex 3 gives ceil(4/4)-1 = 0
			// and pageIndex 4 gives ceil(5/4)-1 = 1.
			index = (int) System.Math.Ceiling((pageIndex+1)/(double)perPageNum) -1 ;
			if(index < 0)
			{
				index = 0;
			}

		}

		mView.mCtrlPage.selectedIndex = index;
	}//initPageList



	/// <summary>
	/// isInit resets the selected point to the first; otherwise the selection is only clamped to
	/// the new last screen.
	/// </summary>
	private void refreshPointList(bool isInit)
	{
		GList list = mView.mListBookPages;

		//每页数
		int perPageNum = list.lineCount * list.columnCount;
		//当前页数 ceiling:向上取整
		int pageNum = (int)System.Math.Ceiling(list.numItems / (double)perPageNum);

		//小点点的数量
		mView.mListPagePoint.numItems = pageNum;

		if(isInit)
		{
			mView.mListPagePoint.selectedIndex = 0;
		}else
		{
			//最后一页
			if(mView.mListPagePoint.selectedIndex > pageNum -1)
			{
				// e.g. after deleting one of 8 pages, 8 items at 4 per screen make 2 screens, so
				// selection 2 drops to 1.
				mView.mListPagePoint.selectedIndex = pageNum -1;
			}//if
		}//else



		if(pageNum > 1)
		{
			mView.mCtrlPageNum.selectedPage = "MorePage"; 
		}else
		{
			mView.mCtrlPageNum.selectedPage = "OnePage"; 
		}//
		
	}//refreshPoint

	//根据pageIndex 获取pageItemComponent
	ListMiniSheetItem getPageItem(int pageIndex)
	{
		// Returns -1 when the item has no child in the virtual list, and callers then get null.
		int childPageIndex = mView.mListBookPages.ItemIndexToChildIndex(pageIndex);

		//1、已经在屏幕外(上个完成页还音没有放，这个页别隐藏掉了，定时器到了之后执行这里)
		if(childPageIndex == -1)
		{
			return null;
		}//if

		GObject obj = mView.mListBookPages.GetChildAt(childPageIndex);
		return obj as ListMiniSheetItem;
	}//

	private void refreshMusicName()
	{
		// A book with no pages shows the FirstPage state instead of a music name.
		if(EditingBook.inst.GetFile().GetPageCount()<= 0)
		{
			mView.mCtrlAddMusic.selectedPage = "FirstPage";
			return;
		}
		
		string musicID = EditingBook.inst.GetFile().GetMusicID();
		int musicIndex = MusicModel.inst.IndexOfMusic(musicID);
		MusicModel.MusicInfo item = MusicModel.inst.GetMusic(musicIndex);
		
		if(item == null)
		{
			mView.mCtrlAddMusic.selectedPage = "NoMusic";
		}else
		{
			mView.mCtrlAddMusic.selectedPage = "IsMusic";
			mView.mTxtMusicName.text = item.Name;
		}
		
	}//
	//显示页面item的数据
	private void renderPageItem(int index, GObject obj)
	{
		ListMiniSheetItem ftItem = obj as ListMiniSheetItem;

		this.refreshPageItemRender(index , ftItem);

		ftItem.onDrop.Add(
			(EventContext ctx) =>
			{
				//原索引
				int sourceIndex = (int)ctx.data;

				if(ctx.sender is ListMiniSheetItem)
				{
					//拖拽位置的索引，前面和前面交换，前面拖到后面，insert
					ListMiniSheetItem dropItem = (ListMiniSheetItem)ctx.sender;
					int targetIndex = (int)dropItem.data;

					// Dropped on itself: the index is kept so the click that follows is ignored by
					// OnClickPage.
					if(sourceIndex == targetIndex)
					{
						mDragingIndex = sourceIndex;
						ctx.StopPropagation();
						return;
					}//if

					//1、得到数据源索引，数据源对应书页的数据
					//该方法只获取的是临时目录下已经存的书页。没有保存就不会变或者增减
					PageData srcPageData = EditingBook.inst.GetFile().GetPageData(sourceIndex);

					//先删除在添加
					EditingBook.inst.GetFile().RemovePageData(sourceIndex);
					//获取数据源的书页总数
					int srcPageNum = EditingBook.inst.GetFile().GetPageCount();
					//目标索引需要小于数据源的未删除前书页总数
					//当要插入的数据大于了，长度，就需要调整索引，放到最后一位
					if(targetIndex < srcPageNum)
					{
					}else //调整索引
					{
						// The index is counted after removal: with 5 pages, dragging page 1 onto 4
						// leaves 4 pages, so the target becomes 4 and the page goes last; dragging
						// page 3 onto 0 inserts it at 0.
						targetIndex = srcPageNum;
					}//


					EditingBook.inst.GetFile().InsertPageData(targetIndex , srcPageData);
					EditingBook.inst.GetFile().SaveDesc();

					// Rebuilds the screen on the one holding the moved page.
					this.Hide();
					CreateBookControl.inst.Show(SHOW_BOOK_TYPE.editorPage , targetIndex);
				}//if

				ctx.StopPropagation();

			}//

			);
	}//

	private void refreshPageItemRender(int index, GObject obj ,bool isDrag = false)
	{
		ListMiniSheetItem itemComp = obj as ListMiniSheetItem;

		itemComp.data = index;

		//当是数据源项的时候
		if(index < mView.mListBookPages.numItems - 1 )
		{
			// Reset first, then refreshPageItemCtrl applies the current drag state.
			itemComp.mCtrlDrag.selectedPage = "Normal";
			this.refreshPageItemCtrl(itemComp , isDrag);

			itemComp.mImgSample.texture = EditingBook.inst.MakeNTexture(index);

			//显示页码
			if(index == 0)
			{
				string textStartPage = Texts.inst.GetText("cover");
				itemComp.mTxtMiniSheet.text = textStartPage;
			}
			else
			{
				string textTurn =Texts.inst.GetText("page");// "第 {0} 页";
				itemComp.mTxtMiniSheet.text =string.Format(textTurn,index);
			}


			#region 点击修改录音
			bool hasVoice = EditingBook.inst.GetFile().HasPageVoice( index );
			if(!hasVoice)
			{
				itemComp.mCtrlVoice.selectedPage = "NoVoice";
			}else
			{
				itemComp.mCtrlVoice.selectedPage = "VoiceOn";

				float voiceTime = EditingBook.inst.GetFile().GetPageVoiceTime( index );
				//读取录音时间
				itemComp.mTxtVoiceTime.text = Format.AudioTime(voiceTime);

				//当前播放的页不是播放中的页
				if(mPlayingIndex == index)
				{
					// Virtual items are reused, so the animation is set on every render and runs
					// only on the page in mPlayingIndex.
					itemComp.mBtnMiniSheetVoiceOn.mAniPlay.Play(-1, 0, null);
				}else
				{
					itemComp.mBtnMiniSheetVoiceOn.mAniPlay.Stop();
				}//else
			}//else
			#endregion
			//胶片删除按钮
			itemComp.mBtnPageDel.data = index;
			// Both buttons carry the page index in data for their handlers.
			itemComp.mBtnPageDel.onClick.Add(this.OnDeletePage);

			itemComp.mBtnMiniSheetVoiceOn.data = index;
			itemComp.mBtnMiniSheetVoiceOn.onClick.Add(this.OnPlayVoice);

			itemComp.mCtrlNewSheet.selectedPage = "CompleteSheet";
						
		}else//为最后一项的时候 显示照相按键
		{
			itemComp.mCtrlNewSheet.selectedPage = "AddNewSheet";
		}//else

	}//

	int mDragingIndex = -1;
	private void OnClickPage()
	{
		//点击的项目是已经拖拽过的，该次取消点击，按正常点击响应
		int editPageIndex = mView.mListBookPages.selectedIndex;

		// Consumes the mark left by a drop on the same page, so that tap does not open the page.
		if(mDragingIndex == editPageIndex)
		{
			mDragingIndex = -1;
			return;
		}//if
		
		// A page opens in the photo editor; the trailing item adds a page.
		if(editPageIndex < mView.mListBookPages.numItems -1)
		{
			this.Hide();

			EditingBook.inst.ModifyEditingPage(editPageIndex);
			EditPhotoControl.inst.Show();
		}else//最后一页新建页面
		{
			OnAdd();		
		}//else
	}//OnClickPage

	private void OnAdd()
	{
		int num = EditingBook.inst.GetFile().GetPageCount();
		// At Config.BookPageMaxNum pages a limit dialog shows instead.
		if(num < Config.BookPageMaxNum)
		{
			this.Hide();

			//创建新页面（备件依赖的底片）
			TakeaPhotoControl.inst.Show();
			EditingBook.inst.CreateEditingPage();

			// The view is gone, so a pending turn cooldown is dropped.
			Timers.inst.Remove(OnTurnPageCdEnd);
		}else
		{
			ModelConfirmControl.inst.Show(Texts.inst.GetText("pages over limit"));
		}
	}

	private void OnDeletePage(EventContext context)
	{
		GButton btn = context.sender as GButton;
		int pageIndex = (int)btn.data;

		// Deleting the only page deletes the whole book after confirmation and returns to the
		// shelf.
		if(EditingBook.inst.GetFile().GetPageCount() <= 1)
		{
			ModelDialogControl.inst.Show( Texts.inst.GetText("dellastpage") , delegate()
			                             {
				BookModel.inst.DeleteBook(EditingBook.inst , true);
				
				this.OnBack();
			});
			
			context.StopPropagation();
			return;
		}//if


		ModelDialogControl.inst.Show( Texts.inst.GetText("delpage"),delegate()
		{
			EditingBook.inst.GetFile().DeletePage(pageIndex);

			// Re-counts items, plus the add item, and clamps the page points.
			mView.mListBookPages.numItems = EditingBook.inst.GetFile().GetPageCount()+ 1;
			this.refreshPointList(false);
		});

		// Stops the tap from reaching the list, which would otherwise open or add a page.
		context.StopPropagation();
	}//

	private void OnPlayVoice(EventContext context)
	{
		MiniSheetVoiceOn btn = context.sender as MiniSheetVoiceOn;
		
		int pageIndex = (int)btn.data ;
		//是否正在播放并没有结束 当前索引 和 索引相等时，需要先stop
		int tmp = mPlayingIndex;
		
		// e.g. with page 2 playing, tapping 2 only stops it, while tapping 5 stops 2 and then
		// plays 5.
		this.StopVoicePlay();
		
		//原理是：当索引不相等时播放，如果相等，因为tmp在StopPlayVoice()，stop掉了，会进入到else if 停止条件
		if(tmp != pageIndex)
		{
			byte[] data = EditingBook.inst.GetFile().GetPageVoice(pageIndex);
			float voiceTime = EditingBook.inst.GetFile().GetPageVoiceTime(pageIndex);

			// Conversion reports back through the callback; a null clip plays nothing and leaves
			// mPlayingIndex at -1.
			VoiceUtility.ToAudioClip(data, delegate(AudioClip clip) {
				
				if(clip != null)
				{
					//记录当前正在播放的Page的中的 Voice 的索引
					mPlayingIndex = pageIndex;

					AudioManager.inst.PlayAudio(clip);

					btn.mAniPlay.Play(-1, 0, null);

					// Fires after the voice length; OnVoicePlayEnd calls StopVoicePlay, which
					// removes this repeating timer.
					Timers.inst.Add(voiceTime, 0, OnVoicePlayEnd,btn);
				}//if
				
			}, 0, "voice");
		}//if
		
		context.StopPropagation();
	}//OnPlayVoice

	//当声音播放结束之后
	public void OnVoicePlayEnd(object param)
	{
		this.StopVoicePlay();
		
	}//OnVoicePlayEnd


	//停止播放声音动画,但是不会重置mPlayingIndex
	private void StopVoicePlay()
	{
		//停止音频播放
		AudioManager.inst.StopAudio();
		
		//停止声音动画
		if(mPlayingIndex != -1)
		{
			// The item may be off screen in the virtual list, so null is skipped.
			ListMiniSheetItem item = this.getPageItem(mPlayingIndex);

			if(item!=null)
			{
				item.mBtnMiniSheetVoiceOn.mAniPlay.Stop();
			}//if
		}//if
		
		this.RemoveVoicePlayTimer();
		
		// Every call ends with no page playing.
		mPlayingIndex = -1;
	}
	
	//删除录音定时器
	public void RemoveVoicePlayTimer()
	{
		Timers.inst.Remove(OnVoicePlayEnd);
	}//
	//当前正在播放的音频播放中的page的索引
	private int mPlayingIndex = -1;

	#endregion



	#region 选择音乐
	public void OnAddMusic()
	{
		//查看当前页是否选择过音乐
		string musicID = EditingBook.inst.GetFile().GetMusicID();
		int musicIndex = MusicModel.inst.IndexOfMusic(musicID);
		
		mView.mListMusic.itemRenderer = this.renderMusicItem;
		mView.mListMusic.numItems = MusicModel.inst.GetMusicCount();
		mView.mListMusic.onClickItem.Add(this.OnClickMusicItem);

		mView.mListMusic.selectedIndex = musicIndex;
		// Only a found index (0 or more) is added to the selection.
		if(musicIndex >= 0)
		{
			mView.mListMusic.AddSelection(musicIndex, true);
		}
	}

	private void renderMusicItem(int index, GObject item)
	{
		MusicModel.MusicInfo data = MusicModel.inst.GetMusic(index);
		ListMusic listItem = item as ListMusic;

		listItem.mTxtMusicName.text = data.Name;
		listItem.mTxtAuthor.text = data.Author;
	}

	private void OnClickMusicItem()
	{
		int index = mView.mListMusic.selectedIndex;
		MusicModel.MusicInfo item = MusicModel.inst.GetMusic(index);

		//当点击的音乐的ID是匹配的，释放变灰
		if(item.ID == EditingBook.inst.GetFile().GetMusicID())
		{
			// Tapping the music already set clears it and stops playback, so a second tap acts as
			// a toggle.
			mView.mCtrlAddMusic.selectedPage = "NoMusic";
			mView.mListMusic.selectedIndex = -1;
			EditingBook.inst.GetFile().ClearMusicID();
			AudioManager.inst.StopMusic();
		}else
		{
			// Another track replaces the book's music and starts playing at once.
			EditingBook.inst.GetFile().SetMusicID(item.ID);

			mView.mCtrlAddMusic.selectedPage = "IsMusic";
			mView.mTxtMusicName.text = item.Name;


			AudioManager.inst.PlayMusicClip(item.ID);
		}//else


	}//

	private void OnMusicBack()
	{
		
	}//
	#endregion
}//CreateBookControl
