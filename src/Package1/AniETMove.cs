/*
 * Wraps component "AniETMove" and exposes its transition t0 through mt0; no children are looked
 * up.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AniETMove : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yma2mcy";

		public static AniETMove CreateInstance()
		{
			return (AniETMove)UIPackage.CreateObject("Package1", "AniETMove");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
