/*
 * Wraps the DadIdle resource. Its only cached member is transition t0, stored in mt0 after the
 * base build.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class DadIdle : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7yp8qk90";

		public static DadIdle CreateInstance()
		{
			return (DadIdle)UIPackage.CreateObject("Package1","DadIdle");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
