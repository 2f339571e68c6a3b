/*
 * Screen wrapper for the CompleteReadingView resource. Once built, it caches its backgrounds, a
 * CompleteStar child, finish and share texts, three buttons and transition t0 for callers to
 * drive.
 */
namespace Package1
{
	using FairyGUI;
	using FairyGUI.Utils;
	
	public class CompleteReadingView : GComponent
	{
		public GGraph mImgBG;
		public GImage mImgBg;
		public GImage mImgOverBG;
		public GImage mImgOverBG02;
		public CompleteStar mImgMiniMax;
		public GImage mImgOverYeah;
		public GTextField mTxtFinish;
		public OverHome mBtnHome;
		public OverAgain mBtnAgain;
		public GButton mBtnShareBook;
		public GTextField mTxtShareBook;
		public Transition mt0;
		public const string URL = "ui://8cgldi7yho3q89";

		public static CompleteReadingView CreateInstance()
		{
			return (CompleteReadingView)UIPackage.CreateObject("Package1","CompleteReadingView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// ImgBG and ImgBg are separate children because child names are matched
			// case-sensitively. The first is a graph, the second an image.
			mImgBG = (GGraph)GetChild("ImgBG");
			mImgBg = (GImage)GetChild("ImgBg");
			mImgOverBG = (GImage)GetChild("ImgOverBG");
			mImgOverBG02 = (GImage)GetChild("ImgOverBG02");
			// This cast, and the OverHome and OverAgain casts below, succeed only when the
			// children are created as those package classes.
			mImgMiniMax = (CompleteStar)GetChild("ImgMiniMax");
			mImgOverYeah = (GImage)GetChild("ImgOverYeah");
			mTxtFinish = (GTextField)GetChild("TxtFinish");
			mBtnHome = (OverHome)GetChild("BtnHome");
			mBtnAgain = (OverAgain)GetChild("BtnAgain");
			mBtnShareBook = (GButton)GetChild("BtnShareBook");
			mTxtShareBook = (GTextField)GetChild("TxtShareBook");
			mt0 = GetTransition("t0");
		}
	}
}
