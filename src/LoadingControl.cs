/*
 * Shows a full-screen loading view until Hide runs or the timeout passes (30 s by default); the
 * timeout calls Hide, and Hide removes that timer.
 */
using FairyGUI;

sealed class LoadingControl : BaseControl
{
	public static LoadingControl	_Instance = new LoadingControl();
	LoadingView	mView	= null ;
	
	LoadingControl(){}
	
	public static LoadingControl	inst
	{
		get{return _Instance;}
		private set{}
	}
	
	public void	Show(float timeout = 30F)
	{
		mView	= LoadingView.CreateInstance();
		GRoot.inst.AddChild( mView);
		mView.MakeFullScreen();

		Timers.inst.Add(timeout, 1, OnTimeout);
	}
	
	public void	Hide()
	{
		Timers.inst.Remove(OnTimeout);
		GRoot.inst.RemoveChild(mView);
		mView.Dispose();
	}

	void OnTimeout(object param)
	{
		this.Hide();
	}
}
