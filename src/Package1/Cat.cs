/*
 * Wraps the Cat resource and stores its transition t0 in mt0 once construction from the package is
 * done.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class Cat : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yv8a663";

		public static Cat CreateInstance()
		{
			return (Cat)UIPackage.CreateObject("Package1","Cat");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
