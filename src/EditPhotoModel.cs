/*
 * Holds the decoded voice clip and its length for the page-editing screen.
 */
using UnityEngine;


sealed class EditPhotoModel : BaseModel
{
	AudioClip	mClip		= null;
	public float voiceTime	= 0;
	
	public EditPhotoModel()
	{
	}
	
	public AudioClip	AudioClip
	{
		get{return mClip;}
		set{mClip = value;}
	}
	
	/// <summary>
	/// Drops only the clip; voiceTime keeps its value.
	/// </summary>
	public void Clear()
	{
		if (mClip != null)
		{
			mClip = null;
		}
	}
}
