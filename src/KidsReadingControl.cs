/*
 * Runs the reading screen for the book passed to SetBook before Show. It shows each page's image
 * and plays the page's voice with a countdown; after the voice ends, or at once on a silent page,
 * an ending countdown of END_TIME seconds turns the page. A selected play button means paused:
 * pausing stops audio, music and every timer, and resuming rebuilds them from the time left.
 * mPlayingIndex records whose clip is loaded, so that resuming on the same page continues the clip
 * instead of restarting it. After the last page, the completion screen offers close, read again or
 * share.
 */
using FairyGUI;
using UnityEngine;

using System;

sealed class KidsReadingControl : BaseControl
{
	public static KidsReadingControl	_Instance = new KidsReadingControl();
	/// <summary>
	/// Seconds that the ending countdown runs before the page advances by itself.
	/// </summary>
	public const float		END_TIME			= 3F;
	KidsReadingView	mView				= null ;
	KidsReadingModel	mModel			= new KidsReadingModel();

	private bool isSharing = false;
	/// <summary>
	/// True when the reader was playing as sharing began, that is, when EnterShare is what paused
	/// it.
	/// </summary>
	private bool isPausedForShare = false;
	
	KidsReadingControl(){}
	
	public static KidsReadingControl	inst
	{
		get{return _Instance;}
		private set{}
	}
	
	public void Show()
	{

		isSharing = false;

		// Hide restores the default scale factor.
		UIManager.inst.SetReadingScaleFactor();

		mView	= KidsReadingView.CreateInstance();
		GRoot.inst.AddChild(mView);
		mView.MakeFullScreen();

		mView.mBtnPagePrv.onClick.Add( this.OnPrev);
		mView.mBtnPageNext.onClick.Add( this.OnNext);
		
		mView.mBtnClose.onClick.Add( this.OnClose);
		mView.mBtnEnding.onClick.Add(OnEnd);
		mView.mBtnPlay.onChanged.Add(OnPlayChanged);
		mView.mBtnShareBook.onClick.Add(OnShareBook);
		
		SwipeGesture gesture = new SwipeGesture(mView.mImgSamplePic);
		gesture.actionDistance = Config.TURN_PAGE_SLIDE_LENGTH;
		gesture.onAction.Add(OnSwipeAction);

		onPageChange();

		// Plays the music whose id comes from the book's file.
		this.PlayBookMusic();
	}
	
	public void Hide()
	{
		UIManager.inst.SetDefaultScaleFactor();

		// Clear closes the book file and drops Book, so SetBook must be called again before the
		// next Show.
		mModel.Clear();
		ClearTimers();
		GRoot.inst.RemoveChild(mView);
		mView.Dispose();
		
		this.StopBookMusic();
		AudioManager.inst.StopAudio();
		
		// Runs last, after the view and the model have let go of their textures and clip.
		Resources.UnloadUnusedAssets();
	}
	
	public void SetBook( Book book)
	{
		mModel.Book = book;
	}

	public void PlayBookMusic()
	{
		AudioManager.inst.PlayMusicClip( mModel.Book.GetFile().GetMusicID() );
	}
	
	public void StopBookMusic()
	{
		AudioManager.inst.StopMusic();
	}
	
