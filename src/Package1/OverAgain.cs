/*
 * Extends a package button so its TxtAgain text field is reachable as a typed field.
 * CreateInstance yields this class only once the binder has registered its URL.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace Package1
{
	public class OverAgain : GButton
	{
		public FairyGUI.GTextField mTxtAgain;
		public const string URL = "ui://8cgldi7yho3q8c";

		public OverAgain()
		{
		}

		public static OverAgain CreateInstance()
		{
			return (OverAgain)UIPackage.CreateObject("Package1", "OverAgain");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mTxtAgain = (FairyGUI.GTextField)GetChild("TxtAgain");
		}
	}
}
