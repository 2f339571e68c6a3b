/*
 * Drives the page-editing screen for the book in EditingBook. Show builds the view and wires its
 * buttons and a swipe gesture, and each exit (back, home, take photo, finished) calls Hide before
 * opening another screen. A page turn completes the current page, moves the EditingBook cursor,
 * loads the new page, and then onPageChange refreshes the label, arrows, image and voice state.
 * Recording and playback each run on a pair of timers: one fires once the time is up, the other
 * updates the countdown. A recording is stored on the page by saveVoice, and the model caches the
 * decoded clip and its length.
 */
using FairyGUI;
using UnityEngine;
using Timers = ValteVio.Timers;


sealed class EditPhotoControl : BaseControl
{
	public static EditPhotoControl	_Instance = new EditPhotoControl();
	/// <summary>
	/// Null until Show runs; every handler and Hide use it, so Show must come first.
	/// </summary>
	EditPhotoView	mView	= null ;
	EditPhotoModel	mModel	= new EditPhotoModel();
	
	EditPhotoControl(){}
	
	public static EditPhotoControl	inst
	{
		get{return _Instance;}
		private set{}
	}
	
	public void Show()
	{
		// Each Show builds a fresh view, so handlers attach to new buttons and are never added
		// twice.
		mView	= EditPhotoView.CreateInstance();
		GRoot.inst.AddChild(mView);
		mView.MakeFullScreen();
		
		mView.mBtnTakePhoto.onClick.Add(OnTakePhoto);
		mView.mBtnok.onClick.Add(OnFinished);
		this.onPageChange();
		
		// The no-sound button starts recording directly, while the add-voice button stops playback
		// first.
		mView.mBtnNoSound.onClick.Add(OnRecordStart);
		mView.mBtnAddVoice.onClick.Add(this.OnAddVoiceBtnTouch);
		mView.mBtnPlayVoice.onClick.Add(this.OnPlayVoice);
		
		mView.mBtnPagePrev.onClick.Add(OnPrev);
		mView.mBtnPageNext.onClick.Add(OnNext);
		
		SwipeGesture gesture = new SwipeGesture(mView.mImgSamplePic);
		gesture.actionDistance = Config.TURN_PAGE_SLIDE_LENGTH;
		gesture.onAction.Add(OnSwipeAction);
		
		mView.mBtnRecordingBack.onClick.Add(OnCancelRecording);
    	mView.mBtnRecordingOK.onClick.Add(OnRecordingEnd);

		mView.mBtnBack.onClick.Add(OnBack);
		mView.mBtnHome.onClick.Add(OnHome);
	}

