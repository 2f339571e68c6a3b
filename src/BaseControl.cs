using UnityEngine;
using FairyGUI;

/// <summary>
/// Base of the screen controls; a dialog control shows its view above the others with showWin and
/// takes it away with hideWin.
/// </summary>
public class BaseControl
{
    private GComponent mWin;

    public BaseControl() { }

    protected void showWin(GComponent view, bool modal, bool center)
    {
        mWin = view;
        GRoot.inst.AddChild(view);
        if (center)
        {
            view.xy = new Vector2((GRoot.inst.width - view.width) / 2, (GRoot.inst.height - view.height) / 2);
        }
    }

    protected void hideWin()
    {
        GRoot.inst.RemoveChild(mWin);
        mWin = null;
    }
} // BaseControl
