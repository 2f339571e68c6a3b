/*
 * Holds the book being read, the current voice clip and its length, and mPlayingIndex: the page
 * whose clip is loaded, or -1.
 */
using UnityEngine;

sealed class KidsReadingModel : BaseModel
{
	Book		mBook		= null;
	AudioClip	mClip		= null;
	public float voiceTime	= 0;
	public int	mPlayingIndex	= -1;
	
	public KidsReadingModel()
	{
	}
	
	public Book	Book
	{
		get{return mBook;}
		set{mBook = value;}
	}
	
	public AudioClip	AudioClip
	{
		get{return mClip;}
		set{mClip = value;}
	}
	
	public void Clear()
	{
		// Book must be set, since its file is closed before it is dropped.
		mBook.GetFile().Close();
		mBook = null;
		this.ResetReadingParam();
	}
	
	public void ResetReadingParam()
	{
		mClip		= null;
		mPlayingIndex	= -1;
	}
}
