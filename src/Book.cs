/*
 * Holds one book's listing entry and its open page file, and tracks the page being read, from
 * index 0 (the cover) up to the file's page count minus one. The Goto methods move that index only
 * inside those bounds and return false rather than pass an end, while SetCurPageIndex writes any
 * value unchecked. MakeNTexture turns a page's image bytes into a FairyGUI texture through
 * NTexManager.
 */
using UnityEngine;
using FairyGUI;

public class Book
{
    /// <summary>
    /// Starts at 0, which IsCurCover treats as the cover page.
    /// </summary>
    protected int mCurPageIndex;
    protected BookInfo mInfo;
    protected BookFile.PupFile mPupFile = new BookFile.PupFile();

    /// <summary>
    /// Leaves mInfo null, so IsEmpty is true until a subclass fills it in.
    /// </summary>
    public Book()
    {

    }

    public Book(BookInfo info ,BookFile.PupFile pupFile)
    {
        mInfo = info;
        mPupFile = pupFile;
    }


    /// <summary>
    /// 获取Book的Info
    /// </summary>
    public BookInfo GetInfo()
    {
        return mInfo;
    }



    /// <summary>
    /// Book是否存在
    /// </summary>
    public bool IsEmpty()
    {
        return mInfo == null;
    }


    /// <summary>
    /// 获取文件
    /// </summary>
    public BookFile.PupFile GetFile()
    {
        return mPupFile;
    }

    public NTexture MakeNTexture(int pageIndex)
    {
        return MakeNTexture(mPupFile.GetPageImage(pageIndex));
    }


    public NTexture MakeNTexture(byte[] imgBytes)
    {
        return NTexManager.inst.CreateNTexture(imgBytes);
    }
    /// <summary>
    /// 获取封面图片
    /// </summary>
    public string GetCoverPic()
    {
        return mInfo.bookThumb;
    }


    /// <summary>
    /// 获取本书当前阅读页码
    /// </summary>
    public int GetCurPageNum()
    {
        return GetCurPageIndex();
    }


    /// <summary>
    /// 获取本书当期阅读页码Index
    /// </summary>
    public int GetCurPageIndex()
    {
        return mCurPageIndex;
    }

    public bool IsCurCover()
    {
        return GetCurPageIndex() == 0;
    }

    /// <summary>
    /// 设置参数
    /// </summary>
    public void SetCurPageIndex(int index)
    {
        // No bounds check here; EditingBook sets it to the page count to mean a page not yet in
        // the file.
        mCurPageIndex = index;
    }

    /// <summary>
    /// 是否有上一页
    /// </summary>
    public bool HasPrevPage()
    {
        return mCurPageIndex > 0;
    }

    /// <summary>
    /// 是否有下一页
    /// </summary>
    public bool HasNextPage()
    {
        if(mPupFile == null)
            return false;
        // The last page index is count minus one: with 5 pages, a next page exists only while the
        // index is 0 to 3.
        return mCurPageIndex < mPupFile.GetPageCount() - 1;
    }

    /// <summary>
    /// 跳转上一页
    /// </summary>
    public bool GotoPrevPage()
    {
        if (!HasPrevPage())
            return false;
        SetCurPageIndex(GetCurPageIndex() - 1);
        return true;
    }

    /// <summary>
    /// 跳转下一页
    /// </summary>
    public bool GotoNextPage()
    {
        if (!HasNextPage())
            return false;
        SetCurPageIndex(GetCurPageIndex() + 1);
        return true;
    }

    /// <summary>
    /// 跳转到首页
    /// </summary>
    public bool GotoFirstPage()
    {
        // Always succeeds, even when the file has no pages.
        SetCurPageIndex(0);
        return true;
    }

}
