/*
 * Wraps the ET01 resource. After the base build, mt0 caches the transition named t0 for callers to
 * use.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class ET01 : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yma2mcw";

		public static ET01 CreateInstance()
		{
			return (ET01)UIPackage.CreateObject("Package1","ET01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
