/*
 * Has the same fields and lookups as Maxidle, but is created from the component Maxidle02.
 * Renaming a child in only one of the two components breaks only that class.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class Maxidle02 : GComponent
	{
		public GImage mlegright;
		public GImage marmright;
		public GImage mimgbody;
		public GImage marmleft;
		public GImage mlegleft;
		public GImage mImgRightEar;
		public GImage mImgHead;
		public eyes mAniEyes;
		public GImage mImgMouth;
		public Idle_ear mAniLeftEar;
		public GGroup mhead;
		public Transition mt0;
		public const string URL = "ui://8cgldi7ytpv67u";

		public static Maxidle02 CreateInstance()
		{
			return (Maxidle02)UIPackage.CreateObject("Package1", "Maxidle02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Several child names start with a lowercase letter, such as legright and head. The
			// field name only adds an m prefix, so the string must match the package exactly.
			mlegright = (GImage)GetChild("legright");
			marmright = (GImage)GetChild("armright");
			mimgbody = (GImage)GetChild("imgbody");
			marmleft = (GImage)GetChild("armleft");
			mlegleft = (GImage)GetChild("legleft");
			mImgRightEar = (GImage)GetChild("ImgRightEar");
			mImgHead = (GImage)GetChild("ImgHead");
			mAniEyes = (eyes)GetChild("AniEyes");
			mImgMouth = (GImage)GetChild("ImgMouth");
			mAniLeftEar = (Idle_ear)GetChild("AniLeftEar");
			mhead = (GGroup)GetChild("head");
			mt0 = GetTransition("t0");
		}
	}
}
