/*
 * Binds the package item named mouse, which has a different URL from MouseMove, and keeps its t0
 * transition for callers to play.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace Package1
{
	public class mouse : GComponent
	{
		public FairyGUI.Transition mt0;
		public const string URL = "ui://8cgldi7yv8a664";

		public mouse()
		{
		}

		public static mouse CreateInstance()
		{
			return (mouse)UIPackage.CreateObject("Package1", "mouse");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