	/// <summary>
	/// An index beyond the page count opens the last-page view: with 10 pages, index 11 shows
	/// lastPage and index 4 shows editor page 4. Unlike OnFinished, this does not call
	/// CompletePage.
	/// </summary>
	void OnBack()
	{
		Hide();
		int curPageIndex = EditingBook.inst.GetCurPageIndex();
		int pageNum = EditingBook.inst.GetFile().GetPageMaxNum();
		if (curPageIndex > pageNum)
		{
			CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.lastPage);
		}
		else
		{ 
			CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.editorPage, curPageIndex);
		}
	}

	void OnHome()
	{
		// The index is looked up before Hide; a book that is not found (negative index) falls back
		// to shelf slot 0.
		int index = BookModel.inst.IndexOfBook(EditingBook.inst);
		Hide();
		if (index < 0)
		{
			index = 0;
		}
		BookShelfControl.inst.Show(false, index);
	}

	private void onPageChange()
	{///change text of page, and change image
		// Index 0 is the cover label; other pages pass the index into the "page" format text, so
		// index 3 fills it with 3.
		int index = EditingBook.inst.GetCurPageIndex();
		if (index == 0){
			string coverLabel = Texts.inst.GetText("cover");
			mView.mTxtPageNumber.text = coverLabel;
		}else {
			string pageFormat = Texts.inst.GetText("page");
			mView.mTxtPageNumber.text = string.Format(pageFormat, index);
		}
		mView.mBtnPagePrev.visible = EditingBook.inst.HasPrevPage();
		mView.mBtnPageNext.visible = EditingBook.inst.HasNextPage();
		{
			Transition t = mView.GetTransition("FadeOut");
			// The texture is swapped in the FadeOut completion callback, so the new image appears
			// only after the old one has faded, and then FadeIn plays.
			t.Play( () => {
				mView.mImgSamplePic.texture = EditingBook.inst.MakeNTexture( EditingBook.inst.EditingPage.ImageBytes);
				Transition t2 = mView.GetTransition("FadeIn");
				t2.Play();
			});
		}

		refreshVoiceRecoredState();
		// This stops any playback left over from the page that was just shown.
		StopVoicePlay();
	}
	
	public void refreshVoiceRecoredState()
	{
		EditingPage editingPage = EditingBook.inst.EditingPage;
		// A null VoiceBytes selects "NoSound"; otherwise "AVoice" is selected and the page's clip
		// is loaded.
		if(editingPage.VoiceBytes == null)
		{
			mView.mCtrlVoice.selectedPage = "NoSound";
		}else{
			mView.mCtrlVoice.selectedPage = "AVoice";
			loadVocieFromPage();
		}
	}

	public void loadVocieFromPage()
	{
		EditingPage editingPage = EditingBook.inst.EditingPage;
		// The time and text are set at once; the clip is set later in the ToAudioClip callback,
		// which then calls resetVoiceInfo.
		mModel.voiceTime = editingPage.VoiceTime;
		mView.mTxtTime.text = Format.AudioTime( editingPage.VoiceTime );

		VoiceUtility.ToAudioClip( editingPage.VoiceBytes, delegate (AudioClip clip) {
			mModel.AudioClip = clip;
			this.resetVoiceInfo();
		});
	}

	public void refreshVoiceTimeText( float time )
	{
		mView.mTxtTime.text = Format.AudioTime(time);
	}

	public void resetVoiceInfo()
	{
		// With no clip, nothing changes; with a clip, the full length is shown and the bar is
		// full.
		if (mModel.AudioClip != null)
		{
			this.refreshVoiceTimeText(mModel.voiceTime);
			mView.mProgressVoice.value = mView.mProgressVoice.max;
		}
	}
	
	public void Hide()
	{
		// The model and both audio paths stop before the view is removed and disposed, because
		// their timers update view controls.
		mModel.Clear();
		StopRecord();
		StopVoicePlay();
		GRoot.inst.RemoveChild(mView);
		mView.Dispose();
	}
	
	void OnTakePhoto()
	{
		Hide();
		TakeaPhotoControl.inst.Show();
	}
	
    private void OnFinished()
    {
    	// The index and page count are read before the save and Hide, and the same branch as
    	// OnBack picks the next screen.
    	int curPageIndex = EditingBook.inst.GetCurPageIndex();
    	int pageNum = EditingBook.inst.GetFile().GetPageMaxNum();
    	this.saveCurPage();
		Hide();
		
		if (curPageIndex > pageNum)
		{
			CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.lastPage);
		}
		else
		{ 
			CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.editorPage, curPageIndex);
		}
    }
    
    private void saveCurPage()
    {
    	EditingBook.inst.CompletePage();
    }

	private void OnSwipeAction(EventContext context)
	{
		SwipeGesture gesture = (SwipeGesture)context.sender;
        // A positive x velocity (swipe right) goes back and a negative one goes forward; zero does
        // nothing. The swipe acts only while the arrow is visible, so it is ignored at either end
        // of the book.
        if (gesture.velocity.x > 0)
        {
          	if (mView.mBtnPagePrev.visible)
        	{
        	     mView.mBtnPagePrev.FireClick(false);
        	     OnPrev();
        	}
        }
        else if (gesture.velocity.x < 0)
        {
          	if (mView.mBtnPageNext.visible)
        	{
        	    mView.mBtnPageNext.FireClick(false);
        	    OnNext();
        	}
        }
	}
	
	void OnPrev()
	{
		// The page being left is completed before the cursor moves, then EditingPage is loaded for
		// the new index so onPageChange shows that page's image and voice.
		EditingBook.inst.CompletePage();
		
		EditingBook.inst.GotoPrevPage();
		EditingBook.inst.ModifyEditingPage( EditingBook.inst.GetCurPageIndex() );
		this.onPageChange();
	}
	
	void OnNext()
	{
		EditingBook.inst.CompletePage();
		
		EditingBook.inst.GotoNextPage();
		EditingBook.inst.ModifyEditingPage( EditingBook.inst.GetCurPageIndex() );
		this.onPageChange();
	}
	
	void OnAddVoiceBtnTouch()
	{
		StopVoicePlay();
		OnRecordStart();
	}
	
	void OnRecordingEnd()
	{
    	OnRecordStop(true);
    }
	
	void OnCancelRecording()
	{
    	OnRecordStop(false);
    }
	
	void OnRecordStart()
	{
		mView.mBtnAddVoice.selected = true;
		mView.mCtrlVoice.selectedPage = "Recording";
		
		// The recorder is given twice the limit while the timer below stops at the limit: with a
		// limit of 60, the recorder gets 120 and the timer fires at 60.
		AudioManager.inst.StartRecord(Config.AudioRecordMaxSec * 2 );
		
		mView.mProgressVoice.max = Config.AudioRecordMaxSec;
		mView.mProgressVoice.value = mView.mProgressVoice.max;
		// The timeout confirms the recording on its own; the update timer drives the countdown bar
		// and the text.
		Timers.inst.Add(Config.AudioRecordMaxSec, 0, OnRecordTimeout);
		Timers.inst.AddUpdate(OnRecordUpateTime, mView.mProgressVoice );
	}

	public void OnRecordUpateTime(object param) {
		GProgressBar progress = (GProgressBar)param;
		// The text shows elapsed time while the bar shows what is left: with a limit of 60 and
		// 12.5 elapsed, the bar reads 47.5.
		float playedTime = RecordMic.GetElapseTime();

		this.refreshVoiceTimeText(playedTime);
		 
		float r = Config.AudioRecordMaxSec - playedTime;
		progress.value = r;
	}
	
	private void RemoveRecordingTimer()
	{
		Timers.inst.Remove(OnRecordTimeout);
		Timers.inst.Remove(OnRecordUpateTime);
	}
	
	void OnRecordTimeout(object param) {
		// The OK button's onClick is called, which reaches OnRecordingEnd, so a recording that
		// hits the limit is saved.
		mView.mBtnRecordingOK.FireClick(true);
    	mView.mBtnRecordingOK.onClick.Call();
	}
	
	void StopRecord()
	{
		RemoveRecordingTimer();
		AudioManager.inst.StopRecord();
	}
	
	void OnRecordStop(bool isNeedSave)
	{
		// OK passes true and Back passes false; either way the timers and recorder stop before any
		// save, then the refresh shows "AVoice" if the page now has voice bytes.
		mView.mBtnAddVoice.selected = false;
		mView.mProgressVoice.value = 0;

		StopRecord();
		
		if(isNeedSave)
		{
			this.saveVoice();
		}
		refreshVoiceRecoredState();
	}
	
	void OnPlayVoice()
	{
		// Without a cached clip the page's voice is loaded; playback below starts only if
		// mModel.AudioClip has been set by the time the load returns.
		if ( null == mModel.AudioClip)
		{
			loadVocieFromPage();
		}else{
			this.resetVoiceInfo();
		}
		
		AudioClip clip = mModel.AudioClip;
		if (clip != null)
		{
			float duration = mModel.voiceTime;
			
			AudioManager.inst.PlayAudio( clip );
			// The bar tweens from full to 0 over the stored length, and the timer ends playback
			// after that same length.
			mView.mProgressVoice.TweenValue(0, duration);

			Timers.inst.Add(duration, 0, OnVoicePlayEnd);
			Timers.inst.AddUpdate(OnPlayVoiceUpateTime, mView.mProgressVoice );
		}
	}
	
	public void OnVoicePlayEnd(object param)
	{
		AudioManager.inst.StopAudio();
		RemoveVoicePlayTimer();
	}
	
	public void RemoveVoicePlayTimer()
	{
		Timers.inst.Remove(OnVoicePlayEnd);
		Timers.inst.Remove(OnPlayVoiceUpateTime);
	}

	void StopVoicePlay()
	{
		RemoveVoicePlayTimer();
		AudioManager.inst.StopAudio();
	}

	public void OnPlayVoiceUpateTime(object param) {
		AudioClip clip = mModel.AudioClip;
		float duration = mModel.voiceTime;
		float playedTime = AudioManager.inst.getAudioPlayedTime();
		// The remaining time is the stored length minus the time played: 8 s minus 3 s shows 5 s.
		float leftTime = duration - playedTime;
		this.refreshVoiceTimeText(leftTime);
	}

	private void saveVoice()
	{
		// The length and MP3 bytes are read from AudioManager after the recording has stopped and
		// are stored together on the editing page.
		float lenSec = AudioManager.inst.GetAudioLength();
		byte[] bytes = AudioManager.inst.GetVoiceMP3Bytes();
		EditingBook.inst.EditingPage.UpdateVoice( bytes, lenSec );
	}
}
