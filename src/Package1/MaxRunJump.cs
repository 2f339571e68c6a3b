/*
 * Binds a component that contains a nested Run child and a transition t0. Run must be registered
 * as that child's extension for the cast to succeed.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class MaxRunJump : GComponent
	{
		public Run mAniMaxRun;
		public Transition mt0;
		public const string URL = "ui://8cgldi7yhkwk4j";

		public static MaxRunJump CreateInstance()
		{
			return (MaxRunJump)UIPackage.CreateObject("Package1", "MaxRunJump");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mAniMaxRun = (Run)GetChild("AniMaxRun");
			mt0 = GetTransition("t0");
		}
	}
}