	private void OnSwipeAction(EventContext context)
	{
		SwipeGesture gesture = (SwipeGesture)context.sender;
        if (gesture.velocity.x > 0)
        {
          	if (mView.mBtnPagePrv.visible)
        	{
        	     mView.mBtnPagePrv.FireClick(false);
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
		// The ending timer is removed first, so a pending auto-advance cannot fire after stepping
		// back. The screen refreshes only if GotoPrevPage reports success.
		Timers.inst.Remove( OnEndTimeFinished );
		bool isSucceed = mModel.Book.GotoPrevPage();
		if (isSucceed)
		{
			onPageChange();
		}
	}
	
	void OnNext()
	{
		// Next takes the same path as the end of a page, so on the last page it opens the
		// completion screen.
		this.OnPageReadEnd();
	}
	
	private void onPageChange() {
		int curPageIndex	= mModel.Book.GetCurPageIndex();
		BookFile.PupFile file = mModel.Book.GetFile();
		
		if (mModel.Book.IsCurCover())
		{
			mView.mCtrlSheet.selectedPage = "Cover";
		}else{
			mView.mCtrlSheet.selectedPage = "Page";
		}

		int curPageNum = mModel.Book.GetCurPageNum();
		// Shows the current page number over the total, for example "3/12".
		mView.mTxtPage.text = string.Format( "{0}/{1}", curPageNum, file.GetPageMaxNum() );
		
		
		// The fade runs only when the page number lies within 0 and the total; otherwise the
		// texture is set at once.
		if (curPageNum >= 0 && curPageNum <= file.GetPageMaxNum()) {
			Transition t = mView.GetTransition("FadeOut");
			t.Play(() => {
    			mView.mImgSamplePic.texture = mModel.Book.MakeNTexture( curPageIndex );
				Transition t2 = mView.GetTransition("FadeIn");
				t2.Play();
			});
		}else{
			mView.mImgSamplePic.texture = mModel.Book.MakeNTexture( curPageIndex );
		}
		mView.mCtrlEndingBtn.selectedPage = "playing";

		mView.mBtnPagePrv.visible	 = mModel.Book.HasPrevPage();
		
		bool hasVoice = file.HasPageVoice(curPageIndex);
		if (!hasVoice)
		{
			mView.mCtrlVoice.selectedPage = "NoSound";
		}
		else
		{
			mView.mCtrlVoice.selectedPage = "AVoice";
			float curVoiceTime = file.GetPageVoiceTime(curPageIndex);
    		// A page other than the loaded one shows its full length; the loaded page shows what
    		// is left. For a 10 s voice with 4 s played, the bar max is 10 and both the bar and
    		// the text show 6.
    		if (mModel.Book.GetCurPageIndex() != mModel.mPlayingIndex)
    		{
    			this.resetProgressVoice(curVoiceTime);
    			this.refreshVoiceTimeText(curVoiceTime);
    		}else{
    			mView.mProgressVoice.max = curVoiceTime;
				mView.mProgressVoice.value = this.getPlayLeftTime();
				this.refreshVoiceTimeText(this.getPlayLeftTime());
    		}
		}
		
		TryPlayVoice();
	}
	
	private void TryPlayVoice()
	{
		// Returns while paused, so a page changed during a pause is shown but its audio does not
		// start.
		if (this.isPause())
		{
			return;
		}
		
		int curPageIndex	= mModel.Book.GetCurPageIndex();
		BookFile.PupFile file = mModel.Book.GetFile();
		
		byte[] voiceBytes = file.GetPageVoice(curPageIndex);
		// A silent page stops the audio, forgets the loaded clip and enters the ending countdown
		// right away.
		if (null == voiceBytes)
		{
			AudioManager.inst.StopAudio();
    		mModel.mPlayingIndex = -1;
    		this.enterEndState();
			return;
		}
		
    	if (mModel.Book.GetCurPageIndex() != mModel.mPlayingIndex)
    	{
    		// The clip, its length, the bar and playback are set in the callback, and
    		// mPlayingIndex is updated only once this page's clip is playing.
    		VoiceUtility.ToAudioClip( voiceBytes, delegate (AudioClip clip) {
				mModel.AudioClip	= clip;
				mModel.voiceTime	= clip.length;
				this.resetProgressVoice( mModel.voiceTime );
    			AudioManager.inst.PlayAudio(mModel.AudioClip );
    			this.startAudioCountDown( mModel.voiceTime );
    			
    			mModel.mPlayingIndex = mModel.Book.GetCurPageIndex();
    		});
    	}
    	else
    	{
    		// The same page's clip is still loaded, so it is unpaused and counts down only the
    		// time left.
    		AudioManager.inst.UnPauseAudio();
			float curTime = this.getPlayLeftTime();
    		this.startAudioCountDown( curTime );
    	}
	}

	private void resetProgressVoice(float timeSec)
	{
		mView.mProgressVoice.max = timeSec;
		mView.mProgressVoice.value = timeSec;
	}
	
	public void startAudioCountDown( float time)
	{
		// The bar tweens to 0 over the given time; one timer ends the voice, and the other
		// refreshes the text on each update.
		mView.mProgressVoice.TweenValue(0, time);
		Timers.inst.Add(time, 0, OnVoicePlayEnd );
		Timers.inst.AddUpdate(OnPlayVoiceUpateTime, mView.mProgressVoice );
	}
	
	public void refreshVoiceTimeText( float time )
	{
		mView.mTxtTime.text = Format.AudioTime(time);
	}
	
	void OnVoicePlayEnd(object param)
	{
		// The voice timers are removed before the ending countdown starts.
		RemoveVoicePlayTimer();
		this.enterEndState();
	}
	
	public void RemoveVoicePlayTimer()
	{
		Timers.inst.Remove(OnVoicePlayEnd);
		Timers.inst.Remove(OnPlayVoiceUpateTime);
	}
	
	public void ClearTimers()
	{
		RemoveVoicePlayTimer();
		// Unlike RemoveVoicePlayTimer, this also cancels the ending auto-advance.
		Timers.inst.Remove(OnEndTimeFinished);
	}
	
	public float getPlayLeftTime()
	{
		AudioClip clip = mModel.AudioClip;
		if ( clip == null)
		{
			return 0f;
		}

		// Time left is the clip length minus the time played, or 0 when no clip is loaded.
		return mModel.voiceTime - AudioManager.inst.getAudioPlayedTime();
	}
	
	public void OnPlayVoiceUpateTime(object param)
	{
		this.refreshVoiceTimeText( this.getPlayLeftTime() );
	}

	bool isPause()
	{
		return mView.mBtnPlay.selected;
	}
	
	void OnPlayChanged()
	{
		if (this.isPause())
		{//pause now
			AudioManager.inst.PauseAudio();

			AudioManager.inst.PauseMusic();

			AudioClip clip = mModel.AudioClip;
			float time = this.getPlayLeftTime();
			mView.mProgressVoice.value = time;
			// The ending countdown stops too; resuming starts it again.
			this.ClearTimers();
		}else{
			// The voice resumes or starts before the music is unpaused.
			this.TryPlayVoice();
			AudioManager.inst.UnPauseMusic();
		}
	}
	
	private void enterEndState()
	{
		AudioManager.inst.StopAudio();
		mView.mCtrlEndingBtn.selectedPage = "ending";
		// The ending bar refills, then drains to 0 over END_TIME seconds while OnEndTimeFinished
		// waits to advance.
		mView.mProgressEnding.value = mView.mProgressEnding.max;
		mView.mProgressEnding.TweenValue(0, END_TIME);
		Timers.inst.Add( END_TIME, 0, OnEndTimeFinished);
	}
	
	void OnEnd()
	{
		OnPageReadEnd();
	}
	
	void OnEndTimeFinished( object param )
	{
		OnPageReadEnd();
	}
	
	void OnPageReadEnd()
	{
		// Removing the ending timer first keeps a manual Next or End from being followed by a
		// second advance.
		Timers.inst.Remove(OnEndTimeFinished);
		if (mModel.Book.HasNextPage())
		{
			bool isSucceed = mModel.Book.GotoNextPage();
			if (isSucceed)
			{
				onPageChange();
			}
		}
		else
		{
			AudioManager.inst.StopAudio();
    		// On the last page the audio stops, the loaded index is cleared, and the completion
    		// screen receives close, read-again and share callbacks.
    		mModel.mPlayingIndex = -1;
			mView.mCtrlEndingBtn.selectedPage = "end";
			CompleteReadingControl.inst.Show( this.OnClose, this.OnReadingAgain, this.OnShareBook );
		}
	}
	
	void OnReadingAgain()
	{
		// Clearing the clip and mPlayingIndex makes the first page's voice decode and play from
		// the start.
		mModel.ResetReadingParam();
		bool isSucceed = mModel.Book.GotoFirstPage();
		if (isSucceed)
		{
			onPageChange();
		}
	}
	
	void OnClose()
	{
		// Looked up before Hide, because Hide clears the model's Book; a missing book falls back
		// to slot 0.
		int index = BookModel.inst.IndexOfBook(mModel.Book);
		Hide();
		if (index < 0)
		{
			index = 0;
		}
		BookShelfControl.inst.Show(false, index);
	}
	
	void OnShareBook()
    {
    	String tmpBookFileName = mModel.Book.GetFile().GetFileName();
    	// ShareBookControl calls EnterShare at once and ExitShare when the share ends or fails.
    	ShareBookControl.inst.StartShareBook(this.EnterShare, this.ExitShare, tmpBookFileName);
    }

    private void EnterShare()
	{
		this.isSharing = true;
		this.isPausedForShare = !this.isPause();

		// While a voice is playing, pressing play pauses it. In the ending state a running reader
		// first advances as End would, then any ending timer that started is removed, the bar
		// refilled and the reader paused.
		if (mView.mCtrlEndingBtn.selectedPage == "playing")
		{
			if (!this.isPause())
			{
				mView.mBtnPlay.FireClick(true);
			}
		}
		else if (mView.mCtrlEndingBtn.selectedPage == "ending")
		{
			if (!this.isPause())
			{
				OnEnd();
				Timers.inst.Remove(OnEndTimeFinished);
				mView.mProgressEnding.value = mView.mProgressEnding.max;
				mView.mBtnPlay.FireClick(true);
			}
		}
	}

	private void ExitShare()
	{
		this.isSharing = false;
		if (this.isPausedForShare && this.isPause())
		{
			// Resumes only if sharing paused the reader; FireClick(true) also raises the change
			// event.
			mView.mBtnPlay.FireClick(true);
		}
	}
}
