/*
 * Drives a full-screen panel whose list holds one entry for each of three CryptoPrefs flags
 * (share, register, unlock) that is not yet 1. Show builds the view, wires the handlers, snapshots
 * the three flags into public fields and then calls refreshSysList. refreshSysList can be called
 * again later; it hides the notice when a flag has changed and closes the panel once the unlock
 * flag is set. A list click dispatches on the clicked item's runtime type. Hide disposes the view
 * and nulls it, so isShowing then reports false.
 */
using FairyGUI;
using UnityEngine;
using UnityEngine.Purchasing;
using Package1;

internal class SysAddShelfControl : BaseControl
{
    /// <summary>
    /// Single instance created when the class loads; the private constructor prevents other
    /// instances, and the empty setter on inst discards any assignment.
    /// </summary>
    public static SysAddShelfControl _Instance = new SysAddShelfControl();
    public static SysAddShelfControl inst
    {
        get
        {
            return _Instance;
        }
        private set { }
    }

    SysAddShelfView mView;
    SysAddShelfModel mModel = new SysAddShelfModel();

	private SysAddShelfControl() {}

	public void Show()
	{
		mView = SysAddShelfView.CreateInstance();
		GRoot.inst.AddChild(mView);
		mView.MakeFullScreen();

		mView.mBtnCloseMask.onClick.Add(OnClose);
		mView.mListSys.onClickItem.Add(OnItemClicked);
		mView.mBtnRestore.onClick.Add(OnRestoreBuy);

		// Snapshot of the flags at open time; refreshSysList compares the current values against
		// these, and nothing here updates the snapshot again.
		mIsShared = CryptoPrefs.GetInt(Config.PREFS_KEY_SHARE, 0) == 1;
		mIsUseAccount = CryptoPrefs.GetInt(Config.PREFS_KEY_REGIST, 0) == 1;
		mIsPayUnlock = CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) == 1;

		refreshSysList();
	}

    public bool mIsPayUnlock = false;
    public bool mIsShared = false;
    public bool mIsUseAccount = false;

    public void refreshSysList()
	{
        var bOriIsShared = CryptoPrefs.GetInt(Config.PREFS_KEY_SHARE, 0) == 1;
        var bOriIsUseAccount = CryptoPrefs.GetInt(Config.PREFS_KEY_REGIST, 0) == 1;
        var bOriIsPayUnlock = CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) == 1;

        // When any flag differs from the snapshot, for example the share flag going from 0 to 1,
        // the notice is hidden; because the snapshot stays fixed, it stays hidden on later
        // refreshes.
        if (mIsShared != bOriIsShared || mIsUseAccount != bOriIsUseAccount || mIsPayUnlock != bOriIsPayUnlock)
        {
            mView.mTxtNotice.visible = false;
        }

        var curUnlockStatus = CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) == 1;
        // Once the unlock flag is set the panel closes itself. Hide dereferences mView, so
        // refreshSysList must only run while the panel is showing.
        if (curUnlockStatus)
        {
            Hide();
            return;
        }

        // Returns the previous entries to the pool before rebuilding, so repeated refreshes reuse
        // objects instead of stacking duplicate entries.
        mView.mListSys.RemoveChildrenToPool();

		if (CryptoPrefs.GetInt(Config.PREFS_KEY_SHARE, 0) != 1)
		{
			mView.mListSys.AddItemFromPool("ui://8cgldi7you0k9y");
		}

		if (CryptoPrefs.GetInt(Config.PREFS_KEY_REGIST, 0) != 1)
		{
			mView.mListSys.AddItemFromPool("ui://8cgldi7you0k9z");
		}

		if (CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) != 1)
		{
			mView.mListSys.AddItemFromPool("ui://8cgldi7you0ka0");
		}

		mView.mBtnRestore.visible = !curUnlockStatus;
    }

	public bool isShowing()
	{
		return mView != null;
	}

	public void Hide()
	{
		GRoot.inst.RemoveChild(mView);
        mView.Dispose();
		mView = null;
	}

    void OnClose()
	{
		Hide();
	}

    void OnItemClicked(EventContext context)
    {
		// context.data carries the clicked list item; an item that matches none of the three types
		// is ignored.
		GComponent item = (GComponent)context.data;
        if (item is BtnSysShare)
        {
			OnShare();
        }
        else if (item is BtnSysAccount)
        {
			OnLogin();
        }
        else if (item is BtnSysPay)
        {
			OnBuyUnlock();
        }
    }
    
    void OnShareCompleted()
    {
        // Used as the completion callback that ShareURL receives in OnShare.
        PlatformMessage.inst.shareCompleted(string.Empty);
    }

	void OnShare()
	{
        ShareUtil.ShareURL(Texts.inst.GetText("shareurl"), null, OnShareCompleted, string.Empty);
	}

	void OnLogin()
	{
        AccountControl.inst.Show();
	}

	void OnBuyUnlock()
	{
        MiIAPManager.inst.StartPurchase(MiIAPManager.IAP_ITEM.unlock);
	}

	void OnRestoreBuy()
	{
        {
            IAPManager.inst.RestorePurchases();
        }
	}
}


/// <summary>
/// Empty model held by the controller; it adds no members to BaseModel.
/// </summary>
class SysAddShelfModel : BaseModel {
}
