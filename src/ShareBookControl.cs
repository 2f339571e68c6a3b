/*
 * Shares a book file. The caller is paused through the enter callback, a loading view shows for up
 * to 300 seconds, and the file's SHA-256 hash is sent with the account's uid and token. A non-zero
 * reply code ends with a network-error message. An empty URL makes the file upload with the
 * returned data, and the request is then repeated. Otherwise a link built from the Base64 of the
 * URL is passed to ShareUtil.ShareURL.
 */
using System;
using UnityEngine;


sealed class ShareBookControl : BaseControl
{
	public static ShareBookControl	_Instance = new ShareBookControl();
	
	public EnterShareCallBack	mEnterShareCallBack	= null;
	public ExitShareCallBack		mExitShareCallBack		= null;
	
	private string mTmpBookFileName = null;
	private string mTmpBookHash = null;
	
	private ShareBookControl(){}
	
	public static ShareBookControl	inst
	{
		get{return _Instance;}
		private set{}
	}
	
	public void StartShareBook(EnterShareCallBack enterShareCB, ExitShareCallBack exitShareCB, string fileName)
	{
		// The callbacks are stored before EnterShare runs, because EnterShare reads them.
		mEnterShareCallBack = enterShareCB;
		mExitShareCallBack = exitShareCB;
		mTmpBookFileName = fileName;
		
		this.EnterShare();
		LoadingControl.inst.Show( 300F );
		
		ShareBook();	
	}
	
	private void EnterShare()
	{
		if (mEnterShareCallBack != null)
		{
			this.mEnterShareCallBack();
		}
	}
	
	private void ExitShare()
	{
		if (mExitShareCallBack != null)
		{
			this.mExitShareCallBack();
		}
	}
	
	private void ShareBook()
	{
		// The hash is computed again on each request, including the request made after an upload.
		mTmpBookHash = Hash.SHA256FromFile(  mTmpBookFileName );
		Share.inst.ShareBook( Account.inst.GetUID(), Account.inst.GetToken(), mTmpBookHash, OnShareBookResult);
	}
	
	private void OnShareCompleted()
	{
		PlatformMessage.inst.shareCompleted();
	}
	
	private void OnShareBookResult(string text)
	{
		ShareBook result = JsonUtility.FromJson<ShareBook>(text);
		// A failed reply hides the loading view and resumes the caller before the message shows.
		if (result.code != 0)
		{
			LoadingControl.inst.Hide();
			this.ExitShare();
			ModelConfirmControl.inst.Show( Texts.inst.GetText("network error") );
			return;
		}
		
		if (result.data.URL == String.Empty)
		{
			// Handlers are set anew on every upload, so repeated shares run them once.
			ShareBookUpload.inst.UploadFail      = this.OnUploadFail;
			ShareBookUpload.inst.UploadFinish    = this.OnUploadFinish;
			ShareBookUpload.inst.Upload(mTmpBookFileName, mTmpBookHash, result.data);
		}
		else
		{
			// On success the loading view is hidden here, and ExitShare is passed on to run when
			// ShareURL ends.
			LoadingControl.inst.Hide();
			String url = String.Format( Config.ShareStaticAddr + "?key={0}",  Hash.Base64Encode(result.data.URL) );
			ShareUtil.ShareURL(url, this.ExitShare, this.OnShareCompleted);
		}
	}

	private void OnUploadFail(object sender, EventArgs args)
    {
    	// An upload failure resumes the caller without showing a message.
    	LoadingControl.inst.Hide();
    	this.ExitShare();
    }
    
    private void OnUploadFinish(object sender, EventArgs args)
    {
    	// Repeats the whole request after an upload, so another empty URL would start another
    	// upload.
    	this.ShareBook();
    }
    
}
