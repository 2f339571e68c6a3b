/*
 * Wraps component "AppLogo", storing its transition t0 in mt0 once ConstructFromXML has built the
 * base component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AppLogo : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ygtrnd1";

		public static AppLogo CreateInstance()
		{
			return (AppLogo)UIPackage.CreateObject("Package1", "AppLogo");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
