/*
 * Runs the camera screen that fills pages of the book being edited. Show builds the view, wires
 * its buttons, greys out camera switching when only one camera is reported and starts the preview.
 * Both the shutter and the album deliver an ImageList to OnTakePhotosCompleted. A single image
 * updates the open page and moves on to EditPhotoControl. Several images become consecutive pages,
 * capped by Config.BookPageMaxNum, and CreateBookControl reopens the book. Every exit calls Hide,
 * which stops the camera and disposes the view but leaves mView set.
 */
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;
using Package1;

class TakeaPhotoControl : BaseControl
{
    public static TakeaPhotoControl _Instance = new TakeaPhotoControl();
    public static TakeaPhotoControl inst
    {
        get
        {
            return _Instance;
        }
        private set { }
    }

    TakeaPhotoView mView;
    TakeaPhotoModel mModel = new TakeaPhotoModel();

	private TakeaPhotoControl() {}

	public void Show()
	{
		mView = TakeaPhotoView.CreateInstance();
		GRoot.inst.AddChild(mView);
		mView.MakeFullScreen();

		mView.mBtnTake.onClick.Add(OnTakePhoto);
		mView.mBtnAlbum.onClick.Add(OnSelectAlbum);
		mView.mBtnChangeCamera.onClick.Add(OnChangeCamera);

		// With no second camera the switch button is made both untouchable and grayed, so it
		// neither reacts nor looks active.
		var hasMore = CameraPhoto.inst.hasMoreCameraDev();
		mView.mBtnChangeCamera.touchable = hasMore;
		mView.mBtnChangeCamera.grayed = !hasMore;

		mView.mBtnClose.onClick.Add(OnClose);

		startCamera();
	}

	public void Hide()
	{
		// The camera is stopped before the view that displays it is removed and disposed.
		CameraPhoto.inst.end();
		
		GRoot.inst.RemoveChild(mView);
        mView.Dispose();
	}

