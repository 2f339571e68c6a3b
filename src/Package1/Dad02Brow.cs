/*
 * Wraps the Dad02Brow resource. mt0 holds its transition t0 and is null until ConstructFromXML has
 * run.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class Dad02Brow : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yp8qk8x";

		public static Dad02Brow CreateInstance()
		{
			return (Dad02Brow)UIPackage.CreateObject("Package1","Dad02Brow");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
