/*
 * Shows a modal message whose single Yes button closes it; each Show builds a new view, opened
 * through showWin, and Hide disposes that view.
 */
using FairyGUI;

sealed class ModelConfirmControl : BaseControl
{
	public static ModelConfirmControl	_Instance = new ModelConfirmControl();
	ModelConfirmView mView	= null ;
	ModelConfirmModel	mModel	= new ModelConfirmModel();

	ModelConfirmControl(){}
	
	public static ModelConfirmControl	inst
	{
		get{return _Instance;}
		private set{}
	}
	
	public void Show( string content )
	{
		mView	= ModelConfirmView.CreateInstance();

		mView.mBtnYes.onClick.Add(OnOk);
		
		mView.mTxt.text = content;
		
		this.showWin( mView, true, true);
	}
	
	public void Hide()
	{
		this.hideWin();
		
		mView.Dispose();
	}

	void OnOk()
	{
		Hide();
	}
}
