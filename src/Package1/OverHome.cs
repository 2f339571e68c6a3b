/*
 * Extends a package button and exposes its TxtBack text field as a typed field, resolved when
 * FairyGUI builds the button from the package.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace Package1
{
	public class OverHome : GButton
	{
		public FairyGUI.GTextField mTxtBack;
		public const string URL = "ui://8cgldi7yho3q8b";

		public OverHome()
		{
		}

		public static OverHome CreateInstance()
		{
			return (OverHome)UIPackage.CreateObject("Package1", "OverHome");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mTxtBack = (FairyGUI.GTextField)GetChild("TxtBack");
		}
	}
}
