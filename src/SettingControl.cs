/*
 * Wires the settings widgets inside the shelf view: the account area opens the login panel, and
 * picking a language switches to it and rebuilds the whole UI.
 */
using System.Collections.Generic;
using FairyGUI;
using Package1;

class SettingControl : BaseControl
{
    // 绘本架引用
    private NewBookShelfView mView;
    
    public SettingControl(NewBookShelfView view)
    {
        mView = view;
        init();
    }
    
    public void init()
    {
        mView.mSysAccount.onClick.Add(OnLogin);

        mView.mFunLanguage.mListLanguage.selectedIndex = Language.inst.CurLanIndex();
        mView.mFunLanguage.mListLanguage.onClickItem.Add(OnChangeLanguage);
    }

    void OnLogin()
    {
        AccountControl.inst.Show();
    }

    void OnChangeLanguage()
    {
        List<string> lanlist = Language.inst.GetAllLans();
        // The list row index is used directly as an index into Language's list, so both must be in
        // the same order.
        int index = mView.mFunLanguage.mListLanguage.selectedIndex;

        Language.inst.ChangeLan(lanlist[index]);
        ReloadBookShelf();
    }
    
    void ReloadBookShelf()
    {
        // Removes and disposes every root child, reloads the UI packages, then shows the shelf
        // again opened on the settings panel.
        GRoot.inst.RemoveChildren(0, -1, true);
        UIManager.inst.ClearUIPackage();
        UIManager.inst.InitResource();
        BookShelfControl.inst.Show(false);
        BookShelfControl.inst.GotoConfigStatic();
    }
} // SettingControl
