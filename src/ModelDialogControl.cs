/*
 * Shows a modal yes/no dialog and runs an optional callback for the answer chosen. Each Show
 * builds a new view, fills the button labels from the text table and clears both callbacks, which
 * the other overloads then assign. Either button hides and disposes the view before its callback
 * runs, so a callback can open another dialog through the same instance.
 */
using FairyGUI;

sealed class ModelDialogControl : BaseControl
{
	public static ModelDialogControl	_Instance = new ModelDialogControl();
	ModelDialogView	mView	= null ;
	public ModelDialogOkCallBack mOkCallBack = null;
	public ModelDialogCancelCallBack mCancelCallBack = null;
	ModelDialogModel	mModel	= new ModelDialogModel();

	ModelDialogControl(){}
	
	public static ModelDialogControl	inst
	{
		get{return _Instance;}
		private set{}
	}
	
	public void Show( string content )
	{
		mView	= ModelDialogView.CreateInstance();

		mView.mBtnNo.text = Texts.inst.GetText("no");
		mView.mBtnYes.text = Texts.inst.GetText("yes");
		mView.mBtnNo.onClick.Add(OnCancel);
		mView.mBtnYes.onClick.Add(OnOk);
		
		mView.mTxt.text = content;
		this.mOkCallBack = null;
		this.mCancelCallBack = null;
		
		this.showWin( mView, true, true);
	}
	
	/// <summary>
	/// Callbacks are assigned after the base Show, which clears those of an earlier call, so a
	/// callback left out is none.
	/// </summary>
	public void Show( string content, ModelDialogOkCallBack okCB)
	{
		this.Show( content );
		this.mOkCallBack = okCB;
	}
	
	public void Show( string content, ModelDialogOkCallBack okCB, ModelDialogCancelCallBack cancelCB)
	{
		this.Show( content );
		this.mOkCallBack = okCB;
		this.mCancelCallBack = cancelCB;
	}
	
	public void Hide()
	{
		this.hideWin();
		
		mView.Dispose();
	}
	
	void OnCancel()
	{
		// The view is gone before the callback runs, but the callback fields are not cleared until
		// the next Show.
		Hide();
		if (this.mCancelCallBack != null)
		{
			this.mCancelCallBack();
		}
	}

	void OnOk()
	{
		Hide();
		if (this.mOkCallBack != null)
		{
			this.mOkCallBack();
		}
	}
}
