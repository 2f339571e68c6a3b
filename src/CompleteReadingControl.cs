/*
 * Shows the end-of-reading window with home, read-again and share buttons, and stores the three
 * callbacks passed to Show. Home and read-again hide the window before calling their callback,
 * while share leaves it open; a null callback is skipped.
 */
using UnityEngine;
using FairyGUI;

class CompleteReadingControl : BaseControl
{
	/**
	 * 阅读完成界面
	 */ 
	CompleteReadingModel mModel = new CompleteReadingModel();
	CompleteReadingView mView;
	public static CompleteReadingControl _Instance = new CompleteReadingControl();
	private CompleteReadingControl(){}
	
	public CompleteReadingBackCallBack mBackHome;
	public CompleteReadingAgainCallBack mReadingAgain;
	public CompleteReadingShareCallBack mShareBook;

	public static CompleteReadingControl inst
	{
		get
		{
			return _Instance;
		}
		private set
		{
			
		}
	}

	public void Show(CompleteReadingBackCallBack backHome,
		CompleteReadingAgainCallBack readingAgain,
		CompleteReadingShareCallBack shareBook)
	{
		mView = CompleteReadingView.CreateInstance();
		showWin(mView,true,true);

		mView.mBtnHome.onClick.Add(OnHome);
		mView.mBtnAgain.onClick.Add(OnAgain);
		mView.mBtnShareBook.onClick.Add(OnShareBook);

		mBackHome = backHome;
		mReadingAgain = readingAgain;
		mShareBook = shareBook;
	}//Show

	void OnShareBook()
	{
		if(mShareBook != null)
		{
			mShareBook();
		}//if
	}

	public void Hide()
	{
		hideWin();
		// The view is disposed here, so each Show creates a fresh one.
		mView.Dispose();
	}//hide

	void OnHome()
	{
		Hide();

		if(mBackHome != null)
		{
			mBackHome();
		}//if
	}

	void OnAgain()
	{
		Hide();

		if(mReadingAgain != null)
		{
			mReadingAgain();
		}//if
	}
	
}//CompleteReadingControl
