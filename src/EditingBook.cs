/*
 * Keeps one shared book under edit and the single page being edited in it, and writes that page
 * back into the page file when editing ends. EditBook adopts an existing Book's info and file;
 * CreateEditingPage starts a blank page whose index is one past the last page, and
 * ModifyEditingPage loads an existing page's image, voice and voice time. CompletePage has to
 * follow one of those two, since it reads mEditingPage.
 */
using FairyGUI;
using UnityEngine;

public class EditingBook : Book
{

    EditingPage mEditingPage;

    /// <summary>
    /// 单例属性
    /// </summary>
    public static EditingBook inst
    {
        get { return _Instance; }
        private set { }
    }
    public static EditingBook _Instance = new EditingBook();


    public EditingPage EditingPage
    {
        get { return mEditingPage; }
        private set { }
    }


    /// <summary>
    /// 新建书本
    /// </summary>
    public void NewBook()
    {
        mPupFile = new BookFile.PupFile();
    }

    /// <summary>
    /// 编辑书籍
    /// </summary>
    public void EditBook(Book book)
    {
        fillBook(book);
    }



    private void fillBook(Book book)
    {
        mInfo = book.GetInfo();
        mPupFile = book.GetFile();
    }


    /// <summary>
    /// 新建书页
    /// </summary>
    public void CreateEditingPage()
    {
        mEditingPage = new EditingPage();
        SetCurPageIndex(mPupFile.GetPageCount());
    }


    /// <summary>
    /// 修改书页
    /// </summary>
    public void ModifyEditingPage(int pageIndex)
    {
        var pageImage = mPupFile.GetPageImage(pageIndex);
        var pageVoice = mPupFile.GetPageVoice(pageIndex);
        var pageVoiceTime = mPupFile.GetPageVoiceTime(pageIndex);

        mEditingPage = new EditingPage(pageImage, pageVoice, pageVoiceTime);
        SetCurPageIndex(pageIndex);
    }


    /// <summary>
    /// 完成编辑
    /// </summary>
    public void CompletePage()
    {
        if (!mEditingPage.IsDirty)
            return;

        // A file that is not open means a new book: CreateBook adds it to the front of the list
        // and saves it, and an empty last page becomes the current one.
        if (!mPupFile.IsOpen())
        {
			//创建空白页
			var newBook = BookModel.inst.CreateBook();
            fillBook(newBook);
            mPupFile.InsertEmptyPage(mPupFile.GetPageCount());
            SetCurPageIndex(mPupFile.GetPageCount() - 1);
		}
        // An index past the end cannot be filled, so the page is left unsaved and mEditingPage is
        // kept.
        if (GetCurPageIndex() > mPupFile.GetPageCount())
            return;

        // An index equal to the count marks a new page: with 3 pages, CreateEditingPage set index
        // 3, so an empty page is added at 3 and then filled.
        if (GetCurPageIndex() == mPupFile.GetPageCount())
        {
            /* 在末尾追加空白页 */
            mPupFile.InsertEmptyPage(mPupFile.GetPageCount());
        }

        mPupFile.SetPageImage(GetCurPageIndex(), mEditingPage.ImageBytes);
        mPupFile.SetPageVoice(GetCurPageIndex(), mEditingPage.VoiceBytes, mEditingPage.VoiceTime);

        mEditingPage = null;
    }


}
