/*
 * Binds component "AinCloud02" from "Package1" so that its three images and its transition are
 * reachable as typed fields after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class AinCloud02 : GComponent
	{
		public GImage mImgMoon;
		public GImage mImgCloud01;
		public GImage mImgCloud02;
		public Transition mt0;
		public const string URL = "ui://8cgldi7yk4sw5h";

		public static AinCloud02 CreateInstance()
		{
			return (AinCloud02)UIPackage.CreateObject("Package1", "AinCloud02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgMoon = (GImage)GetChild("ImgMoon");
			mImgCloud01 = (GImage)GetChild("ImgCloud01");
			mImgCloud02 = (GImage)GetChild("ImgCloud02");
			// Transitions come from GetTransition rather than GetChild; mt0 only holds the
			// transition named t0, and nothing here plays it.
			mt0 = GetTransition("t0");
		}
	}
}
