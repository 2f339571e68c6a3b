using UnityEngine;
using FairyGUI;

/// <summary>
/// Singleton controller for the account panel: one button signs in, and registers an email that has
/// no account yet with the same password; signing in also counts as registered for the unlock.
/// </summary>
class AccountControl : BaseControl
{
    private AccountControl() { }
    public static AccountControl inst
    {
        get { return _Instance; }
        private set { }
    }

    public static AccountControl _Instance = new AccountControl();

    private AccountView mView;

    public void Show()
    {
        mView = AccountView.CreateInstance();
        GRoot.inst.AddChild(mView);
        mView.MakeFullScreen();

        mView.mBtnCloseMask.onClick.Add(Hide);
        mView.mBtnLogin.onClick.Add(OnClickLogin);
        mView.mBtnLogout.onClick.Add(OnClickLogout);
        mView.mBtnForget.onClick.Add(OnClickForget);

        mView.mTxtInputID.text = Account.inst.GetEmail();
        RefreshLoginStatus();
    }

    public void Hide()
    {
        GRoot.inst.RemoveChild(mView);
        mView.Dispose();
    }

    void RefreshLoginStatus()
    {
        if (Account.inst.IsLogin())
        {
            mView.mCtrlLoginStatus.selectedPage = "Logged";
            mView.mTxtAlreadyLoginID.text = Account.inst.GetEmail();
        }
        else
        {
            mView.mCtrlLoginStatus.selectedPage = "NotLogin";
        }
    }

    void OnClickLogin()
    {
        string email = mView.mTxtInputID.text;
        string password = mView.mTxtInputPW.text;
        Account.inst.Login(email, password, delegate (AccountData ret)
        {
            // The view has one button for both: an email without an account is registered.
            if (ret.code != 0 && ret.message == "account not exist")
            {
                Account.inst.Register(email, password, delegate (AccountData reg) { OnSignIn(email, reg); });
            }
            else
            {
                OnSignIn(email, ret);
            }
        });
    }

    void OnSignIn(string email, AccountData ret)
    {
        if (ret.code != 0)
        {
            ShowWarning(ret.message);
            return;
        }

        CryptoPrefs.SetString("Email", email);
        CryptoPrefs.SetInt("Uid", (int)ret.data.uid);
        CryptoPrefs.SetString("Token", ret.data.token);
        CryptoPrefs.SetInt(Config.PREFS_KEY_REGIST, 1);

        RefreshOthers();
        RefreshLoginStatus();
    }

    void OnClickLogout()
    {
        Account.inst.Logout(Account.inst.GetUID(), Account.inst.GetToken(), delegate (AccountData ret)
        {
            // Signed out here whatever the server says, so a stale token cannot keep the app
            // signed in.
            CryptoPrefs.SetString("Token", string.Empty);
            RefreshOthers();
            RefreshLoginStatus();
        });
    }

    void OnClickForget()
    {
        string email = mView.mTxtInputID.text;
        Hide();
        AccountForgetPWControl.inst.Show();
        AccountForgetPWControl.inst.SetEmail(email);
    }

    void ShowWarning(string message)
    {
        mView.mCtrlWarning.selectedPage = "isWarning";
        mView.mTxtWarning.text = Texts.inst.GetText(message);
    }

    /// <summary>
    /// The shelf's account button and pay state, and an open unlock panel, follow the sign-in.
    /// </summary>
    void RefreshOthers()
    {
        if (BookShelfControl.inst.isShowing())
        {
            BookShelfControl.inst.RefreshSysAccount();
            BookShelfControl.inst.RefreshSysCtrlPay();
        }
        if (SysAddShelfControl.inst.isShowing())
        {
            SysAddShelfControl.inst.refreshSysList();
        }
    }
} // AccountControl
