/*
 * Binds a figure component: body-part images, nested eyes and Idle_ear children, a head group and
 * transition t0. ConstructFromXML caches each of them after the base class has built the
 * component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class Maxidle : GComponent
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
		public const string URL = "ui://8cgldi7ypunzc";

		public static Maxidle CreateInstance()
		{
			return (Maxidle)UIPackage.CreateObject("Package1", "Maxidle");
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
