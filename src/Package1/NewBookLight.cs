/*
 * Binds the NewBookLight package item to a component class. It keeps a handle to the item's t0
 * transition so callers can play it without looking it up by name.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace Package1
{
	public class NewBookLight : GComponent
	{
		public FairyGUI.Transition mt0;
		public const string URL = "ui://8cgldi7yp8qk9b";

		public NewBookLight()
		{
		}

		public static NewBookLight CreateInstance()
		{
			return (NewBookLight)UIPackage.CreateObject("Package1", "NewBookLight");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
