/*
 * Drives the password-reset panel: Show builds the view and wires its buttons. The get-code button
 * asks Account for a code for the typed ID. The OK button sends the ID, the code and the new
 * password. Both replies come back through callbacks that either write a warning text or, on
 * success, start a once-a-second countdown or close the panel. Hide disposes the view, reopens the
 * account panel and stops the countdown timer; the callbacks check isDisposed because a reply can
 * arrive after that.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using Package1;

class AccountForgetPWControl : BaseControl
{
    private AccountForgetPWControl() { }
    public static AccountForgetPWControl inst
    {
        get { return _Instance; }
        private set { }
    }

    public static AccountForgetPWControl _Instance = new AccountForgetPWControl();

    private AccountForgetPWView mView;
    private AccountForgetPWModel mModel = new AccountForgetPWModel();

    public void Show()
    {
        mView = AccountForgetPWView.CreateInstance();
        GRoot.inst.AddChild(mView);
        mView.MakeFullScreen();

        // The countdown label stays hidden until a code request succeeds.
        mView.mTxtCountDown.visible = false;

        mView.mBtnCloseMask.onClick.Add(Hide);
        mView.mBtnGetCode.onClick.Add(OnClickGetCode);
        mView.mBtnok.onClick.Add(OnClickOK);
    }

    public void SetEmail(string email)
    {
        mView.mTxtInputID.text = email;
    }

    public void Hide()
    {
        GRoot.inst.RemoveChild(mView);
        mView.Dispose();
		AccountControl.inst.Show ();
        // Removing the timer here keeps OnCountDownUpdate from touching the disposed view if the
        // panel closes mid-countdown.
        Timers.inst.Remove(OnCountDownUpdate);
    }

    void OnClickGetCode()
    {
        // The button is disabled at once so repeated taps send a single request; it is re-enabled
        // on a failed reply or when the countdown reaches zero.
        mView.mBtnGetCode.enabled = false;

        string id = mView.mTxtInputID.text;
        Account.inst.ForgetPwd(id, OnGetCode);
    }

    void OnGetCode(AccountData ret)
    {        
        // The panel may have been closed while the request was out.
        if (mView.isDisposed)
            return;
        // A code of 0 means success; any other value shows the text that Texts returns for
        // ret.message.
        if (ret.code == 0)
        {
            mView.mCtrlWarning.selectedPage = "isWarning";
            mView.mTxtWarning.text = Texts.inst.GetText("get code success");
            BeginCountDown();
        }
        else
        {
            mView.mCtrlWarning.selectedPage = "isWarning";
            mView.mTxtWarning.text = Texts.inst.GetText(ret.message);
            mView.mBtnGetCode.enabled = true;
        }
    }

    void BeginCountDown()
    {        
        mCountDownTimeSec = Config.GetCodeCountDownSec;
        refreshCountDown();
        // This fires every second until OnCountDownUpdate removes it; with a 60-second setting the
        // label shows 60s, 59s and so on down to 0s, then hides and the button comes back.
        Timers.inst.Add(1, -1, OnCountDownUpdate);
    }

    int mCountDownTimeSec = 0;
    void OnCountDownUpdate( object param)
    {
        --mCountDownTimeSec;
        refreshCountDown();
        if( mCountDownTimeSec <= 0 )
        {
            mView.mTxtCountDown.visible = false;
            mView.mBtnGetCode.enabled = true;
            Timers.inst.Remove(OnCountDownUpdate);
        }
    }
    void refreshCountDown()
    {        
        mView.mTxtCountDown.visible = true;
        mView.mTxtCountDown.text = string.Format("{0}s", mCountDownTimeSec);
    }

    void OnClickOK()
    {
        string email = mView.mTxtInputID.text;
        string code = mView.mTxtInputCode.text;
        string newpw = mView.mTxtInputPW.text;
        Account.inst.ModPwd(email, code, newpw, OnModPwd);
    }

    void OnModPwd(AccountData ret)
    {
        // The panel may have been closed while the request was out.
        if (mView.isDisposed)
            return;
        if (ret.code == 0)
        {
            Hide();           
        }
        else
        {
            mView.mCtrlWarning.selectedPage = "isWarning";
            mView.mTxtWarning.text = Texts.inst.GetText(ret.message);
        }
    }

} // AccountForgetPWControl
