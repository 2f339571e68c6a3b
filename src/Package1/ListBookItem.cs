/*
 * Binds a book list entry to typed fields. It derives from GButton, so the whole entry keeps
 * button behaviour such as clicks and selection. ConstructFromXML first lets the base class build
 * the component. It then caches four controllers, the children and three transitions by their
 * exact names. Until that runs, every field is null.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace Package1
{
	public class ListBookItem : GButton
	{
		public Controller mCtrlDelBtn;
		public Controller mCtrlPageTotal;
		public Controller mCtrlDrag;
		public Controller mCtrledit;
		public BtnBook mBtnBook;
		public GLoader mImgSample;
		public GImage mImgCoverNumBG;
		public GTextField mTxtTotalPage;
		public GGroup mGroupAlpha;
		public GImage mImgmaskPic;
		public GGraph mImgMaskAlpha;
		public GGroup mGroupEditable;
		public GButton mBtnBookDel;
		public GImage mDragBookMask;
		public GButton mBtnBookShare;
		public GGroup mGroupDrag;
		public Transition mAniStatusDragObj;
		public Transition mAniStatusOthers;
		public Transition mAniStatusNormal;
		public const string URL = "ui://8cgldi7yolfw4s";

		public static ListBookItem CreateInstance()
		{
			return (ListBookItem)UIPackage.CreateObject("Package1", "ListBookItem");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mCtrlDelBtn = GetController("CtrlDelBtn");
			mCtrlPageTotal = GetController("CtrlPageTotal");
			mCtrlDrag = GetController("CtrlDrag");
			mCtrledit = GetController("Ctrledit");
			// This child must itself be built as a BtnBook. Its extension class has to be
			// registered as well, or the cast throws.
			mBtnBook = (BtnBook)GetChild("BtnBook");
			mImgSample = (GLoader)GetChild("ImgSample");
			mImgCoverNumBG = (GImage)GetChild("ImgCoverNumBG");
			mTxtTotalPage = (GTextField)GetChild("TxtTotalPage");
			mGroupAlpha = (GGroup)GetChild("GroupAlpha");
			mImgmaskPic = (GImage)GetChild("ImgmaskPic");
			mImgMaskAlpha = (GGraph)GetChild("ImgMaskAlpha");
			mGroupEditable = (GGroup)GetChild("GroupEditable");
			mBtnBookDel = (GButton)GetChild("BtnBookDel");
			mDragBookMask = (GImage)GetChild("DragBookMask");
			mBtnBookShare = (GButton)GetChild("BtnBookShare");
			mGroupDrag = (GGroup)GetChild("GroupDrag");
			// These three transitions are stored but never started here. The code that owns this
			// item decides when each one plays.
			mAniStatusDragObj = GetTransition("AniStatusDragObj");
			mAniStatusOthers = GetTransition("AniStatusOthers");
			mAniStatusNormal = GetTransition("AniStatusNormal");
		}
	}
}
