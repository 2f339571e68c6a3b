/*
 * Wraps component "AniCleanerMove", binding its single transition t0 into mt0 after the base
 * component has built its contents.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AniCleanerMove : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym18v9l";

		public static AniCleanerMove CreateInstance()
		{
			return (AniCleanerMove)UIPackage.CreateObject("Package1", "AniCleanerMove");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mt0 = GetTransition("t0");
		}
	}
}
