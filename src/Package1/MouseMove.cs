/*
 * Wraps the MouseMove package item as a component. Its only resolved member is its t0 transition,
 * which is looked up once FairyGUI has built the item.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using DG.Tweening;

namespace Package1
{
	public class MouseMove : GComponent
	{
		public FairyGUI.Transition mt0;
		public const string URL = "ui://8cgldi7yma2mcs";

		public MouseMove()
		{
		}

		public static MouseMove CreateInstance()
		{
			return (MouseMove)UIPackage.CreateObject("Package1", "MouseMove");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