	public void OnClose()
	{
		Hide();

		var curPageIndex = EditingBook.inst.GetCurPageIndex();
		var maxPageIndex = EditingBook.inst.GetFile().GetPageMaxNum();
		// An index greater than GetPageMaxNum lies past the stored pages, so the book reopens at
		// its last page; otherwise it reopens at the page that was being edited.
		if (curPageIndex > maxPageIndex)
		{
			CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.lastPage);
		}
		else
		{
			CreateBookControl.inst.Show(CreateBookControl.SHOW_BOOK_TYPE.editorPage, curPageIndex);
		}
	}

    void OnSelectAlbum()
    {
        var curPageIndex = EditingBook.inst.GetCurPageIndex();

        var tempIndex = curPageIndex;
        var maxPageIndex = EditingBook.inst.GetFile().GetPageMaxNum();
        // Counts the pages still free. When the current page already exists, the first photo
        // replaces it, so one extra photo fits. Example with BookPageMaxNum 20 and maxPageIndex 9:
        // 10 pages are free, 11 when the current index is 9 or less, and the result is then capped
        // at SelectPhotoMaxNum.
        var leftPageCount = Config.BookPageMaxNum - (maxPageIndex + 1);

        if (tempIndex <= maxPageIndex)
        {
            leftPageCount += 1;
        }
        else
        {
        }

        if (leftPageCount > Config.SelectPhotoMaxNum)
        {
            leftPageCount = Config.SelectPhotoMaxNum;
        }

        CameraPhoto.inst.selectPhoto(OnSelectPhotoCompleted, leftPageCount);
    }

    void OnSelectPhotoCompleted(List<byte[]> imageDatas)
    {
        // Album images are cropped and re-encoded before they take the same path as camera
        // results.
        imageDatas = ClipImages(imageDatas);

        ImageList imageList = new ImageList();
        imageList.Images = imageDatas;
        OnTakePhotosCompleted(imageList);
    }

    /// <summary>
    /// Decodes each byte array into a temporary texture, which LoadImage resizes from its 1x1
    /// placeholder. It crops each texture with TexUtility.ClipBookImage and then re-encodes every
    /// crop as JPEG at Config.BookImageQuality. Source and cropped textures are destroyed, so no
    /// texture outlives the call. The returned list is new and keeps the input's order and count.
    /// </summary>
    List<byte[]> ClipImages(List<byte[]> imageDatas)
    {
        List<Texture2D> textureList = new List<Texture2D>();
        for(int i = 0; i < imageDatas.Count; i++)
        {
            var imageData = imageDatas[i];

            Texture2D tex = new Texture2D(1, 1);
            tex.LoadImage(imageData);

            Texture2D clip = TexUtility.ClipBookImage(tex);
            Object.Destroy(tex);
            
            textureList.Add(clip);
        }

        imageDatas = new List<byte[]>();
        for (int i = 0; i < textureList.Count; i++)
        {
            Texture2D tex = textureList[i];

            imageDatas.Add(tex.EncodeToJPG(Config.BookImageQuality));
            Object.Destroy(tex);
        }

        return imageDatas;
    }

	void OnChangeCamera()
	{
		CameraPhoto.inst.changeCamera(mView.mImgCamera, mView.mCameraMask.mImgMask);
	}

    void startCamera()
    {
    	CameraPhoto.inst.startCamera(mView.mImgCamera, mView.mCameraMask.mImgMask);
    }

	void OnTakePhoto()
	{
        CameraPhoto.inst.takePhoto(OnTakePhotosCompleted);
	}

	void OnTakePhotosCompleted(ImageList imgList)
    {
        // Only two or more images take the multi-page path; exactly one or zero images take the
        // simpler branch below.
        if (imgList.Count > 1)
        {
            var curPageIndex = EditingBook.inst.GetCurPageIndex();

            var tempIndex = curPageIndex;
            var maxPageIndex = EditingBook.inst.GetFile().GetPageMaxNum();

            bool isShowTip = false;

            int pageCount = imgList.Count;
            // The page count the book would reach. Example: maxPageIndex 9 and 3 images give 13
            // when the current index is past the end, and 12 when the current index is 9 or less,
            // because the first image reuses the existing page.
            var pageIndex = maxPageIndex + 1 + pageCount;
            if (tempIndex <= maxPageIndex)
            {
                pageIndex -= 1;
            }
            else
            {
            }

            // The surplus is dropped from the end of the list. With BookPageMaxNum 20 and
            // pageIndex 22, pageCount drops by 2 and the tip is shown later.
            if (pageIndex > Config.BookPageMaxNum)
            {
                isShowTip = true;
                pageCount -= (pageIndex - Config.BookPageMaxNum);
            }

            for (int i = 0; i < pageCount; i++)
            {
                // The first image fills the page open in the editor and commits it. Each later
                // image gets an empty page inserted at the advancing index, so the images keep
                // their order after that page.
                if (i == 0)
                {
                    EditingBook.inst.EditingPage.UpdateImage(imgList.Images[i]);
                    EditingBook.inst.CompletePage();
                }
                else
                {
                    EditingBook.inst.GetFile().InsertEmptyPage(curPageIndex);
                    EditingBook.inst.GetFile().SetPageImage(curPageIndex, imgList.Images[i]);
                }

                curPageIndex++;
            }

            if (tempIndex > maxPageIndex)
            {
                // Images appended past the end make the book reopen at its last page.
                OnMultiPageInsertFinished(CreateBookControl.SHOW_BOOK_TYPE.lastPage);
            }
            else
            {
                // Uses the count actually placed, so the target index stays on the last page added
                // when images were dropped.
                OnMultiPageInsertFinished(CreateBookControl.SHOW_BOOK_TYPE.editorPage, tempIndex + pageCount - 1);
            }

            if (isShowTip)
            {
                // The tip appears only after the camera screen is hidden and the book has been
                // reopened.
                ModelConfirmControl.inst.Show(Texts.inst.GetText("pages over limit"));
            }
        }
        else
        {
           // An empty list changes no page but still moves on to photo editing.
           if (imgList.Count > 0)
           {
                EditingBook.inst.EditingPage.UpdateImage(imgList.Images[0]);
            }

            EnterNext();
        }
    }
    
	void EnterNext()
	{
		Hide();

		EditPhotoControl.inst.Show();
	}

    /// <summary>
    /// pageIndex defaults to 0 and is forwarded only as given; the lastPage case does not supply
    /// one.
    /// </summary>
    void OnMultiPageInsertFinished(CreateBookControl.SHOW_BOOK_TYPE type, int pageIndex = 0)
    {
        Hide();

        CreateBookControl.inst.Show(type, pageIndex);
    }
}


/// <summary>
/// Empty model held by the controller; it adds no members to BaseModel.
/// </summary>
class TakeaPhotoModel : BaseModel {
}
