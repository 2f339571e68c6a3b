/*
 * Wraps the CompleteStar resource and caches transition t0 in mt0. CompleteReadingView holds one
 * of these as its ImgMiniMax child.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CompleteStar : GComponent
	{
		public Transition mt0;
		public const string URL = "ui://8cgldi7ym18v9f";

		public static CompleteStar CreateInstance()
		{
			return (CompleteStar)UIPackage.CreateObject("Package1","CompleteStar");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			mt0 = GetTransition("t0");
		}
	}
}
