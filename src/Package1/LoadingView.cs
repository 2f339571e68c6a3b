/*
 * Binds a component made of three images and a transition named Loading, cached after the base
 * class builds them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class LoadingView : GComponent
	{
		public GImage mImgBG;
		public GImage mImgPup;
		public GImage mImgLine;
		public Transition mLoading;
		public const string URL = "ui://8cgldi7ypizhf5";

		public static LoadingView CreateInstance()
		{
			return (LoadingView)UIPackage.CreateObject("Package1", "LoadingView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mImgBG = (GImage)GetChild("ImgBG");
			mImgPup = (GImage)GetChild("ImgPup");
			mImgLine = (GImage)GetChild("ImgLine");
			// The transition is only stored here; nothing in this class starts it.
			mLoading = GetTransition("Loading");
		}
	}
}
