/*
 * Wraps a package component and caches its single transition, t0, once the base class has built
 * it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class Led : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym995bg";

		public static Led CreateInstance()
		{
			return (Led)UIPackage.CreateObject("Package1", "Led");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
